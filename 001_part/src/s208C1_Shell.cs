/*
 * Drives one draggable shell: it saves its home position and scale once, turns Unity mouse events
 * on its collider into scale and sound feedback, and can tween back home. The mouse callbacks only
 * record a state, and Update's state machine acts on it the next frame before returning to
 * eStandBy. The colour string is read and overwritten by the manager, with "complate" marking a
 * placed shell.
 */
using UnityEngine;

public class s208C1_Shell : MonoBehaviour {
	/// <summary>
	/// Goes from eSetup to eStart and then eStandBy over the first two Updates; Set_eSetup repeats
	/// this and re-captures the home from the current transform.
	/// </summary>
	epS208C1_ObjectSTATE gameSTATE = epS208C1_ObjectSTATE.eSetup;

	/// <summary>
	/// Compared with the outline's colour; the manager switches on "red" and "blue".
	/// </summary>
	public string myColor;

	// 원래 포지션 저장용...
	Vector3 myPosition;
	Vector3 myScale;


	bool onSizeUp;

	public GameObject drag_SE;

	public GameObject touch_SE;

	//================================================

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
		GameState();	
	}
	
	
	//=============================================
	
	public void GameState () {
		switch(gameSTATE){
		case epS208C1_ObjectSTATE.eStandBy:
			break;
		case epS208C1_ObjectSTATE.eSetup:
			gameSTATE=epS208C1_ObjectSTATE.eStart;
			break;
		// 최초셋팅
		case epS208C1_ObjectSTATE.eStart:
			SaveBasePosition();
			SaveBaseScale();
			
			Set_onSizeUp(true);
			
			gameSTATE=epS208C1_ObjectSTATE.eStandBy;
			break;
			
			
		case epS208C1_ObjectSTATE.eMouseDown:
			
			if( Get_onSizeUp() == true )
				SizeUp();
			
			// The touch sound object is switched on here but not switched off by this class.
			touch_SE.SetActive( true );
			
			gameSTATE=epS208C1_ObjectSTATE.eStandBy;
			break;
		case epS208C1_ObjectSTATE.eMouseUp:

			SizeDown();
			Drag_Sound( false );
			
			gameSTATE=epS208C1_ObjectSTATE.eStandBy;
			break;
		case epS208C1_ObjectSTATE.eMouseDrag:
			
			// onSizeUp gates the drag sound as well as the enlargement.
			if( Get_onSizeUp() == true )
				Drag_Sound( true );
			
			gameSTATE=epS208C1_ObjectSTATE.eStandBy;
			break;
		}
	}

	
	public void Set_eSetup () {
		gameSTATE = epS208C1_ObjectSTATE.eSetup;
	}


	public string Get_Color() {
		return myColor.ToString();
	}

	public void Set_Color(string s) {
		myColor = s.ToString();
	}


	public void SaveBasePosition () {
		// 원래 포지션 저장하자...
		myPosition = gameObject.transform.position;
		// Home Y is forced to -0.83, so every return lands at the same height wherever the shell
		// started.
		myPosition.y = -0.83f; // 원래 Y값 조정해주기... 크기가 다 달라서 떨어짐 ㅡㅡ..
		
	}
	public void SaveBaseScale () {
		// 원래 크기 저장하자...
		myScale = gameObject.transform.localScale;
		
	}

	public void gotoBackPosition () {
		// The collider is off for the 0.5 second return, so the shell cannot be grabbed in flight;
		// Arrived_BasePosition restores it.
		renderer.collider.enabled=false;
		// 원래 포지션으로 돌아가자...
		iTween.MoveTo(gameObject,
		              iTween.Hash(	"position", myPosition,
		            			"time", 0.5f,
		            			"delay", 0,
		            			"oncomplete", "Arrived_BasePosition",
		            			"oncompletetarget", gameObject)
		              );
	}

	public void Arrived_BasePosition () {
		renderer.collider.enabled=true;
	}





	public void OnMouseDown () {
		// Returns only when the game is paused and the shell is placed at the same time.
		if( Time.timeScale == 0 && myColor == "complate" )
			return;

		gameSTATE = epS208C1_ObjectSTATE.eMouseDown;
	}

	public void OnMouseUp () {
		if( Time.timeScale == 0 && myColor == "complate" )
			return;
		
		gameSTATE = epS208C1_ObjectSTATE.eMouseUp;
	}

	public void OnMouseDrag () {
		if( Time.timeScale == 0 && myColor == "complate" )
			return;
		
		gameSTATE = epS208C1_ObjectSTATE.eMouseDrag;
	}





	public void SizeUp () {
		// Time 0 makes the scale jump at once to 1.2 times the saved scale, for example 0.1 to
		// 0.12.
		iTween.ScaleTo(gameObject,
		               iTween.Hash(	"x", myScale.x*1.2f,
		            			"y", myScale.y*1.2f,
		            			"z", myScale.z*1.2f,
		            			"time", 0,
		            			"delay", 0)
		               );
	}

	public void SizeDown () {
		gameObject.transform.localScale = myScale;
	}
	
	public void SizeUpAndDown () {
		if( myColor != "complate" ) {
			iTween.ScaleTo(gameObject,
			               iTween.Hash(	"x", myScale.x*1.2f,
			             			"y", myScale.y*1.2f,
			             			"z", myScale.z*1.2f,
			            			"time", 0.2f,
			             			"delay", 0)
			               );
			
			// Delayed by 0.2 seconds, this starts as the growth ends, giving a 0.4 second pulse
			// that ends at the saved scale.
			iTween.ScaleTo(gameObject,
			               iTween.Hash(	"x", myScale.x,
			             			"y", myScale.y,
			             			"z", myScale.z,
			            			"time", 0.2f,
			             			"delay", 0.2f)
			               );
		}
	}



	public void Drag_Sound( bool b ) {
		drag_SE.SetActive( b );
	}




	public void Set_onSizeUp ( bool b ) {
		Debug.Log( "Set_onSizeUp = " + b );
		
		onSizeUp = b;
	}
	
	public bool Get_onSizeUp () {
		return onSizeUp;
	}

	public void Disable_onSizeUp () {
		onSizeUp = false;
	}
	
	
	public bool BasePosition_IsDistant() {
		float result = 0.0f;
		// 포지션과의 거리를 측정
		result = Vector3.Distance(myPosition, gameObject.transform.position);
		
		// True once the shell is more than 0.1 units from its saved home.
		return ( result <= 0.1f ) ? false : true;
	}



}
