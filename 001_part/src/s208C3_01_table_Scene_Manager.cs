/*
 * A table-setting step run as a per-frame state machine, with Update calling GameState each frame.
 * Setup clears the selection and turns touch off, start shows the camera and opening dialog, and
 * the listening state runs the drag handler only after Enable_Touch is called. A press raycasts
 * from the camera: the check button moves to the next scene, while a tablecloth icon is picked up
 * and follows the pointer. On release, an icon held high enough is placed, and only the matching
 * tablecloth model stays on; an icon held too low goes back.
 */
using UnityEngine;

[System.Serializable]
public class s208C3_01_table_Scene_Manager : MonoBehaviour {

	/// <summary>
	/// Starts in eSetup, so the first Update runs setup without any outside call.
	/// </summary>
	epS208C3_tableGame_GameSTATE gameSTATE = epS208C3_tableGame_GameSTATE.eSetup;

	RaycastHit hit;
	GameObject hitGameObject;

	//==기존 코드==
	object ray;
	GameObject nowSelectObject;
	/// <summary>
	/// True from press to release; the follow step also needs nowSelectObject, so a press that hits
	/// nothing moves nothing.
	/// </summary>
	bool onMouseDrag;
	/// <summary>
	/// Only its z, the object's screen depth at grab time, is used, so the dragged object stays at
	/// the same camera distance.
	/// </summary>
	Vector3 targetScreenPos;
	/// <summary>
	/// The gap between the object and the pointer's world point at grab time, added back while
	/// dragging so the object keeps its place under the pointer and does not jump.
	/// </summary>
	Vector3 targetOffset;
	// 변수들
	
	
	bool onTouch = false;
	
	
	
	/// <summary>
	/// Indexed by the ID from the dropped object's s208C3_Object component.
	/// </summary>
	public GameObject[] tableCloth;
	public GameObject effect;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GameState();
	}
	
	
	
	public void GameState()
	{
		switch (gameSTATE)
		{

			case epS208C3_tableGame_GameSTATE.eStandBy:
			{
				return;
			}
				break;
				
			
				
		case epS208C3_tableGame_GameSTATE.eSetup:
		{
				
			// With touch off, the listening state does nothing until some other code calls
			// Enable_Touch.
			Disable_Touch();
			nowSelectObject = null;
					
			gameSTATE = epS208C3_tableGame_GameSTATE.eStart;
					
			}
				break;



			case epS208C3_tableGame_GameSTATE.eStart:
			{

				// The wait dialog appears if no press comes within 15 s; each press cancels the
				// timer and each release starts it again.
				Invoke ("Play_Wait_Dialog" , 15f);
				
				targetCamera.gameObject.SetActive(true);
				
				start_Dialog.SetActive(true);
				
				// Leaving eStart at once keeps the Invoke and the dialog activation from repeating
				// every frame.
				gameSTATE = epS208C3_tableGame_GameSTATE.eTouchListner;

			}
				break;
				
				
			
			
			
		case epS208C3_tableGame_GameSTATE.eTouchListner:
			{
				if(Get_Touch())				
				Drag_Listener();	
			}
				break;
	
				

			case epS208C3_tableGame_GameSTATE.eEnd:
			{	
				
			}
				break;
				
		}
	}
	
	/// <summary>
	/// The next Update turns touch off, clears the selection and runs the start branch again.
	/// </summary>
	public  void Set_eSetup()
	{
		gameSTATE = epS208C3_tableGame_GameSTATE.eSetup;
	}
	
	public  void Set_eTouchListner()
	{
		gameSTATE = epS208C3_tableGame_GameSTATE.eTouchListner;
	}

	
	
		
	public  void Drag_Listener()
	{
		// A new grab starts only when nothing is held.
		if(Input.GetMouseButtonDown(0) && nowSelectObject == null)
		{
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			onMouseDrag = true;
			
			CancelInvoke("Play_Wait_Dialog");
			
			
			// Hits farther than 50 units, or on objects with other names, are ignored.
			if(Physics.Raycast ((Ray)ray, out hit, 50f))
			if(hit.transform.gameObject.name  == "icon_tablecloth" || hit.transform.gameObject.name  == "check_Button")
			{
			
				// The check button never becomes the selection; Next_Game runs 0.7 s later, after
				// the sound has started.
				if(hit.transform.gameObject.name  == "check_Button")
				{
					//확인버튼 누르면 넘어간다...
					audio.PlayOneShot(success_SE);
					Invoke ("Next_Game",0.7f);
					return;
				}
				
				
				// While time is paused (timeScale 0), no tablecloth is picked up.
				if(Time.timeScale==0) return;
				
				Debug.Log ("Physics.Raycast (ray, hit, 50f)");
				nowSelectObject = hit.transform.gameObject;
				
				
				
				targetScreenPos = targetCamera.WorldToScreenPoint (nowSelectObject.gameObject.transform.position);
				targetOffset = nowSelectObject.gameObject.transform.position  - targetCamera.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
				
				
			}	
			
		}
		
		
		else if(Input.GetMouseButtonUp(0) && nowSelectObject)
		{
			onMouseDrag = false;
			
			
			
			Invoke ("Play_Wait_Dialog",15f);
			
			
			// A y of 0.4 or more counts as placed: at y 0.5 the cloth is set, at y 0.3 it goes
			// back.
			if(!(nowSelectObject.gameObject.transform.position.y<0.4f))
			{
				//테이블보 내려놓자마자 바로 나타나는 확인 버튼..
				check_button.SetActive(true);
				
				
				
				// SendMessage calls these methods by name on the dropped object's components.
				nowSelectObject.gameObject.SendMessage("Success_Effect");
				nowSelectObject.gameObject.SendMessage("Set_BasePosition");
				
				
				
				//다른 모델링 다 꺼버리고 켬
				
				foreach(GameObject cloth in tableCloth)
				{
					cloth.SetActive(false);
				}
				
				// All cloths are switched off first, so only the dropped icon's model stays
				// visible.
				tableCloth[nowSelectObject.gameObject.GetComponent<s208C3_Object>().Get_ID()].SetActive(true);
				
				
			}
			else
			{
				//확인 버튼이 아니라면...
				if(nowSelectObject.name != "check_Button")
				{
				nowSelectObject.SendMessage("gotoBackPosition");
				audio.PlayOneShot(bad_SE);
				}
				
			}
			
			// Clearing the selection lets the next press grab again.
			nowSelectObject = null;
			
		}
		
		// Also runs in the press frame, right after a grab.
		if(nowSelectObject && onMouseDrag && nowSelectObject.name!="check_Button")
		{
			
			Vector3 targetScreenMousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			
			Vector3 targetWorldMousePos = targetCamera.ScreenToWorldPoint(targetScreenMousePos) + targetOffset;
			
			nowSelectObject.gameObject.transform.position = targetWorldMousePos;
			
			var useZ = targetWorldMousePos.z;
			
			var targetPos = nowSelectObject.gameObject.transform.position;
			targetPos.z = useZ;
			nowSelectObject.gameObject.transform.position = targetPos;
			
		}
		
		
		
		
	}
	
	
	public Camera targetCamera;	
	public GameObject ui_Object;
	
	public GameObject check_button;
	
	public  void Enable_Touch()
	{
		onTouch = true;	
	}
	public  void Disable_Touch()
	{
		Debug.Log("Disable_Touch()");
		onTouch = false;	
	}
	public  bool Get_Touch()
	{
		return onTouch;	
	}
	
	
	
	
	
	public GameObject start_Dialog;
	public  void Play_Start_Dialog ()
	{
		// The start dialog is shown only while this manager's own object is active.
		if(gameObject.activeSelf)
		start_Dialog.SetActive(true);
	}
	
	
	public GameObject Wait_Dialog;
	/// <summary>
	/// Reschedules itself, so the dialog comes back every 15 s until a press or Next_Game cancels
	/// it.
	/// </summary>
	public  void Play_Wait_Dialog ()
	{
		
		Invoke ("Play_Wait_Dialog" , 15f);
		Wait_Dialog.SetActive(true);
	}
	
	
	public GameObject next_GameScene;
	
	public  void Next_Game ()
	{

		CancelInvoke("Play_Wait_Dialog");
		
		next_GameScene.SetActive(true);
		
		ui_Object.SetActive(false);
		
		// Deactivating this object stops its Update and the state machine.
		gameObject.SetActive(false);
	}
	
	
	public AudioClip success_SE;
	public AudioClip bad_SE;
	
	// Main Function
	public  void Main(){}
}
