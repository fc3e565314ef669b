/*
 * Drives a drag-and-drop cake step through a state enum polled in Update. Setup turns touch off
 * and then shows the camera-move object. After 2 seconds the start dialog appears and the state
 * switches to listening for drags. Dragging runs only while onTouch is true, and setup calls
 * Disable_Touch, so Enable_Touch must be called from outside before any drag works. Dropping
 * Cake_UI high enough shows the cake and hands over to the next game object, while a low drop
 * sends it back. A wait dialog repeats every 15 seconds while the player is idle.
 */
using System;
using UnityEngine;

[Serializable]
public class s208C3_05_cake_Scene_Manager : MonoBehaviour
{
	/// <summary>
	/// Starting in eSetup makes the first Update run the setup branch.
	/// </summary>
	private epS208C3_cakeGame_GameSTATE gameSTATE = epS208C3_cakeGame_GameSTATE.eSetup;

//Object public
public GameObject cake;
public GameObject effect;
public Camera targetCamera;
public GameObject ui_Object;
public GameObject start_Dialog;
public GameObject Wait_Dialog;
public GameObject next_GameScene;
public GameObject moveCameraScene;
public GameObject dont_Destroy_Object;
public AudioClip success_SE;
public AudioClip bad_SE;

//Object Share
private RaycastHit hit;
private GameObject hitGameObject;
private object ray;
private GameObject nowSelectObject;
private bool onMouseDrag;
private Vector3 targetScreenPos;
private Vector3 targetOffset;

//UI
private bool onTouch;

public virtual void Start ()
{
	
}

public virtual void Update () 
{
	GameState();
}

public virtual void GameState() {
	switch(gameSTATE) {
		case epS208C3_cakeGame_GameSTATE.eStandBy:
			break;
		case epS208C3_cakeGame_GameSTATE.eSetup:
			Disable_Touch();
			nowSelectObject=null;
			gameSTATE=epS208C3_cakeGame_GameSTATE.eCameraMove;
			break;
		case epS208C3_cakeGame_GameSTATE.eCameraMove:
			moveCameraScene.SetActive(true);
			// eStandBy does nothing, so the state waits here until Set_eStart runs 2 seconds
			// later.
			Invoke("Set_eStart",2);
			gameSTATE=epS208C3_cakeGame_GameSTATE.eStandBy;
			break;
		case epS208C3_cakeGame_GameSTATE.eStart:
			// Starts the idle timer; Play_Wait_Dialog reschedules itself, so the dialog keeps
			// returning every 15 s until it is cancelled.
			Invoke("Play_Wait_Dialog", 15);
			targetCamera.gameObject.SetActive(true);
			start_Dialog.SetActive(true);
			gameSTATE=epS208C3_cakeGame_GameSTATE.eTouchListner;
			break;
		case epS208C3_cakeGame_GameSTATE.eTouchListner:
			if(Get_Touch())
				Drag_Listener();
			break;
		case epS208C3_cakeGame_GameSTATE.eEnd:
			break;
	}
}

public virtual void Set_eSetup() {
	gameSTATE=epS208C3_cakeGame_GameSTATE.eSetup;
}

public virtual void Set_eTouchListner() {
	gameSTATE=epS208C3_cakeGame_GameSTATE.eTouchListner;
}

public virtual void Set_eStart() {
	gameSTATE=epS208C3_cakeGame_GameSTATE.eStart;
}

public virtual void Set_eStandBy() {
	gameSTATE=epS208C3_cakeGame_GameSTATE.eStandBy;
}

public virtual void Drag_Listener() {
	// A new grab only starts when nothing is held, and any press cancels the idle timer.
	if(Input.GetMouseButtonDown(0) && nowSelectObject==null ) {
		ray=targetCamera.ScreenPointToRay(Input.mousePosition);
		onMouseDrag=true;
		CancelInvoke("Play_Wait_Dialog");

		if(Physics.Raycast ((Ray)ray, out hit, 50)) {
			if(hit.transform.gameObject.name=="Cake_UI") {
				// Taps while time is paused are ignored, although the idle timer has already been
				// cancelled.
				if(Time.timeScale == 0)
					return;
				Debug.Log("Physics.Raycast (ray, hit, 50f)");
				nowSelectObject=hit.transform.gameObject;
				// The object's screen depth is kept so the pointer maps back to the same depth,
				// and the offset keeps the grab point under the pointer instead of snapping the
				// object's centre to it.
				targetScreenPos=targetCamera.WorldToScreenPoint(nowSelectObject.gameObject.transform.position);
				targetOffset = nowSelectObject.gameObject.transform.position-targetCamera.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z) );
			}
		}
	}
	else if( Input.GetMouseButtonUp(0) && nowSelectObject) {
		onMouseDrag=false;
		Invoke("Play_Wait_Dialog", 15);
		// The drop succeeds when y is at least 0.6: at 0.65 the cake shows, and at 0.55 the object
		// is sent back and the bad sound plays.
		if(!(nowSelectObject.gameObject.transform.position.y<0.6f)) {
			nowSelectObject.gameObject.SendMessage("Success_Effect");
			cake.SetActive(true);
			// The cake tweens to y 0.57 over 0.5 s, and Next_Game runs at 0.7 s, after the tween
			// ends.
			iTween.MoveTo(cake.gameObject, iTween.Hash("y", 0.57f, "time", 0.5f, "delay",0f, "easetype", "easeOutSine"));
			nowSelectObject.gameObject.SetActive(false);	
			// Standby stops further drag handling while the hand-over waits.
			Set_eStandBy();
			Invoke("Next_Game", 0.7f);
		}
		else {
			nowSelectObject.SendMessage("gotoBackPosition");
			this.audio.PlayOneShot(bad_SE);
		}

		// Cleared in both branches so the next press can start a new grab.
		nowSelectObject=null;
	}
	
	// While held, the object follows the pointer each frame at the saved depth plus the grab
	// offset.
	if(nowSelectObject && onMouseDrag) {
		var pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
		var position = targetCamera.ScreenToWorldPoint(pos)+targetOffset;
		nowSelectObject.gameObject.transform.position=position;
		var fixedPosition=position.z;
		var selectObjectPosition=nowSelectObject.gameObject.transform.position;
		selectObjectPosition.z=fixedPosition;
		nowSelectObject.gameObject.transform.position=selectObjectPosition;
	}
}

public virtual void Enable_Touch() {
	onTouch=true;
}

public virtual void Disable_Touch() {
	onTouch=false;
}

public virtual bool Get_Touch() {
	return onTouch;
}

public virtual void Play_Start_Dialog() {
	// Shows the start dialog only if this object is active.
	if(this.gameObject.activeSelf==true)
  		start_Dialog.SetActive(true);
}

public virtual void Play_Wait_Dialog() {
	Invoke("Play_Wait_Dialog", 15);
  	Wait_Dialog.SetActive(true);
}

public virtual void Next_Game() {
	// Stops the repeating idle timer and keeps dont_Destroy_Object alive across scene loads. It
	// then shows the next game object and hides the UI and this manager.
	CancelInvoke("Play_Wait_Dialog");
	Dont_Destroy();
	next_GameScene.SetActive(true); 
	ui_Object.SetActive(false);
	this.gameObject.SetActive(false); 
}

public virtual void Dont_Destroy() {
  	DontDestroyOnLoad(dont_Destroy_Object); 
}
}
