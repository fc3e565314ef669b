/*
 * Runs a drag-and-drop food-plating mini-game as a per-frame state machine. GameState goes from
 * setup through a camera move and a 2-second Invoke delay to a start dialog, then into touch
 * listening. In that state Drag_Listener handles press, drag and release, snapping dropped food
 * onto nearby "dish" slots and swapping with any food already in the slot. isComplateProc checks
 * every frame whether each dish holds an object. Pressing the check button once all dishes are
 * full plays a sound and, 0.7 seconds later, Next_Game hands over to the next scene.
 */
using UnityEngine;

public enum epS208C3_foodGame_GameSTATE { eStandBy, eSetup, eCameraMove, eStart, eTouchListner, eEnd}

[System.Serializable()]
public class s208C3_02_food_Scene_Manager : MonoBehaviour {
	/// <summary>
	/// Starts at eSetup so the first Update resets the round; Set_eSetup can start it again.
	/// </summary>
	epS208C3_foodGame_GameSTATE gameSTATE = epS208C3_foodGame_GameSTATE.eSetup;

    public GameObject ui_Object;
    public GameObject[] food;
	public GameObject[] object_Position;
	public GameObject[] dish;
	public GameObject effect;
	public GameObject check_button;

    public Camera targetCamera;

    public GameObject moveCameraScene;

    public GameObject start_Dialog;
    public GameObject Wait_Dialog;
    public GameObject next_GameScene;
    public GameObject pressMe;
	public AudioClip success_SE;
	public AudioClip bad_SE;
    
	RaycastHit hit;
	GameObject hitGameObject;
	/// <summary>
	/// Stored as object and cast back to Ray before Physics.Raycast.
	/// </summary>
	object ray; 
	GameObject nowSelectObject;
	bool onMouseDrag;
	/// <summary>
	/// Screen-space position of the grabbed object; its z is the depth reused on every drag frame.
	/// </summary>
	Vector3 targetScreenPos = new Vector3();
	/// <summary>
	/// World offset between the grabbed object and the cursor point, so the object keeps its grip
	/// point instead of jumping to the cursor.
	/// </summary>
	Vector3 targetOffset = new Vector3();
	bool onTouch;
	/// <summary>
	/// Gates the check button; isComplateProc recomputes it every frame while listening.
	/// </summary>
	bool isComplate = true;
	
	public virtual void Start () {
       
	}
	
	// Update is called once per frame
	#region [  Touch (CORE) Logic  ]
	public virtual void Update (){
		GameState();
	}
	public virtual void GameState(){
		switch(gameSTATE){
		case epS208C3_foodGame_GameSTATE.eStandBy:
			break;
		case epS208C3_foodGame_GameSTATE.eSetup :
			Disable_Touch();
			nowSelectObject = null;
			isComplate = true;
			gameSTATE = epS208C3_foodGame_GameSTATE.eCameraMove;
			break;
		case epS208C3_foodGame_GameSTATE.eCameraMove :
            moveCameraScene.SetActive(true);
            // eStandBy does nothing, so the game waits here until Set_eStart fires 2 seconds
            // later.
            Invoke("Set_eStart", 2.0f);
            gameSTATE = epS208C3_foodGame_GameSTATE.eStandBy;
			break;
		case epS208C3_foodGame_GameSTATE.eStart :
            // Starts the repeating reminder; Drag_Listener cancels it on press and restarts it on
            // release.
            Invoke("Play_Wait_Dialog",15.0f);
            start_Dialog.SetActive(true);
            gameSTATE = epS208C3_foodGame_GameSTATE.eTouchListner;
			break;
		case epS208C3_foodGame_GameSTATE.eTouchListner :
            // Drag_Listener runs only while Enable_Touch has set onTouch; eSetup clears it through
            // Disable_Touch.
            if (Get_Touch())  Drag_Listener();
            isComplateProc();
			break;
		case epS208C3_foodGame_GameSTATE.eEnd :
			break;
		}
	}
	public virtual void Set_eStandBy(){ gameSTATE = epS208C3_foodGame_GameSTATE.eStandBy;}
	public virtual void Set_eSetup(){ gameSTATE = epS208C3_foodGame_GameSTATE.eSetup;}
	public virtual void Set_eStart(){ gameSTATE = epS208C3_foodGame_GameSTATE.eStart;}
	public virtual void Set_eTouchListner(){ gameSTATE = epS208C3_foodGame_GameSTATE.eTouchListner;}
	
	
    public virtual void Drag_Listener()
    {
		
        // A new grab starts only when nothing is held, so a second press during a drag is ignored.
        if (Input.GetMouseButtonDown(0) && nowSelectObject == null)
        {
            ray = targetCamera.ScreenPointToRay(Input.mousePosition);
            onMouseDrag = true;
            CancelInvoke("Play_Wait_Dialog");
			// Only colliders within 50 units along the ray can be picked.
			if( Physics.Raycast((Ray)ray, out hit, 50))
			{
				// Set_eStandBy leaves the touch state at once, so clicks are ignored during the
				// 0.7-second wait before Next_Game.
				if(hit.transform.gameObject.name == "check_Button" && isComplate)
				{
					this.audio.PlayOneShot(success_SE);
					Set_eStandBy();
					pressMe.SetActive(false);
					Invoke("Next_Game", 0.7f);
					return;
				}
				// Returning here leaves onMouseDrag set but nothing selected, so no drag follows.
				if(Time.timeScale == 0) return;
				
				
				nowSelectObject = hit.transform.gameObject;
			
				targetScreenPos = targetCamera.WorldToScreenPoint(nowSelectObject.gameObject.transform.position);
				// Example: object at (1, 0, 5) and cursor mapping to (0.8, 0, 5) at the same depth
				// gives offset (0.2, 0, 0), which is added back on each drag frame.
				targetOffset = nowSelectObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
                
			}
        }
        else if(Input.GetMouseButtonUp(0) && nowSelectObject)
        {
			bool complateCheck = false;
			int nearID = 0;
			
            onMouseDrag = false;

            Invoke("Play_Wait_Dialog",15.0f);
			
			// Every slot within 0.16 units is tested; the last match in array order sets nearID,
			// and complateCheck turns true if any match reports "dish".
			foreach(GameObject pos in object_Position)
			if(onTrigger_Distant(nowSelectObject.gameObject.transform.position, pos.gameObject.transform.position))
			{
				if(pos.gameObject.GetComponent<s208C3_PosPoint>().Get_myPlace() == "dish") complateCheck = true;
				nearID = pos.gameObject.GetComponent<s208C3_PosPoint>().Get_myID();	
			}
			if(complateCheck)
			{
				nowSelectObject.gameObject.SendMessage("Success_Effect");
			
				// nearID comes from Get_myID but indexes object_Position, so each slot's ID must
				// equal its array index.
				iTween.MoveTo(nowSelectObject.gameObject, object_Position[nearID].gameObject.transform.position, 0.2f);
				
				// An occupied target slot causes a swap: the previous occupant tweens back to the
				// dragged object's stored position and takes over its old slot ID and
				// registration.
				if(object_Position[nearID].gameObject.GetComponent<s208C3_PosPoint>().Get_myObject() != null)
				{
					GameObject Back  = object_Position[nearID].gameObject.GetComponent<s208C3_PosPoint>().Get_myObject();
					
					iTween.MoveTo(Back.gameObject, nowSelectObject.gameObject.GetComponent<s208C3_Object>().Get_myPosition(), 0.5f);
					Back.gameObject.GetComponent<s208C3_Object>().Set_ID(object_Position[nowSelectObject.gameObject.GetComponent<s208C3_Object>().Get_ID()].GetComponent<s208C3_PosPoint>().Get_myID());
					Back.gameObject.GetComponent<s208C3_Object>().Set_myPosition(object_Position[nowSelectObject.gameObject.GetComponent<s208C3_Object>().Get_ID()].gameObject.transform.position);
					object_Position[Back.gameObject.GetComponent<s208C3_Object>().Get_ID()].GetComponent<s208C3_PosPoint>().Set_myObject(Back.gameObject);	
				}
				else{
					// With no swap, the dragged object's old slot, found through its current ID,
					// is cleared.
					object_Position[nowSelectObject.gameObject.GetComponent<s208C3_Object>().Get_ID()].GetComponent<s208C3_PosPoint>().Set_myObject(null);
				}
				
				// These updates must follow the swap block, which still reads the dragged object's
				// old ID and position.
				object_Position[nearID].GetComponent<s208C3_PosPoint>().Set_myObject(nowSelectObject.gameObject);
				nowSelectObject.gameObject.GetComponent<s208C3_Object>().Set_ID(object_Position[nearID].GetComponent<s208C3_PosPoint>().Get_myID());
				nowSelectObject.gameObject.GetComponent<s208C3_Object>().Set_myPosition(object_Position[nearID].gameObject.transform.position);
				nowSelectObject.gameObject.GetComponent<s208C3_Object>().Set_myPlace("dish");
			}
			else if(nowSelectObject.name != "check_Button")
			{
				// A drop away from any dish slot returns the object and plays the failure sound.
				nowSelectObject.SendMessage("gotoBackPosition");
				this.audio.PlayOneShot(bad_SE);

			}
            nowSelectObject = null;
        }

        if (nowSelectObject != null && onMouseDrag )
        {
			if(nowSelectObject.name != "check_Button"){
				Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
                Vector3 posZ = targetCamera.ScreenToWorldPoint(screenPos) + targetOffset;
               
            
				// Set three times: first the cursor point plus offset, then 0.05 higher, then with
				// world z replaced by the screen depth recorded at grab time.
				nowSelectObject.gameObject.transform.position = posZ;

				posZ.y = nowSelectObject.gameObject.transform.position.y + 0.05f;
				nowSelectObject.gameObject.transform.position = posZ;
				
				posZ.z = targetScreenPos.z;
				nowSelectObject.gameObject.transform.position = posZ;
			}
            

        }

    }
	
	public virtual void isComplateProc(){
		int myCount = 0;
		foreach(GameObject ui in dish){
			// Counts empty dishes; an empty dish array counts zero and is complete at once.
			if(ui.gameObject.GetComponent<s208C3_PosPoint>().Get_myObject() == null) myCount ++;
		}
		// Runs every frame in the touch state, so the check button and pressMe show as soon as no
		// dish is empty, and the reminder is cancelled on each such frame.
		if(myCount <= 0) {
			isComplate = true;
			if(isComplate) check_button.SetActive(true);
			CancelInvoke("Play_Wait_Dialog");
		}
		else isComplate = false;
		
		if(isComplate && !pressMe.active){
			pressMe.SetActive(true);
		}

	}
	
	public virtual void Enable_Touch(){
		onTouch = true;
	}
	public virtual void Disable_Touch(){
		Debug.Log("Disable_Touch()");
		onTouch = false;	
	}
	
	public virtual bool Get_Touch(){
		return onTouch;
	}
	#endregion
	
	#region [ UTILL ]
	public virtual void Play_Start_Dialog(){
		if(this.gameObject.activeSelf) start_Dialog.SetActive(true);
	}
	public virtual void Play_Wait_Dialog(){
        // Reschedules itself, so the dialog reappears every 15 seconds until
        // CancelInvoke("Play_Wait_Dialog") breaks the chain.
        Invoke("Play_Wait_Dialog", 15.0f);
        Wait_Dialog.SetActive(true);
    }
	public virtual bool onTrigger_Distant(Vector3 me, Vector3 target){
		float distant = 0;
        distant = Vector3.Distance(me, target);

		// Inclusive: positions exactly 0.16 apart count as touching, 0.17 apart do not.
		return distant <= 0.16f ? true : false;
	}
	public virtual void Next_Game(){
       
		CancelInvoke("Play_Wait_Dialog");
		next_GameScene.SetActive(true);
		// Deactivating this object stops its Update loop; the reminder chain is cancelled just
		// before.
		this.gameObject.SetActive(false);
        
    }
	#endregion
	#region Editor edition
	public virtual void Main () {
			
	}
	#endregion
}
