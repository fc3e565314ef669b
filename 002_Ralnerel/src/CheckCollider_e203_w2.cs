/*
 * Turns one outline into a finished shape once the player has crossed all of its hit points. Start
 * reads the shape kind and a 1-based paint index from the underscore-separated object name, caches
 * the children in a fixed order, and picks small or large scale from the controller's flag for
 * that index. While drawing is on and the mouse is held, Update switches off each collider child
 * under the pointer ray. When none are left, CreateShape spawns the coloured prefab and tells the
 * camera to stop drawing; one second later the controller counts the success and this object is
 * hidden.
 */
using UnityEngine;
using System.Collections;

public class CheckCollider_e203_w2 : MonoBehaviour {
	
	private GameController_e203_w2 GameController;
	private GameObject MainCamera;
	private GameObject[] colliders;
	private bool[] isColliders;

	private int MAX_COLLIDER = 8;

	public AudioSource sndCreateShape;
	
	public GameObject[] shapeLarge = new GameObject[3];
	public GameObject[] shapeSmall = new GameObject[3];
	public GameObject effectCreateShape;

	public GameObject paintPanel;
	
	Ray ray;
	RaycastHit hit;
	
	public bool isSuccess;
	private bool isLargeSize;

	private int targetIndex;
	private int paintIndex;
	
    public int colorIndex;
	
	void Start()
	{
		GameController = GameObject.Find("GameController").GetComponent<GameController_e203_w2>();
		MainCamera = GameObject.Find("Main Camera");
 
 		string name = gameObject.name;
		Debug.Log (name + " Start~~~~");
		string[] split = name.Split('_');
		Vector3 largeScale = Vector3.zero;
		// The kind sets the collider count, the large scale and the target-plane number sent to
		// the camera. A kind not listed keeps 8 colliders, a zero large scale and target 0.
		switch (split[0])
		{
		case "circle":
			MAX_COLLIDER = 8;
			largeScale = new Vector3 (0.06f, 0.06f, 0.06f);
			targetIndex = 0;
			break;
		case "square":
			MAX_COLLIDER = 12;
			largeScale = new Vector3 (0.055f, 0.055f, 0.055f);
			targetIndex = 2;
			break;
		case "triangle":
			MAX_COLLIDER = 9;
			largeScale = new Vector3 (0.065f, 0.065f, 0.065f);
			targetIndex = 1;
			break;
		}

		// The fourth name part must parse as an integer. For example "2" gives paintIndex 2, so
		// the camera gets "SetTargetPlane_Game1_2" and the size flag read is isLargeSizeShapes[1].
		paintIndex = int.Parse (split[3]);

		MainCamera.SendMessage ("SetTargetPlane_Game1_" + paintIndex, targetIndex, SendMessageOptions.DontRequireReceiver);
		
		colliders = new GameObject[MAX_COLLIDER];
		isColliders = new bool[MAX_COLLIDER];
		// Prefab names use the kind and a two-digit 1-based number, so i = 0 for a circle finds
		// "circle_01_big" and "circle_01_small". colorIndex later selects among these three.
		for(int i=0; i<shapeLarge.Length; i++)
		{
			string nameLarge = string.Format ("{0}_{1:D2}_big", split[0], i+1); 
			string nameSmall = string.Format ("{0}_{1:D2}_small", split[0], i+1);
			shapeLarge[i] = GameObject.Find (nameLarge);
			shapeSmall[i] = GameObject.Find (nameSmall);
		}
		
		// Children must be ordered as follows: the first MAX_COLLIDER are hit points, then the
		// create effect, then the paint panel.
		for (int i=0; i<MAX_COLLIDER; i++)
		{
			colliders[i] = transform.GetChild (i).gameObject; 
			isColliders[i] = false;
		}

		effectCreateShape = transform.GetChild (MAX_COLLIDER).gameObject;
		paintPanel = transform.GetChild (MAX_COLLIDER+1).gameObject;

		sndCreateShape = GameObject.Find ("snd_create_shape").GetComponent<AudioSource>();

		isSuccess = false;

		if (GameController.isLargeSizeShapes[int.Parse(split[3])-1])
		{
			isLargeSize = true;
			transform.localScale = largeScale;
		}
		else
		{
			isLargeSize = false;
			transform.localScale = new Vector3 (0.04f, 0.04f, 0.04f);
		}
	}
	
	void Update ()
	{
		// isSuccess makes the completion below run only once for each shape.
		if (isSuccess || !GameController.isDrawing) 
			return;

		if(Input.GetMouseButtonDown(0))
		{
 			if(gameObject == null)
 			{
 				return;
 			}
			
			GameController.DeActiveEffHand ();

			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit[] hit = Physics.RaycastAll(ray, 100.0f);
			for (int i=0; i<hit.Length; i++)
			{
  				if(hit[i].transform.parent != null)
				{
					if(gameObject.name == hit[i].transform.parent.name)
					{
					}
				} 
			}
		}
		
		if(Input.GetMouseButton(0))
		{
 			if(gameObject == null)
 			{
 				return;
 			}

			GameController.DeActiveEffHand ();

			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// A hit counts only when its parent has this object's name and its own name matches a
			// collider child that is still active.
			RaycastHit[] hit = Physics.RaycastAll(ray, 100.0f);
			for (int i=0; i<hit.Length; i++)
			{
  				if(hit[i].transform.parent != null)
				{
					if(gameObject.name == hit[i].transform.parent.name)
					{
						for (int j=0; j<MAX_COLLIDER; j++)
						{
							if(colliders[j].activeSelf)
							{
								if(hit[i].transform.name == colliders[j].name)
								{
									colliders[j].SetActive (false);
								}
							}
						}
					}
				}
			}
			
			// The flag stays true while any collider remains, so success means every one was
			// crossed.
			bool isCheckSuccess = false;
			for(int i=0; i<MAX_COLLIDER; i++)
			{
				if(colliders[i].activeSelf)
				{
					isCheckSuccess = true;
				}
			}
			
			if(!isCheckSuccess)
			{
				isSuccess = true;
				CreateShape ();
			}
		}
	}

    public void SetColor(int color)
    {
		colorIndex = color;
		Debug.Log("SetColor : " + colorIndex);
    }

	void CreateShape()
	{
		Debug.Log ("CreateShape :: name=" + gameObject.name);
		MainCamera.SendMessage ("EndDrawing_" + paintIndex, SendMessageOptions.DontRequireReceiver);

		sndCreateShape.Play ();

		effectCreateShape.SetActive (true);
		
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		Vector3 shapePosition = gameObject.transform.position;
		// The division is integer division, so the height steps once per full round. With
		// MAX_SUCCESS 3, successCount 0–2 gives y 0.05 and 3–5 gives y 0.12.
		shapePosition.y = 0.05f + 0.07f*((GameController.successCount/GameController.MAX_SUCCESS));
		if (isLargeSize)
		{
			Instantiate(shapeLarge[colorIndex], shapePosition, shapeLarge[colorIndex].transform.rotation);
		}
		else
		{
			Instantiate(shapeSmall[colorIndex], shapePosition, shapeSmall[colorIndex].transform.rotation);
		}

        MainCamera.SendMessage("SetClearTexture_" + paintIndex, SendMessageOptions.DontRequireReceiver);
		StartCoroutine (DisableObject ());
	}

	/// <summary>
	/// The one-second delay comes before the controller counts the success and the object is
	/// deactivated.
	/// </summary>
	IEnumerator DisableObject()
	{
		yield return new WaitForSeconds (1f);
		Debug.Log ("DisableObject :: name=" + gameObject.name);
		GameController.CheckSuccess ();
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Turns every collider child back on so the outline must be traced again. isSuccess is not
	/// changed.
	/// </summary>
	public void ResetCollider()
	{
		Debug.Log (gameObject.name + " is ResetCollider!!");
		for (int j=0; j<MAX_COLLIDER; j++)
		{
			if(!colliders[j].activeSelf)
			{
				colliders[j].SetActive (true);
			}
		}
	}
}
