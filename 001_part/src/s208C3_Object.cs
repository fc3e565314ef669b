/*
 * Gives a draggable item touch feedback through a state enum polled in Update. Unity's mouse
 * callbacks only set the state, and the next Update applies it and returns to eStandBy. After
 * setup the item saves its start position and scale. Pressing enlarges it, dragging turns on a
 * drag-sound object, and releasing restores the saved scale and stops the sound. Other objects
 * call gotoBackPosition to tween it home and Success_Effect to spawn its effect.
 */
using System;
using UnityEngine;

[Serializable]
public class s208C3_Object : MonoBehaviour
{
	private epS208C3_TableSTATE gameSTATE;
	public int myID;
	public String myType;
	public GameObject myEffect;
	/// <summary>
	/// The constructor sets eSetup, so the first Update turns touch on and the second one saves the
	/// base pose.
	/// </summary>
	public s208C3_Object() => gameSTATE = epS208C3_TableSTATE.eSetup;

	private string myPlace;
	private Vector3 myPosition;
	private Vector3 myScale;
	private bool onSizeUp;
	private bool isTouch;

	public GameObject drag_SE;

	public virtual void Start()
	{
		 
	}

	public virtual void Update()
	{
		GameState();
	}

	public virtual void GameState() {
		switch(gameSTATE) {
			case epS208C3_TableSTATE.eStandBy:
				break;
			case epS208C3_TableSTATE.eSetup:
				Set_Touch(true);
				gameSTATE=epS208C3_TableSTATE.eStart;
				break;
			case epS208C3_TableSTATE.eStart:
				// The saved position and scale are the targets for gotoBackPosition,
				// Set_BasePosition, SizeDown and SizeUpAndDown, so they hold the pose from the
				// second Update.
				SaveBasePosition();
				SaveBaseScale();
				Set_onSizeUp(true);
				myPlace="ui";
				gameSTATE=epS208C3_TableSTATE.eStandBy;
				break;
			case epS208C3_TableSTATE.eMouseDown:
				if(Get_onSizeUp() && Get_Touch())
					SizeUp();
				gameSTATE=epS208C3_TableSTATE.eStandBy;
				break;
			case epS208C3_TableSTATE.eMouseUp:
				if(Get_Touch())
				{
					SizeDown();
					Drag_Sound(false);
				}
				gameSTATE=epS208C3_TableSTATE.eStandBy;
				break;
			case epS208C3_TableSTATE.eMouseDrag:
				if(Get_onSizeUp() && Get_Touch())
					Drag_Sound(true);
				gameSTATE=epS208C3_TableSTATE.eStandBy;
				break;
		}
	}
	
	public virtual void Set_Touch(bool b) {
		isTouch=b;
	}
	
	public virtual bool Get_Touch() {
		return isTouch;
	}
	
	public virtual void Set_eSetup() {
		gameSTATE=epS208C3_TableSTATE.eSetup;
	}
	
	public virtual int Get_ID() {
		return myID;
	}
	
	public virtual void Set_ID(int i) {
		myID=i;
	}
	
	public virtual String Get_myPlace() {
		return myPlace;
	}
	
	public virtual void Set_myPlace(String s) {
		myPlace=s.ToString();
	}
	
	public virtual String Get_Type() {
		return myType;
	}
	
	public virtual void Set_Type(String s) {
		myType=s.ToString();
	}
	
	public virtual void SaveBasePosition() {
		myPosition=this.gameObject.transform.position;
	}
	
	public virtual void SaveBaseScale( ) {
		myScale=this.gameObject.transform.localScale;
	}

	public virtual void Set_myPosition(Vector3 pos) {
		myPosition=pos;
	}
	
	public virtual Vector3 Get_myPosition() {
		return myPosition;
	}
	
	public virtual void gotoBackPosition() {
		// Tweens back to the saved position over 0.5 s and calls the empty Arrived_BasePosition on
		// arrival.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", myPosition, "time", 0.5f, "delay",0, "oncomplete", "Arrived_BasePosition", "oncompletetarget", this.gameObject));
	}

	public virtual void Set_BasePosition() {
		this.gameObject.transform.position=myPosition;
	}
	
	public virtual void Arrived_BasePosition() {
	}

	public virtual void OnMouseDown() {
		// While time is paused, the mouse callbacks change nothing.
		if(Time.timeScale == 0)
			return;
		gameSTATE=epS208C3_TableSTATE.eMouseDown;
	}

	public virtual void OnMouseUp() {
		if(Time.timeScale == 0)
			return;
		gameSTATE=epS208C3_TableSTATE.eMouseUp;
	}
	
	/// <summary>
	/// Unity calls this every frame while the button is held, so the state returns to eMouseDrag
	/// each frame.
	/// </summary>
	public virtual void OnMouseDrag() {	
		if(Time.timeScale == 0)
			return;
		gameSTATE=epS208C3_TableSTATE.eMouseDrag;
	}

	/// <summary>
	/// Scales from the current scale, not the saved one: 1 becomes 1.2, and a second press before a
	/// release would give 1.44; SizeDown resets to the saved scale.
	/// </summary>
	public virtual void SizeUp() {
		var scale=this.gameObject.transform.localScale;
		scale.x*=1.2f;
		scale.y*=1.2f;
		scale.z*=1.2f;
		this.gameObject.transform.localScale=scale;
	}

	public virtual void SizeDown() {
		this.gameObject.transform.localScale=myScale;
	}

	public virtual void SizeUpAndDown() {
		// Grows to 1.2 times the saved scale over 0.2 s, then the second tween, delayed 0.2 s,
		// shrinks it back, so the pulse lasts about 0.4 s.
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", myScale.x * 1.2f, "y", myScale.y * 1.2f, "z", myScale.z * 1.2f, "time", 0.2f, "delay", 0 ));
		iTween.ScaleTo(this.gameObject,iTween.Hash("x", myScale.x, "y", myScale.y, "z", myScale.z, "time", 0.2f, "delay", 0.2f ));
	}

	public virtual void Drag_Sound(bool b) {
		drag_SE.SetActive(b);
	}
	
	public virtual void Set_onSizeUp(bool b) {
		onSizeUp=b;
	}
	
	public virtual bool Get_onSizeUp() {
		return onSizeUp;
	}
	
	public virtual void Disable_onSizeUp() {
		onSizeUp=false;
	}
	
	public virtual bool BasePosition_IsDistant() {
		float distant;
		distant=Vector3.Distance(myPosition,  this.gameObject.transform.position);
		// True only when the item is more than 0.2 from the saved position: 0.3 away gives true,
		// and 0.2 gives false.
		return (distant <= 0.2f) ? false : true;
	}
	
	public virtual void Success_Effect() {
		Drag_Sound(false);
		// The copy is placed at this object's position with the effect's own rotation and then
		// activated, so myEffect itself can stay inactive.
		var effect=(GameObject)UnityEngine.Object.Instantiate(myEffect,this.gameObject.transform.position,myEffect.gameObject.transform.rotation);
		effect.SetActive(true);
	}
}
