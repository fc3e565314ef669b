/*
 * Works like CheckCollider_e203_w2 but with its own collider counts, sounds and camera messages.
 * Start reads the kind and a 1-based index from the name, caches the sounds and children, tells
 * the camera which target plane to use and plays the draw-line sound. Update clears collider
 * children under the held pointer. Once none are active, CreateShape plays two sounds 3.5 seconds
 * apart; after five seconds it reports the zero-based index to the controller and hides the
 * object.
 */
using UnityEngine;
using System.Collections;

public class CheckCollider_e203_w2_2 : MonoBehaviour {

	private GameController_e203_w2_2 GameController;
	public GameObject MainCamera;
	private GameObject[] colliders;

	private int MAX_COLLIDER = 8;

	public AudioSource sndDrawLine;

	public GameObject effectCreateShape;
	
	public AudioSource sndCreateShape01;
	public AudioSource sndCreateShape02;

	public GameObject paintPanel;
	
	Ray ray;
	RaycastHit hit;
	
	public bool isSuccess;
	private bool isLargeSize;

	private int index;

	void Start()
	{
		GameController = GameObject.Find("GameController").GetComponent<GameController_e203_w2_2>();
		MainCamera = GameObject.Find("Main Camera");

		sndDrawLine = GameObject.Find ("Snd_DrawLine").GetComponent <AudioSource>();
		sndCreateShape01 = GameObject.Find ("Snd_CreateShape_01").GetComponent <AudioSource>();
		sndCreateShape02 = GameObject.Find ("Snd_CreateShape_02").GetComponent<AudioSource>();

		string name = gameObject.name;
		Debug.Log (name + " Start~~~~");

		int tempIndex = 0;
		string[] split = name.Split('_');
		// The kind adds an offset to the zero-based index, giving one plane number per kind and
		// index. For example, a triangle whose fourth name part is "2" gets index 1 and tempIndex
		// 3 + 1 = 4.
		switch (split[0])
		{
		case "circle":
			MAX_COLLIDER = 12;
			tempIndex = 0;
			break;
		case "triangle":
			MAX_COLLIDER = 9;
			tempIndex = 3;
			break;
		case "square":
			MAX_COLLIDER = 16;
			tempIndex = 6;
			break;
		}
		index = int.Parse (split[3]) - 1;
		tempIndex += index;
		
		colliders = new GameObject[MAX_COLLIDER];
		// Children must start with MAX_COLLIDER hit points, followed by the create effect and then
		// the paint panel.
		for (int i=0; i<MAX_COLLIDER; i++)
		{
			colliders[i] = transform.GetChild (i).gameObject; 
		}

		effectCreateShape = transform.GetChild (MAX_COLLIDER).gameObject;
		paintPanel = transform.GetChild (MAX_COLLIDER+1).gameObject;

		MainCamera.SendMessage ("SetTargetPlane_Game2", tempIndex, SendMessageOptions.DontRequireReceiver);
		
		isSuccess = false;

		sndDrawLine.Play ();
	}
	
	void Update ()
	{
		if (isSuccess || !GameController.isDrawing)
			return;

		if(Input.GetMouseButton(0))
		{
 			if(gameObject == null)
 			{
 				return;
 			}

			GameController.DeActiveEffHand ();

			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit[] hit = Physics.RaycastAll(ray, 100.0f);

			// A collider is switched off only when the hit's parent has this object's name and the
			// hit's own name matches a collider that is still active.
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
			
			bool isCheckSuccess = false;
			for(int i=0; i<MAX_COLLIDER; i++)
			{
				if(colliders[i].activeSelf)
				{
					isCheckSuccess = true;
				}
			}
			
			// No active collider is left, so completion runs; isSuccess keeps it from running
			// again on later frames.
			if(!isCheckSuccess)
			{
				isSuccess = true;
				CreateShape ();
			}
		}
	}
	
	void CreateShape()
	{
		Debug.Log ("CreateShape :: name=" + gameObject.name);
		MainCamera.SendMessage ("EndDrawing", SendMessageOptions.DontRequireReceiver);

		effectCreateShape.SetActive (true);
		sndCreateShape01.Play ();
		StartCoroutine (PlayShapeSound ());
		
		// Zeroes the controller's waitTime at the moment the shape completes.
		GameController.waitTime = 0;
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		MainCamera.SendMessage ("SetClearTexture", SendMessageOptions.DontRequireReceiver);
		StartCoroutine (DisableObject ());
	}

	IEnumerator PlayShapeSound()
	{
		yield return new WaitForSeconds (3.5f);
		sndCreateShape02.Play ();
	}

	IEnumerator DisableObject()
	{
		// Both sounds are started by the time this five-second wait ends and the controller is
		// told which zero-based index completed.
		yield return new WaitForSeconds (5f);
		Debug.Log ("DisableObject :: name=" + gameObject.name);
		GameController.CheckSuccess (index);
		gameObject.SetActive (false);
	}
}
