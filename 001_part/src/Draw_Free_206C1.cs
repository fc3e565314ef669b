/*
 * Runs a drag-the-stars puzzle as a state machine that Update steps once per frame. The setup
 * state fetches the LineRenderer, and the intro state shows the start dialog, then idles until
 * Set_eTouchListner is called. In the touch state the player drags any collider under the cursor.
 * Each release plays feedback and asks isEnding whether every star reports itself selected. Once
 * all do, Ending sets isShowLine, so Update redraws a line through the stars every frame.
 */
using UnityEngine;

public enum e206C1FreeDrawGameSTATE {
	eNothing = 0,
	eSetup,
	eIntro,
	eTouchListner,
	eEnd
};

[System.Serializable]
public class Draw_Free_206C1 : MonoBehaviour
{

	/// <summary>
	/// Starting in eSetup means the first Update fetches the LineRenderer before anything else.
	/// eNothing means idle until a Set_ method changes the state.
	/// </summary>
	private e206C1FreeDrawGameSTATE gameSTATE = e206C1FreeDrawGameSTATE.eSetup;

	public Camera targetCamera;
	public GameObject dialog_Start;
	public GameObject dialog_End;
	public GameObject[] star;
	public GameObject sound_Good;
	public GameObject sound_Bad;
	public GameObject sound_Complete;
	public GameObject sound_Drag;
	public int lengthOfLineRenderer = 10;
	public GameObject starEffect;
	public GameObject completeEffect;
	public GameObject completeEffect2;
	public LineRenderer lineRenderer;

	private RaycastHit hit;
	private GameObject hitGameObject;
	private object ray;
	private Transform target;
	private Vector3 targetScreenPos;
	/// <summary>
	/// This is the world-space gap between the grabbed object and the point under the cursor. It is
	/// kept for the whole drag so the object doesn't jump to centre on the cursor.
	/// </summary>
	private Vector3 targetOffset;
	private bool onMouseDrag = false;
	private bool isShowLine = false;


	public virtual void Start()
	{
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		GameState ();
		if (isShowLine)
			Draw_Line ();
	}

	public virtual void GameState()
	{
		e206C1FreeDrawGameSTATE state = gameSTATE;
		if (state == e206C1FreeDrawGameSTATE.eNothing)
		{
			return;
		}
		if (state == e206C1FreeDrawGameSTATE.eSetup)
		{
			Setup_LineRenderer();
			gameSTATE = e206C1FreeDrawGameSTATE.eIntro;
		}
		else if (state == e206C1FreeDrawGameSTATE.eIntro)
		{
			dialog_Start.SetActive(true);
			// Input handling starts only when an outside call to Set_eTouchListner moves the state
			// on.
			gameSTATE = e206C1FreeDrawGameSTATE.eNothing;
		}
		else if (state == e206C1FreeDrawGameSTATE.eTouchListner)
		{
			TouchListener();
		}
		else if (state == e206C1FreeDrawGameSTATE.eEnd)
		{
			Ending ();
			gameSTATE = e206C1FreeDrawGameSTATE.eNothing;
		}
	}

	public virtual void TouchListener()
	{
		ray = targetCamera.ScreenPointToRay (Input.mousePosition);
		if (null == target && Input.GetMouseButtonDown (0))
		{
			// This is set even when the ray misses. With target still null, the drag step below
			// then does nothing.
			onMouseDrag = true;
			
			if (Physics.Raycast((Ray)ray, out hit, 50f))
			{
				
				if (Time.timeScale == 0)
					return;
				
				target = hit.transform;
				// The object's depth from the camera is kept so that ScreenToWorldPoint maps the
				// cursor onto the same plane.
				targetScreenPos = targetCamera.WorldToScreenPoint (target.position);
				targetOffset = target.transform.position - targetCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
				
				sound_Drag.SetActive (true);
			}
		}
		else if (target && Input.GetMouseButtonUp (0))
		{
			onMouseDrag = false;
			sound_Drag.SetActive (false);
			
			// Every release of a grabbed object plays the good sound and star effect, whether or
			// not the ending is reached.
			sound_Good.SetActive (true);
			CreateStarEffect (target.gameObject.transform.position, "star");
			if (isEnding ())
			{
				sound_Complete.SetActive (true);
				Set_eEnd();
			}
			target = null;
		}
		
		if (target && onMouseDrag)
		{
			Vector3 _screenPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			Vector3 _targetPos = targetCamera.ScreenToWorldPoint (_screenPos)+  targetOffset;
			target.position = _targetPos;
		}
	}

	public virtual void Set_eTouchListner()
	{
		gameSTATE = e206C1FreeDrawGameSTATE.eTouchListner;
	}

	public virtual void Set_eEnd()
	{
		gameSTATE = e206C1FreeDrawGameSTATE.eEnd;
	}

	public virtual bool isEnding()
	{
		bool _allSelected = true;
		
		// An empty star array leaves _allSelected true, so the puzzle counts as finished.
		foreach(GameObject _star in star)
		{
			if (_star.GetComponent<star_zoom_206C1>().Get_Seleted() == false)
				_allSelected = false;
		}
		return _allSelected;
	}

	public virtual void Setup_LineRenderer()
	{
		lineRenderer = this.GetComponent(typeof(LineRenderer)) as LineRenderer;
	}
	
	public virtual void Draw_Line()
	{
		int i = 0;
		// One vertex is written per star, in array order, so the LineRenderer needs at least
		// star.Length positions.
		foreach(GameObject _star in star)
		{
			lineRenderer.SetPosition (i++, _star.gameObject.transform.position);
		}
	}

	public virtual void CreateStarEffect(Vector3 v, string s)
	{
		string _switch = s;
		// "star" effects are destroyed after 2 s and "finish" effects after 1 s. Any other string
		// spawns nothing.
		if (_switch == "star")
		{
			GameObject _instance = (GameObject)Instantiate (starEffect, v, Quaternion.identity);
			_instance.SetActive (true);
			UnityEngine.Object.Destroy (_instance, 2f);
		}
		else if(_switch == "finish")
		{
			GameObject _instance = (GameObject)Instantiate (completeEffect, v, Quaternion.identity);
			completeEffect2.SetActive(true);
			sound_Complete.SetActive(true);
			sound_Drag.SetActive(false);
			_instance.SetActive (true);
			UnityEngine.Object.Destroy (_instance, 1f);
		}
	}

	public virtual void Ending()
	{
		isShowLine = true;
		dialog_End.SetActive (true);
		// The finish effect spawns at the completeEffect object's own position, not at a star.
		CreateStarEffect (completeEffect.gameObject.transform.position, "finish");
	}
}
