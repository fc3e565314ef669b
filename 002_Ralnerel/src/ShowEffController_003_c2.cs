/*
 * Spawns a chosen touch effect wherever the player taps a MiniGameItem-tagged object, once an
 * effect has been picked. ChangeEff1 to ChangeEff4 each enable input and select touchEff[0] to
 * touchEff[3], and ActionStop disables input. Update reads one touch and the left mouse button,
 * raycasting each onto the scene; each hit stores hit.point, which ShowCleanFx uses as the spawn
 * position.
 */
using UnityEngine;

public class ShowEffController_003_c2 : MonoBehaviour {
	
	public Camera			cam;
	private Ray				ray;					
	private RaycastHit		hit;
	public GameObject		startActionItem;
	public GameObject 		endActionItem;
	public GameObject		successActionItem;
	public GameObject		failActionItem;
	public GameObject		waitActionItem;
	
	public float			waitDelayTime;
	
	private float			limitTime;
	
	private bool			bActionStart;

	public GameObject[]		touchEff = new GameObject[4];
	public GameObject		endEff;
	
	private GameObject		target;
	private Vector3			hitPoint;
	
	private GameObject		gameEff;

	
	void Start () {
		Init();
	}
	
	/// <summary>
	/// The start item gets ActionStart without requiring a receiver; input stays off until
	/// ActionStart or a ChangeEff method is called.
	/// </summary>
	void Init()
	{
		limitTime = waitDelayTime;
		
		if(startActionItem != null)
		{
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void ActionStart()
	{
		bActionStart = true;
	}

	void ActionStop()
	{
		bActionStart = false;
	}
	
	void Update () {
		
		if(!bActionStart)
		{
			return;
		}
		
		if( Input.touchCount > 0)
		{
			// Only the touch at the highest index is examined each frame; other touches are
			// ignored.
			var touch = Input.GetTouch(Input.touchCount - 1);
			if( touch.phase == TouchPhase.Began)
			{
				var ray = cam.ScreenPointToRay(touch.position);
				if(Physics.Raycast(ray, out hit))
				{
					if(Time.timeScale == 0)
					{
						return;
					}
					
					if(hit.transform.gameObject.tag == "MiniGameItem")
					{
						target = hit.transform.gameObject;
						hitPoint = hit.point;
						
						ObjectTouch(hit.transform.gameObject);
					}
				}
				
			}
		}

		// The mouse path repeats the touch logic so a click spawns the effect too.
		if (Input.GetMouseButtonDown(0))
		{
			var ray = cam.ScreenPointToRay (Input.mousePosition);
			if( Physics.Raycast( ray, out hit)) 
			{
				if(Time.timeScale == 0)
				{
					return;
				}

				if(hit.transform.gameObject.tag == "MiniGameItem")
				{
					target = hit.transform.gameObject;
					hitPoint = hit.point;

					ObjectTouch(hit.transform.gameObject);
				}

			}
		}
	}
	
	void ObjectTouch(GameObject obj)
	{
		ShowCleanFx();
	}
	
	//이동..
	public void		ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
	{
		iTween.MoveTo(v_obj,
			iTween.Hash("position", v_pos,
			            "time", v_time,
			            "delay", v_delay,
			            "easeType", iTween.EaseType.linear));
	}
	
	//이동 + 함수호출..
	public void		ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		iTween.MoveTo(v_obj,
			iTween.Hash("position", v_pos,
			            "time", v_time,
			            "delay", v_delay,
			            "easeType", iTween.EaseType.easeOutSine,
			            "oncomplete", v_fName,
			            "oncompletetarget", v_fTarget));
	}
	
	void ShowCleanFx()
	{
		// Until a ChangeEff method sets gameEff, taps spawn nothing.
		if(gameEff == null)
		{
			return;
		}
		var objEff = Instantiate(gameEff) as GameObject;
		objEff.transform.parent = gameEff.transform.parent;
		objEff.SetActive(true);
		objEff.transform.position = hitPoint;
	}

	void ChangeEff1()
	{
		ActionStart();
		gameEff = touchEff[0];
	}

	void ChangeEff2()
	{
		ActionStart();
		gameEff = touchEff[1];
	}

	void ChangeEff3()
	{
		ActionStart();
		gameEff = touchEff[2];
	}

	void ChangeEff4()
	{
		ActionStart();
		gameEff = touchEff[3];
	}

	void ShowEndEff()
	{
		endEff.SetActive(true);
	}

}
