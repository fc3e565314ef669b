/*
 * Drives a draggable key with a small state machine: Unity mouse callbacks only set a state, and
 * the next Update acts on it and returns to standby. Setup and start run over two frames, clearing
 * the success flag and saving the starting world position and local scale. On release the key
 * shrinks back, stops its drag sound, and records whether it was dropped far enough to the right
 * to count as success.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class e201w4_match_Key : MonoBehaviour
{
	private ep201W4_Match_ObjectSTATE gameSTATE = ep201W4_Match_ObjectSTATE.eSetup ;
	public string myAlphabet ;
	private Vector3 myPosition ;
	private Vector3 myScale ;
	/// <summary>
	/// Result of the last release, read through Get_success_On_Trigger.
	/// </summary>
	private bool success_On_Trigger ;
	
	/// <summary>
	/// While false, pressing and dragging neither enlarge the key nor play the drag sound. Set true
	/// at start and cleared by Disable_onSizeUp.
	/// </summary>
	private bool onSizeUp ;
	
	public GameObject drag_SE ;
	public GameObject touch_SE ;
	
	// Use this for initialization
	public virtual void Start (){
	}
	
	// Update is called once per frame
	public virtual void Update (){
		GameState() ;
	}
	
	public virtual void GameState (){
		if( gameSTATE == ep201W4_Match_ObjectSTATE.eStandBy ){
		}else if( gameSTATE == ep201W4_Match_ObjectSTATE.eSetup ){
			success_On_Trigger = false ;
			gameSTATE = ep201W4_Match_ObjectSTATE.eStart ;
		}else if( gameSTATE == ep201W4_Match_ObjectSTATE.eStart ){
			// Saved one frame after eSetup; gotoBackPosition and SizeDown later restore these
			// values.
			SaveBasePosition();
			SaveBaseScale() ;
			Set_onSizeUp(true) ;
			gameSTATE = ep201W4_Match_ObjectSTATE.eStandBy ;
		}else if( gameSTATE == ep201W4_Match_ObjectSTATE.eMouseDown ){
			if( Get_onSizeUp() ) SizeUp();
			touch_SE.SetActive(true) ;
			gameSTATE = ep201W4_Match_ObjectSTATE.eStandBy ;
		}else if( gameSTATE == ep201W4_Match_ObjectSTATE.eMouseUp ){
			SizeDown() ;
			Drag_Sound(false) ;
			isSuccess() ;
			gameSTATE = ep201W4_Match_ObjectSTATE.eStandBy ;
		}else if( gameSTATE == ep201W4_Match_ObjectSTATE.eMouseDrag ){
			if( Get_onSizeUp() ) Drag_Sound(true) ;
			gameSTATE = ep201W4_Match_ObjectSTATE.eStandBy ;
		}
	}

	public virtual void isSuccess (){
		// Success means a local x of at least 6.0: 5.9 gives false and 6.0 gives true.
		if( gameObject.transform.localPosition.x < 6.0f ) success_On_Trigger = false ;
		else success_On_Trigger = true ;
	}
	
	/// <summary>
	/// Re-running setup clears success and re-saves position and scale from wherever the key is
	/// now.
	/// </summary>
	public virtual void Set_eSetup (){
		gameSTATE = ep201W4_Match_ObjectSTATE.eSetup ;
	}

	public virtual string Get_Alphabet (){
		return myAlphabet.ToString();
	}
	
	public virtual void SaveBasePosition (){
		myPosition = gameObject.transform.position ;
		Debug.Log( gameObject.transform.position ) ;
		Debug.Log( gameObject.transform.localPosition ) ;
	}
	
	public virtual void SaveBaseScale (){
		myScale = gameObject.transform.localScale ;
	}
	
	public virtual void gotoBackPosition (){
		// Tweens the world position back to the saved one over half a second.
		iTween.MoveTo(gameObject, myPosition, 0.5f);
	}

	public virtual bool Get_success_On_Trigger (){
		return success_On_Trigger;
	}
	
	public virtual void OnMouseDown (){
		// Ignored while timeScale is 0, so no state change is queued.
		if (Time.timeScale == 0) return ;  //overray crash prevention
		
		gameSTATE = ep201W4_Match_ObjectSTATE.eMouseDown ;
	}
	
	public virtual void OnMouseUp (){
		if (Time.timeScale == 0) return ;  //overray crash prevention
		
		gameSTATE = ep201W4_Match_ObjectSTATE.eMouseUp ;
	}
	
	public virtual void OnMouseDrag (){
		if (Time.timeScale == 0) return ;  //overray crash prevention
		
		gameSTATE = ep201W4_Match_ObjectSTATE.eMouseDrag ;
		
	}
	
	public virtual void SizeUp (){
		// With time 0, the scale jumps at once to 1.2 times the saved scale; for example, 1
		// becomes 1.2.
		iTween.ScaleTo(gameObject, iTween.Hash("x",myScale.x * 1.2f,"y",myScale.y * 1.2f,"z",myScale.z * 1.2f,"time",0,"delay",0));
	}
	
	public virtual void SizeDown (){
		gameObject.transform.localScale = myScale ;
	}
	
	public virtual void SizeUpAndDown (){
		iTween.ScaleTo(gameObject, iTween.Hash("x",myScale.x * 1.2f,"y",myScale.y * 1.2f,"z",myScale.z * 1.2f,"time",0.2f,"delay",0));
		// Delayed 0.2 s so it starts when the enlargement ends, returning to the saved scale.
		iTween.ScaleTo(gameObject, iTween.Hash("x",myScale.x,"y",myScale.y,"z",myScale.z,"time",0.2f,"delay",0.2f));
	}

	public virtual void Drag_Sound ( bool b  ){
		drag_SE.SetActive(b) ;
	}

	public virtual void Set_onSizeUp ( bool b  ){
		Debug.Log("Set_onSizeUp = " + b ) ;
		onSizeUp = b ;
	}
	public virtual bool Get_onSizeUp (){
		return onSizeUp;
	}
	public virtual void Disable_onSizeUp (){
		onSizeUp = false ;
	}

	public virtual bool BasePosition_IsDistant (){
		float tempDistant = 0.0f ;
		tempDistant = Vector3.Distance( myPosition, gameObject.transform.position ) ;
		// Compares world positions; anything more than 0.1 units from the saved position counts as
		// moved.
		return tempDistant > 0.1f ;
	}
	
}
