/*
 * Runs a flower-arranging drag-and-drop mini-game as a per-frame state machine: setup, camera
 * move, a 2-second delay, a start dialog, then touch listening. Drag_Listener picks only the three
 * flower objects or the check button, lets a flower follow the cursor, and on release compares it
 * with the vase positions. A flower dropped within 0.2 units of a vase shows the matching flower
 * on that side and hides the others; any other drop sends it back. isComplateProc enables the
 * check button once at least two flowers are shown, and pressing it leads to Next_Game after 0.7
 * seconds.
 */
using UnityEngine;

public enum epS208C3_flowerGame_GameSTATE { eStandBy, eSetup, eCameraMove, eStart, eTouchListner, eEnd}

[System.Serializable()]
public class s208C3_03_flower_Scene_Manager : MonoBehaviour {
	/// <summary>
	/// Begins at eSetup so the first Update resets the round.
	/// </summary>
	epS208C3_flowerGame_GameSTATE gameSTATE = epS208C3_flowerGame_GameSTATE.eSetup;
    
    public GameObject[] flower_Left;
    public GameObject[] flower_Right;
	public GameObject[] vase_Pos;
	public GameObject effect;
	public GameObject check_button;

    public Camera targetCamera;
    public GameObject ui_Object;
    public GameObject start_Dialog;
    public GameObject moveCameraScene;
    public GameObject Wait_Dialog;
    public GameObject next_GameScene;
    public GameObject pressMe;
	public AudioClip success_SE;
	public AudioClip bad_SE;
    
	RaycastHit hit;
	GameObject hitGameObject;
	object ray; 
	GameObject nowSelectObject;
	bool onMouseDrag;
	Vector3 targetScreenPos = new Vector3();
	Vector3 targetOffset = new Vector3();
	bool onTouch;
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
		case epS208C3_flowerGame_GameSTATE.eStandBy:
			break;
		case epS208C3_flowerGame_GameSTATE.eSetup :
			Disable_Touch();
			nowSelectObject = null;
			isComplate = true;
			gameSTATE = epS208C3_flowerGame_GameSTATE.eCameraMove;
			break;
		case epS208C3_flowerGame_GameSTATE.eCameraMove :
            moveCameraScene.SetActive(true);
            // Waits in eStandBy until Set_eStart runs 2 seconds later.
            Invoke("Set_eStart", 2.0f);
            gameSTATE = epS208C3_flowerGame_GameSTATE.eStandBy;
			break;
		case epS208C3_flowerGame_GameSTATE.eStart :
            Invoke("Play_Wait_Dialog", 15.0f);
            // Activates the camera used for raycasts and drag math before touch handling starts.
            targetCamera.gameObject.SetActive(true);
            start_Dialog.SetActive(true);
            gameSTATE = epS208C3_flowerGame_GameSTATE.eTouchListner;
			break;
		case epS208C3_flowerGame_GameSTATE.eTouchListner :
            // Drag_Listener runs only after Enable_Touch sets onTouch; eSetup clears it.
            if (Get_Touch()) Drag_Listener();
            isComplateProc();
			break;
		case epS208C3_flowerGame_GameSTATE.eEnd :
			break;
		}
	}
	
	public virtual void Set_eSetup(){ gameSTATE = epS208C3_flowerGame_GameSTATE.eSetup;}
	public virtual void Set_eStandBy(){ gameSTATE = epS208C3_flowerGame_GameSTATE.eStandBy;}
	public virtual void Set_eStart(){ gameSTATE = epS208C3_flowerGame_GameSTATE.eStart;}
	public virtual void Set_eTouchListner(){ gameSTATE = epS208C3_flowerGame_GameSTATE.eTouchListner;}
	
	
    public virtual void Drag_Listener()
    {
		
        if(Input.GetMouseButtonDown(0) && nowSelectObject == null)
        {
            ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			
            onMouseDrag = true;
            CancelInvoke("Play_Wait_Dialog");
            if( Physics.Raycast((Ray)ray, out hit, 50))
			if(hit.transform.gameObject.name == "flower_01" || hit.transform.gameObject.name == "flower_02" || hit.transform.gameObject.name == "flower_03" || hit.transform.gameObject.name == "check_Button")
			{
				if(hit.transform.gameObject.name == "check_Button" && isComplate)
				{
					// Leaving the touch state first blocks further input during the 0.7-second
					// wait.
					Set_eStandBy();
					this.audio.PlayOneShot(success_SE);
					pressMe.SetActive(false);
					Invoke("Next_Game", 0.7f);
					return;
				}
				if(Time.timeScale == 0) return;
				
				
				nowSelectObject = hit.transform.gameObject;
				targetScreenPos = targetCamera.WorldToScreenPoint(nowSelectObject.gameObject.transform.position);
				// The offset keeps the grip point under the cursor; targetScreenPos.z fixes the
				// screen depth the drag follows.
				targetOffset = nowSelectObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
                
			}
        }
        else if(Input.GetMouseButtonUp(0) && nowSelectObject)
        {
			bool complateCheck = false;
			string place = null;
            onMouseDrag = false;
			
			Invoke("Play_Wait_Dialog", 15.0f);
			
			// If several vases are in range, the last one in array order decides place.
			foreach(GameObject pos in vase_Pos)
			if(onTrigger_Distant(nowSelectObject.gameObject.transform.position, pos.gameObject.transform.position))
			{
				complateCheck = true;
				place = pos.name;
			}
			
            if (complateCheck)
			{
				nowSelectObject.gameObject.SendMessage("Success_Effect");
				nowSelectObject.gameObject.SendMessage("Set_BasePosition");
				// A vase named neither vase_Left nor vase_Right gets the effects but shows no
				// flower.
				switch (place){
				case "vase_Left":
					// Hides all left flowers before showing the one at the dropped flower's ID, so
					// at most one left flower stays shown; the ID must be a valid index into
					// flower_Left.
					foreach(GameObject targetFlower in flower_Left) targetFlower.SetActive(false);
					flower_Left[nowSelectObject.gameObject.GetComponent<s208C3_Object>().Get_ID()].SetActive(true);
					break;
				case "vase_Right":
					foreach(GameObject targetFlower in flower_Right) targetFlower.SetActive(false);
					flower_Right[nowSelectObject.gameObject.GetComponent<s208C3_Object>().Get_ID()].SetActive(true);
					break;
				}
			}
			else if(nowSelectObject.name != "check_Button")
			{
				// Missed drops return the flower and play the failure sound.
				nowSelectObject.SendMessage("gotoBackPosition");	
				this.audio.PlayOneShot(bad_SE);
			}
            nowSelectObject = null;
        }

        if (nowSelectObject != null && onMouseDrag)
        {
			if(nowSelectObject.name != "check_Button"){
				Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
				Vector3 worldPos = targetCamera.ScreenToWorldPoint(screenPos) + targetOffset;
				nowSelectObject.gameObject.transform.position = worldPos;
				
				// Replaces world z with the screen depth recorded at grab time.
				worldPos.z = targetScreenPos.z;
				nowSelectObject.gameObject.transform.position = worldPos;
			}
            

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
	public virtual bool onTrigger_Distant(Vector3 me, Vector3 target){
		float distant = 0;
        distant = Vector3.Distance(me, target);
		// Inclusive range: positions exactly 0.2 apart count as a hit.
		return distant <= 0.2f ? true : false;
	}
	public virtual void isComplateProc(){
		int myCount = 0;
		// Counts shown flowers on both sides each frame; one left plus one right gives 2, which
		// completes the puzzle.
		foreach(GameObject targetFlower in flower_Left) if(targetFlower.gameObject.active) myCount++;
		foreach(GameObject targetFlower in flower_Right) if(targetFlower.gameObject.active) myCount++;
		
		if(myCount >= 2) {
			isComplate = true;
			if(isComplate) check_button.SetActive(true);
			CancelInvoke("Play_Wait_Dialog");
		}
		else isComplate = false;
		
		if(isComplate && !pressMe.active){
			pressMe.SetActive(true);
		}

	}
	#endregion
	
	#region [ UTILL ]
	public virtual void Play_Start_Dialog(){
		if(this.gameObject.activeSelf) start_Dialog.SetActive(true);
	}
	public virtual void Play_Wait_Dialog(){
        // Reschedules itself every 15 seconds until cancelled.
        Invoke("Play_Wait_Dialog", 15.0f);
        Wait_Dialog.SetActive(true);
    }
	public virtual void Next_Game(){
        CancelInvoke("Play_Wait_Dialog");
        next_GameScene.SetActive(true);
        // Also hides ui_Object before deactivating this object.
        ui_Object.SetActive(false);
        this.gameObject.SetActive(false);
        
    }
	#endregion
	#region Editor edition
	public virtual void Main () {
			
	}
	#endregion
}
