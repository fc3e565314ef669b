/*
 * A cake-building game run as a state machine from Update. It does nothing until Set_eSetup is
 * called; setup then resets touch, the selection and the completed count, and start turns on the
 * camera. The four listening states all run the same drag handler while touch is on. Dropping an
 * item within 0.4 units of drop_Position turns touch off and starts Create_Cake with the item's
 * type and ID. That coroutine stores the choice in PlayerPrefs under a key per part and turns on
 * the matching cake models, and s208_C2_Load_Cake reads those keys back. While fewer than five
 * drops are done, Next_Step_Scene opens the next step and turns touch back on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class s208_C2_GameManager : MonoBehaviour {

	/// <summary>
	/// In eStandBy, GameState returns at once each frame until Set_eSetup is called.
	/// </summary>
	epS208C2_Game_GameSTATE gameSTATE = epS208C2_Game_GameSTATE.eStandBy;

	RaycastHit hit;
	GameObject hitGameObject;
	
	//==기존 코드==
	object ray;
	GameObject nowSelectObject;
	bool onMouseDrag;
	Vector3 targetScreenPos;
	Vector3 targetOffset;
	// 변수들
	
	
	bool onTouch;
	
	/// <summary>
	/// After this many successful drops, no further step scene is scheduled.
	/// </summary>
	int _TOTALCOMPLATECOUNT = 5;	//재료
	
	
	/// <summary>
	/// Indexed directly by the dropped item's ID.
	/// </summary>
	public GameObject[] cake_Shape;
	
	/// <summary>
	/// Cream sets 01, 02 and 03 are chosen by item IDs 0, 1 and 2; cake_Cream_Ani is indexed by the
	/// same ID.
	/// </summary>
	public GameObject[] cake_Cream_01;
	public GameObject[] cake_Cream_02;
	public GameObject[] cake_Cream_03;
	public GameObject[] cake_Cream_Ani;
	
	
	public GameObject[] cake_Syrup_01;
	public GameObject[] cake_Syrup_02;
	public GameObject[] cake_Syrup_03;
	public GameObject[] cake_Syrup_Ani;
	
	public GameObject[] cake_Kiwi;
	public GameObject[] cake_Fruit_Ani;
	public GameObject[] cake_Orange;
	public GameObject[] cake_Strawberry;
	
	
	
	public GameObject[] action_Cream;
	public GameObject[] action_Syrup;
	public GameObject[] action_Fruit;
	
	/// <summary>
	/// A drop counts when the item's centre is within 0.4 units of this object.
	/// </summary>
	public GameObject drop_Position;
	
	
	/// <summary>
	/// Reset in eSetup; it also selects the entry used in step_Scene and Wait_Dialog.
	/// </summary>
	int complateCount = 0;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GameState();
	}
	
	
	
	public  void GameState()
	{
		switch (gameSTATE)
		{
			
			
			case epS208C2_Game_GameSTATE.eStandBy:
			{
				return;
			}
				break;
				
				
				
				
			case epS208C2_Game_GameSTATE.eSetup:
			{
				
				
				Disable_Touch();
				nowSelectObject = null;
				complateCount = 0;
				
				gameSTATE = epS208C2_Game_GameSTATE.eStart;
				
			}
				break;
				
				
				
				
				
			case epS208C2_Game_GameSTATE.eStart:
			{
				
				// The wait dialog appears after 10 s without a press; each press cancels it.
				Invoke ("Play_Wait_Dialog" , 10f);
				


				
				
				targetCamera.gameObject.SetActive(true);
				
				gameSTATE = epS208C2_Game_GameSTATE.eTouchListner;
				
			}
				break;
				
				
				
				
				
			case epS208C2_Game_GameSTATE.eTouchListner:
			{
				if(Get_Touch())				
				Drag_Listener();	
			}
				break;
			// eCream, eSyrup and eFruit run exactly the same handler as eTouchListner; only the
			// state value differs.
			case epS208C2_Game_GameSTATE.eCream:
			{
				if(Get_Touch())				
					Drag_Listener();
			}
				break;
			case epS208C2_Game_GameSTATE.eSyrup:
			{
				if(Get_Touch())				
					Drag_Listener();
			}
				break;
			case epS208C2_Game_GameSTATE.eFruit:
			{
				if(Get_Touch())				
					Drag_Listener();
			}
				break;
			
			
			
				
			
			case epS208C2_Game_GameSTATE.eEnd:
			{	
				
			}
				break;
				
		}
	}
	
	public  void Set_eSetup()
	{
		gameSTATE = epS208C2_Game_GameSTATE.eSetup;
	}
	
	public  void Set_eTouchListner()
	{
		gameSTATE = epS208C2_Game_GameSTATE.eTouchListner;
	}
	/// <summary>
	/// Changes only the state label; drag handling is the same in every listening state.
	/// </summary>
	public  void Set_eCream()
	{
		gameSTATE = epS208C2_Game_GameSTATE.eCream;
	}
	public  void Set_eSyrup()
	{
		gameSTATE = epS208C2_Game_GameSTATE.eSyrup;
	}
	public  void Set_eFruit()
	{
		gameSTATE = epS208C2_Game_GameSTATE.eFruit;
	}
	
	public  void Drag_Listener()
	{
		if(Input.GetMouseButtonDown(0) && nowSelectObject == null)
		{
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			onMouseDrag = true;
			
			CancelInvoke("Play_Wait_Dialog");
			
			
			// Unlike the table scene, any collider hit within 50 units becomes the selection.
			if(Physics.Raycast ((Ray)ray, out hit, 50f))
			{
				// While time is paused (timeScale 0), nothing is picked up.
				if(Time.timeScale==0) return;
				
				nowSelectObject = hit.transform.gameObject;
				targetScreenPos = targetCamera.WorldToScreenPoint (nowSelectObject.gameObject.transform.position);
				targetOffset = nowSelectObject.gameObject.transform.position  - targetCamera.ScreenToWorldPoint (new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
				
				
			}	
			
		}
		
		
		else if(Input.GetMouseButtonUp(0) && nowSelectObject)
		{
			onMouseDrag = false;
			
			
			
			
			// A distance of 0.4 or less counts as success; anything farther sends the item back.
			if( onTrigger_Distant(nowSelectObject.gameObject.transform.position,drop_Position.gameObject.transform.position)) 
			{
				// Touch stays off until Next_Step_Scene turns it back on, so no second item can be
				// dropped during the animation.
				Disable_Touch();	
				
				nowSelectObject.gameObject.SendMessage("Success_Action");
				// Get_Type picks the branch in Create_Cake and Get_ID picks the model set; the
				// coroutine runs across frames, apart from this handler.
				StartCoroutine_Auto( Create_Cake(nowSelectObject.gameObject.GetComponent<s208_C2_CakeObject>().Get_Type(),nowSelectObject.gameObject.GetComponent<s208_C2_CakeObject>().Get_ID() ) ) ;
				
				// Example: the fifth drop makes the count 5, so 5 < 5 fails and no next step is
				// scheduled.
				complateCount = complateCount +1;
				
				
				hidden_Plane.SetActive(true);
				
				if(complateCount <_TOTALCOMPLATECOUNT) 
					Invoke ("Next_Step_Scene",1);
				
			}
			else
			{
				nowSelectObject.SendMessage("gotoBackPosition");
				audio.PlayOneShot(bad_SE);
			}
			
			// Clearing the selection lets the next press grab again.
			nowSelectObject = null;
			
		}
		
		// The dragged item is kept at its grab depth plus the stored offset.
		if(nowSelectObject && onMouseDrag)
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
	
	public  GameObject hidden_Plane;
	//Create Cake
	System.Collections.IEnumerator Create_Cake (string myType, int myId)
	{
		switch (myType)
		{
			case "shape":
				PlayerPrefs.SetInt("s208C2_Cake_Shape",myId);
				cake_Shape[myId].SetActive(true);
				
				// The shape branch spawns one effect, while the other branches spawn one effect
				// for each object they turn on.
				Create_Cake_Effect();

				break;
			
			case "cream":         
				PlayerPrefs.SetInt("s208C2_Cake_Cream",myId);
				cake_Cream_Ani[myId].SetActive(true);
				// The cream models appear 0.8 s after the animation object is turned on.
				yield return new WaitForSeconds(0.8f);
				switch (myId)
				{
					
					case 0:
						foreach (GameObject nowObject in cake_Cream_01) 
						{	
							nowObject.SetActive(true);	
							Create_Cake_Effect();
						}
				
						break;
								
					case 1:
						foreach (GameObject nowObject in cake_Cream_02) 
						{	
							nowObject.SetActive(true);	
							Create_Cake_Effect();
						}
						break;
					
					case 2:	
						foreach (GameObject nowObject in cake_Cream_03) 
						{	
							nowObject.SetActive(true);	
							Create_Cake_Effect();
						}
						break;

				}
				break;
			
			case "syrup":
				PlayerPrefs.SetInt("s208C2_Cake_Syrup",myId);
				cake_Syrup_Ani[myId].SetActive(true);
				// Syrup waits longer, 1.5 s, before its models appear.
				yield return new WaitForSeconds(1.5f);
				switch (myId)
				{
					
					case 0:
						foreach (GameObject nowObject in cake_Syrup_01) 
						{	
							nowObject.SetActive(true);	
							Create_Cake_Effect();
						}
				
						break;
								
					case 1:
						foreach (GameObject nowObject in cake_Syrup_02) 
						{	
							nowObject.SetActive(true);	
							Create_Cake_Effect();
						}
						break;
					
					case 2:	
						foreach (GameObject nowObject in cake_Syrup_03) 
						{	
							nowObject.SetActive(true);	
							Create_Cake_Effect();
						}
						break;

				}
				break;
			
			
			case "fruit":
				PlayerPrefs.SetInt("s208C2_Cake_Fruit",myId);
				cake_Fruit_Ani[myId].SetActive(true);
				yield return new WaitForSeconds(0.8f);
				// Fruit IDs 0, 1 and 2 map to the kiwi, orange and strawberry sets.
				switch (myId)
				{
					
					case 0:
						foreach (GameObject nowObject in cake_Kiwi) 
						{	
							nowObject.SetActive(true);	
							Create_Cake_Effect();
						}
				
						break;
								
					case 1:
						foreach (GameObject nowObject in cake_Orange) 
						{	
							nowObject.SetActive(true);	
							Create_Cake_Effect();
						}
						break;
					
					case 2:	
						foreach (GameObject nowObject in cake_Strawberry) 
						{	
							nowObject.SetActive(true);	
							Create_Cake_Effect();
						}
						break;

				}
				break;

				
		}
	}
	
	
	public Camera targetCamera;
	
	//Create Cake Effect
	public void Create_Cake_Effect()
	{
		// Each call clones the template at the template's own position and rotation and then turns
		// the clone on, since a clone of an inactive template is also inactive.
		GameObject effect = (GameObject)Instantiate(success_Effect, success_Effect.gameObject.transform.position, success_Effect.gameObject.transform.rotation );
		effect.SetActive(true);
		
	}
	
	public  GameObject[] success_Dialog;
	
	public  GameObject[] Wait_Dialog;
	
	public  GameObject ending_Dialog;
	
	
	public  void Enable_Touch()
	{
		onTouch = true;	
		
		

	}
	public  void Disable_Touch()
	{
		onTouch = false;	
	}
	public  bool Get_Touch()
	{
		return onTouch;	
	}
	
	
	/// <summary>
	/// Starts the 10 s wait timer again.
	/// </summary>
	public  void Set_Enable_Wait_Dialog ()
	{
		Invoke ("Play_Wait_Dialog" , 10f);
	}
	
	
	public  void Play_Wait_Dialog ()
	{
		
		// Reschedules itself every 10 s; the dialog shown depends on complateCount, so each step
		// has its own dialog.
		Invoke ("Play_Wait_Dialog" , 10f);
		Wait_Dialog[complateCount].SetActive(true);
	}
	
	
	//[Distance Call]
	public bool onTrigger_Distant(Vector3 me, Vector3 target)
	{	
		
		float distance	= Vector3.Distance(me,target) ;
		
		if(distance <=0.4f )
		return true;
		
		else
		return false;
	}
	
	
	/// <summary>
	/// Runs after the count has gone up, so the first successful drop opens step_Scene[1].
	/// </summary>
	public  void Next_Step_Scene ()
	{				
		step_Scene[complateCount].SetActive(true);
		
		Enable_Touch();
		
	}
	
	
	public GameObject drop_ItemBackPlane;
	public GameObject success_Effect;
	public GameObject ending_Effect;
	
	public GameObject ui_Object;

	
	public GameObject guide_Hand;
	
	
	
	public GameObject[] step_Scene;
	/// <summary>
	/// Stops the wait timer, shows the back plane and ending effect, and opens the ending dialog
	/// one second later.
	/// </summary>
	public  System.Collections.IEnumerator Ending_Game ()
	{
		
		CancelInvoke("Play_Wait_Dialog");
		
		
		drop_ItemBackPlane.SetActive(true);
		
		ending_Effect.SetActive(true);
		
		yield return new WaitForSeconds(1);

		
		
		ending_Dialog.SetActive(true);
		
		
	}
	
	
	/// <summary>
	/// These three methods play the animation on action_Syrup entries 0, 1 and 2.
	/// </summary>
	public  void syrup_01_Play_Ani()
	{
		action_Syrup[0].animation.Play();
	
	}
	public  void syrup_02_Play_Ani()
	{
		action_Syrup[1].animation.Play();
	}
	public  void syrup_03_Play_Ani()
	{
		action_Syrup[2].animation.Play();
	}
	
	
	
	public AudioClip bad_SE;
	// Main Function
	public  void Main(){}
}
