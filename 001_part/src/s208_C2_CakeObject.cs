/*
 * Drives one draggable cake piece, using the same pattern as the shell: home position and scale
 * are saved once, and mouse callbacks set a state that Update carries out next frame. It adds an
 * id, a type string and an isTouch flag that gates the press, drag and release feedback.
 * Success_Action plays its effect and hides the piece, and gotoBackPosition tweens it home without
 * touching its collider.
 */
using UnityEngine;

public class s208_C2_CakeObject : MonoBehaviour {
	/// <summary>
	/// Goes through eSetup and eStart on the first two Updates; Set_eSetup re-enables touch and
	/// re-captures the home.
	/// </summary>
	epS208C2_ObjectSTATE gameSTATE = epS208C2_ObjectSTATE.eSetup;

	public int myID;
	public string myType;
	public GameObject myEffect;
	
	// 원래 포지션 저장용...
	Vector3 myPosition;
	Vector3 myScale;
	
	
	bool onSizeUp;

	public GameObject drag_SE;

	/// <summary>
	/// Set true in eSetup; when false, the press, drag and release states are consumed with no
	/// effect.
	/// </summary>
	bool isTouch;
	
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
		case epS208C2_ObjectSTATE.eStandBy:
			break;
		case epS208C2_ObjectSTATE.eSetup:
			Set_Touch( true );
			gameSTATE=epS208C2_ObjectSTATE.eStart;
			break;
		// 최초셋팅
		case epS208C2_ObjectSTATE.eStart:
			SaveBasePosition();
			SaveBaseScale();
			
			Set_onSizeUp( true );
			
			gameSTATE=epS208C2_ObjectSTATE.eStandBy;
			break;
			
			
		case epS208C2_ObjectSTATE.eMouseDown:
			// Enlarges only when both onSizeUp and touch are on.
			if( Get_onSizeUp() == true && Get_Touch() == true )
				SizeUp();
			
			gameSTATE=epS208C2_ObjectSTATE.eStandBy;
			break;
		case epS208C2_ObjectSTATE.eMouseUp:
			// While touch is off, the release neither restores the scale nor stops the drag sound.
			if( Get_Touch() == true ) {
				SizeDown();
				Drag_Sound( false );
			}
			
			gameSTATE=epS208C2_ObjectSTATE.eStandBy;
			break;
		case epS208C2_ObjectSTATE.eMouseDrag:
			if( Get_onSizeUp() == true && Get_Touch() == true )
				Drag_Sound(true);
			
			gameSTATE=epS208C2_ObjectSTATE.eStandBy;
			break;
		}
	}

	public void Set_Touch ( bool b ) {
		isTouch = b;
	}
	public bool Get_Touch () {
		return isTouch;
	}



	
	public void Set_eSetup () {
		gameSTATE = epS208C2_ObjectSTATE.eSetup;
	}


	public int Get_ID() {
		return myID;
	}

	public void Set_ID(int i) {
		myID = i;
	}


	public string Get_Type() {
		return myType;
	}

	public void Set_Type(string s) {
		myType = s.ToString();
	}





	public void SaveBasePosition () {
		// 원래 포지션 저장하자...
		myPosition = gameObject.transform.position;
		// Home Y is forced to 9.155, so every return lands at one height.
		myPosition.y = 9.155f; // 원래 Y값 조정해주기... 크기가 다 달라서 떨어짐 ㅡㅡ..
		
	}
	public void SaveBaseScale () {
		// 원래 크기 저장하자...
		myScale = gameObject.transform.localScale;
		
	}

	/// <summary>
	/// The collider stays on during the 0.5 second tween, and Arrived_BasePosition does nothing.
	/// </summary>
	public void gotoBackPosition () {
		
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
	}





	public void OnMouseDown () {
		// Unlike the shell, only the pause is checked here.
		if( Time.timeScale == 0 )
			return;

		gameSTATE = epS208C2_ObjectSTATE.eMouseDown;
	}

	public void OnMouseUp () {
		if( Time.timeScale == 0 )
			return;
		
		gameSTATE = epS208C2_ObjectSTATE.eMouseUp;
	}

	public void OnMouseDrag () {
		if( Time.timeScale == 0 )
			return;
		
		gameSTATE = epS208C2_ObjectSTATE.eMouseDrag;
	}





	public void SizeUp () {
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
		iTween.ScaleTo(gameObject,
		               iTween.Hash(	"x", myScale.x*1.2f,
		             			"y", myScale.y*1.2f,
		             			"z", myScale.z*1.2f,
		            			"time", 0.2f,
		             			"delay", 0)
		               );
		
		iTween.ScaleTo(gameObject,
		               iTween.Hash(	"x", myScale.x,
		             			"y", myScale.y,
		             			"z", myScale.z,
		            			"time", 0.2f,
		             			"delay", 0.2f)
		               );
	}



	public void Drag_Sound( bool b ) {
		drag_SE.SetActive( b );
	}




	public void Set_onSizeUp ( bool b ) {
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
		
		// The distance threshold is 0.2, twice the shell's.
		return ( result <= 0.2f ) ? false : true;
	}






	public void Success_Action() {
		Drag_Sound(false);

		// The effect is spawned at the piece's position with the template's rotation and
		// activated, since the template may be inactive.
		GameObject v_g_temp = (GameObject)Instantiate(myEffect, gameObject.transform.position, myEffect.gameObject.transform.rotation);										
		v_g_temp.SetActive(true);

		// Hiding the piece stops its Update and mouse events.
		gameObject.SetActive( false );
	}


}
