/*
 * Moves the snowmobile among three lanes at x -1.3, 0 and 1.3 when the left or right button is
 * tapped, reading hits from the touchManager on this object. Touch is off for each lane tween and
 * back on when it ends. After a hit, RotateMobile spins the vehicle with its colliders off, shakes
 * the camera and restarts play when the spin ends. DoNotMove and Move block and allow taps.
 */
using UnityEngine;
using UnityScript.Lang;

public class snowMobile: MonoBehaviour {

	public GameObject 	gm;
	private Array 		snowMobilePosition = new Array();	
	/// <summary>
	/// Index into the three lane positions: 0 is left, 1 is middle, 2 is right.
	/// </summary>
	private int			moveIter = 1;					// 가운데 위치하는 반복자(초기값)

	private float		lobTime = 0.2f;								// 스노우 모빌 이동 시간
	
	// 스노우 모빌 버튼
	public GameObject[] button;
	
	// 스노우모빌의 콜라이더들
	public GameObject[] sideCollider;
	public GameObject 	snowmobileCollider;
	
	// 게임 승, 패시 스노우 모빌 회전
	public GameObject 	mainCamera;	
	
	private float 		speed = 10.0f;
	private bool		bDoNotMove;
	
	// Use this for initialization
	public void Start () {
		snowMobilePosition.Push( new Vector3(-1.3f,0.14f,-237.4f) );
		snowMobilePosition.Push( new Vector3(0,0.14f,-237.4f ) );			
		snowMobilePosition.Push( new Vector3(1.3f,0.14f,-237.4f) );
	}
	
	// Update is called once per frame
	public void Update () {
		checkTouch();
	}	
	
	public void gyroscopeMove() {
		Vector3 moveDirection = Vector3.zero;
		moveDirection.x = Input.acceleration.x;							
	
		// Only x is set, so this limits a tilt past 1 to a unit step.
		if( moveDirection.sqrMagnitude > 1 )
			moveDirection.Normalize();	// 대각선으로 이동하면 재작한 이동상태를 초기화(한쪽 방향으로만 가게)
			
		moveDirection *= Time.deltaTime;
	
		transform.Translate( moveDirection * speed );

		
		// Keeps tilt movement between the outer lanes, x from -1.3 to 1.3.
		if( transform.position.x <= -1.3f ) {
			Vector3 minPosition = transform.position;
			minPosition.x = -1.3f;
			transform.position = minPosition;
		}
		if( transform.position.x >= 1.3f ) {
			Vector3 maxPosition = transform.position;
			maxPosition.x = 1.3f;
			transform.position = maxPosition;
		}
	}
	
	public void checkTouch() {
		GameObject targetTouch = ( (touchManager)gameObject.GetComponent(typeof(touchManager)) ).CheckInputTouch();
		      
          // Taps are ignored while bDoNotMove is set or when nothing was hit.
          if (!bDoNotMove && targetTouch != null) {
	          switch( targetTouch.name ) {
		          case "turnLeft":	// 왼쪽으로 회전할 때	                   
			          	TurnLeft();
			          	button[0].SendMessage( "Alpha100" );
			          	break;
		          case "turnRight":	// 오른쪽으로 회전할 때													
							TurnRight();
			          		button[1].SendMessage( "Alpha100" );
		          			break;		          			
	          		}
	          	}
	}
	
	public void DoNotMove() {
		bDoNotMove = true;
	}
	
	public void Move() {
		bDoNotMove = false;
	}
	
	public void TurnLeft() {
		// From index 1 this moves to 0; at 0 nothing happens, so the vehicle never goes past the
		// left lane.
		if( moveIter >= 1 ) {
			moveIter--;
			object takePos = snowMobilePosition[moveIter];
			// Taps stay blocked until EnableTouch runs when the tween completes.
			SendMessage( "SetTouch", false );
			iTween.MoveTo( gameObject, iTween.Hash(
				"position",takePos,
				"time",lobTime, "easeType",iTween.EaseType.easeOutQuart,
				"oncomplete","EnableTouch", "oncompletetarget", gameObject ));
		}
	}
	
	public void TurnRight() {
		// Only 0 or 1 pass, so the index never exceeds 2; for example, 1 becomes 2.
		if( moveIter <= 1 ) {
			moveIter++;
			object takePos = snowMobilePosition[moveIter];
			SendMessage( "SetTouch", false );
			iTween.MoveTo( gameObject, iTween.Hash(
				"position",takePos,
				"time",lobTime, "easeType",iTween.EaseType.easeOutQuart,
				"oncomplete","EnableTouch", "oncompletetarget", gameObject ) );
		}
	}
	
	// 스노우 모빌 회전(아이스 캔들을 만나 stop을 했을 때)
	public void RotateMobile() {
		DisableCollider();
		iTween.RotateBy( gameObject, iTween.Hash(
			"y",1,
			"time",0.7f,
			"oncomplete","EnableCollider", "oncompletetarget",gameObject ) );
		// 카메라 흔들기
		iTween.ShakeRotation( mainCamera, iTween.Hash( "x",1f,"y",1f,"time",0.5f ) );
	}

	
	public void DisableCollider() {
		((BoxCollider)snowmobileCollider.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
		foreach ( GameObject side in sideCollider ) {
			((BoxCollider)side.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
		}
	}
	public void EnableCollider() {		
		((BoxCollider)snowmobileCollider.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
		foreach ( GameObject side in sideCollider ) {
			((BoxCollider)side.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
		}
		// Play resumes only once the spin has finished and the colliders are back on.
		gm.SendMessage( "SetGamePlay", true );
	}
	
	public void EnableTouch() {				
		SendMessage( "SetTouch", true );
		((BoxCollider)snowmobileCollider.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
	}
}
