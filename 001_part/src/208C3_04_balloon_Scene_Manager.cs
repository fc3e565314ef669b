/*
 * Runs a balloon-placing mini-game as a per-frame state machine: setup, camera move, a 2-second
 * delay, a start dialog, then touch listening. Drag_Listener lets a balloon be dragged. Releasing
 * it at y 0 or above counts one placement, maps its x and y onto a spot in balloon_room, shows the
 * room balloon with the same ID and floats it up; a drop below y 0 sends it back. Each placement
 * schedules isComplateProc half a second later, and after 8 placements the game plays the success
 * sound and moves to the next scene.
 */
using UnityEngine;

public enum epS208C3_balloonGame_GameSTATE { eStandBy, eSetup, eCameraMove, eStart, eTouchListner, eEnd}

[System.Serializable()]
public class s208C3_04_balloon_Scene_Manager : MonoBehaviour {
	epS208C3_balloonGame_GameSTATE gameSTATE = epS208C3_balloonGame_GameSTATE.eSetup;

    public GameObject[] balloon_UI;
    public GameObject[] balloon_room;
	public GameObject effect;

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

	/// <summary>
	/// Number of successful drops needed to finish.
	/// </summary>
	int _TOTALCOMPLATECOUNT = 8;
	/// <summary>
	/// Counts drops, not distinct balloons; reset to zero in eSetup.
	/// </summary>
	int complateCount;
	
	/// <summary>
	/// Z used when a drop maps too far back; it falls by 0.2 after every successful drop (1.95,
	/// 1.75, 1.55, ...) and is not reset in eSetup.
	/// </summary>
	float addZpos = 1.95f;

	public virtual void Start () {
	}
	
	// Update is called once per frame
	#region [  Touch (CORE) Logic  ]
	public virtual void Update (){
		GameState();
	}
	public virtual void GameState(){
		switch(gameSTATE){
		case epS208C3_balloonGame_GameSTATE.eStandBy: break;
		case epS208C3_balloonGame_GameSTATE.eSetup :
			Disable_Touch();
			nowSelectObject = null;
			isComplate = true;
			complateCount = 0;
			gameSTATE = epS208C3_balloonGame_GameSTATE.eCameraMove;
			break;
		case epS208C3_balloonGame_GameSTATE.eCameraMove :
            moveCameraScene.SetActive(true);
            Invoke("Set_eStart", 2.0f);
            gameSTATE = epS208C3_balloonGame_GameSTATE.eStandBy;
			break;
		case epS208C3_balloonGame_GameSTATE.eStart :
            Invoke("Play_Wait_Dialog", 15.0f);
            targetCamera.gameObject.SetActive(true);
            start_Dialog.SetActive(true);
           gameSTATE = epS208C3_balloonGame_GameSTATE.eTouchListner;
			break;
		case epS208C3_balloonGame_GameSTATE.eTouchListner :
            // No per-frame completion check here; isComplateProc runs only when scheduled after a
            // drop.
            if (Get_Touch()) Drag_Listener();
			break;
		case epS208C3_balloonGame_GameSTATE.eEnd : break;
		}
	}
	public virtual void Set_eSetup(){ gameSTATE = epS208C3_balloonGame_GameSTATE.eSetup;}
	public virtual void Set_eStandBy(){ gameSTATE = epS208C3_balloonGame_GameSTATE.eStandBy;}
	public virtual void Set_eStart(){ gameSTATE = epS208C3_balloonGame_GameSTATE.eStart;}
	public virtual void Set_eTouchListner(){ gameSTATE = epS208C3_balloonGame_GameSTATE.eTouchListner;}
	
    public virtual void Drag_Listener()
    {
        if(Input.GetMouseButtonDown(0) && nowSelectObject == null)
        {
			
            ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			
            onMouseDrag = true;
            CancelInvoke("Play_Wait_Dialog");
            if( Physics.Raycast((Ray)ray, out hit, 50))
			if(hit.transform.gameObject.name == "balloon" || hit.transform.gameObject.name == "check_Button")
			{
				if(Time.timeScale == 0) return;
				nowSelectObject = hit.transform.gameObject;
				targetScreenPos = targetCamera.WorldToScreenPoint(nowSelectObject.gameObject.transform.position);
				targetOffset = nowSelectObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
                
			}
        }
        else if(Input.GetMouseButtonUp(0) && nowSelectObject)
        {
			string place = null;
			
			onMouseDrag = false;
			
			Invoke("Play_Wait_Dialog", 15.0f);
			
			//풍선이 놓인 위치가 allowPosition 이면...
			if(nowSelectObject.gameObject.transform.position.y < 0)
			{
				// A miss leaves complateCount unchanged.
				nowSelectObject.gameObject.SendMessage("gotoBackPosition");
				this.audio.PlayOneShot(bad_SE);
			}
			else
			{
				// Counted before the mapping, so a repeated ID still adds one.
				complateCount ++;
				int id = nowSelectObject.gameObject.GetComponent<s208C3_Object>().Get_ID();
				
				//풍선이 놓인 X,Z 위치 Map 계산
				float targetXpos = nowSelectObject.gameObject.transform.position.x;
				float targetZpos = nowSelectObject.gameObject.transform.position.y;

				// Maps x to room x: x 1.17 gives -0.6 and x 2.45 gives 4.15, which the clamps
				// below turn into -0.5 and 3.8.
				targetXpos = (targetXpos - 1.17f) / (1.28f);
				targetXpos = (4.75f * targetXpos) -0.6f;
				
				
				// Maps the balloon's y to room z with inverted sign: y 0.8 gives 2 and y 2.0 gives
				// -4.
				targetZpos = ( targetZpos - 0.8f) / (1.2f);
                targetZpos = ((6 * targetZpos) - 2) * -1;
				
				if (targetXpos < -0.5f) targetXpos = -0.5f;
				if (targetXpos > 3.8f) targetXpos = 3.8f;
				// Only the upper z bound is clamped, and the replacement is the current addZpos,
				// not a fixed 1.95.
				if (targetZpos > 1.95f) targetZpos = addZpos;
				addZpos-= 0.2f;

				nowSelectObject.gameObject.SendMessage("Success_Effect");
				// balloon_room is indexed by the dragged balloon's ID, so each ID must be a valid
				// index there.
				balloon_room[id].SetActive(true);
				
				// Writes x and z separately and keeps the room balloon's own y, which the tween
				// then moves to 1.55 over 0.5 seconds.
				Vector3 targetPos = balloon_room[id].gameObject.transform.position;
				targetPos.x = targetXpos;
				balloon_room[id].gameObject.transform.position = targetPos;
				targetPos = balloon_room[id].gameObject.transform.position;
				
				targetPos.z = targetZpos;
				balloon_room[id].gameObject.transform.position = targetPos;
				
				iTween.MoveTo(balloon_room[id].gameObject, iTween.Hash( "y", 1.55f, "time", 0.5f, "delay", 0, "easetype","easeOutSine"));
				// Hiding the UI balloon keeps it from being dragged again.
				nowSelectObject.gameObject.SetActive(false);
				// Runs after the same 0.5 seconds the rise takes.
				Invoke("isComplateProc", 0.5f);
			}
            nowSelectObject = null;
        }
        // This branch has no name check, so the check button follows the cursor as well.
        if (nowSelectObject != null && onMouseDrag)
        {
			Vector3 screenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			Vector3 dragPos = targetCamera.ScreenToWorldPoint(screenPos) + targetOffset;
			nowSelectObject.gameObject.transform.position = dragPos;
			
			dragPos.z = targetScreenPos.z;
			nowSelectObject.gameObject.transform.position = dragPos;

        }
    }
	public virtual void Enable_Touch(){onTouch = true;}
	public virtual void Disable_Touch(){
		Debug.Log("Disable_Touch()");
		onTouch = false;	
	}
	public virtual bool Get_Touch(){return onTouch;}
	public virtual bool onTrigger_Distant(Vector3 me, Vector3 target){
		float distant = 0;
        distant = Vector3.Distance(me, target);
		return distant <= 0.2f ? true : false;
	}
	public virtual void isComplateProc(){
		// The eighth drop makes complateCount 8, so this check leaves the touch state, plays
		// success and calls Next_Game 0.7 seconds later.
		if (complateCount >= _TOTALCOMPLATECOUNT) {
			isComplate = true;
			Set_eStandBy();
			this.audio.PlayOneShot(success_SE);
			pressMe.SetActive(false);
			Invoke("Next_Game", 0.7f);
		} 
		else {
			isComplate = false;
			if(isComplate && !pressMe.active) pressMe.SetActive(true);
		}
	}
	#endregion
	
	#region [ UTILL ]
	public virtual void Play_Start_Dialog(){
		if(this.gameObject.activeSelf) start_Dialog.SetActive(true);
	}
	public virtual void Play_Wait_Dialog(){
        // Reschedules itself every 15 seconds until CancelInvoke stops it.
        Invoke("Play_Wait_Dialog", 15.0f);
        Wait_Dialog.SetActive(true);
    }
	public virtual void Next_Game(){
		CancelInvoke("Play_Wait_Dialog");
		next_GameScene.SetActive(true);
		this.gameObject.SetActive(false);
    }
	#endregion
	#region Editor edition
	public virtual void Main () {		
	}
	#endregion
}
