using UnityEngine;

/// <summary>
/// An obstacle that travels to the vehicle's z, spins during play, and pauses its tween while play
/// is off.
/// </summary>
public class iceLumpObject: MonoBehaviour {

	// 이동 유무
	public bool		isMove;
	// 이동 시간
	public float		moveTime;
	// 움직임 종류
	public string		aniType;

	public GameObject 	gm;
	public bool 		oldGamePlay;

	// 스노우모빌이 EnterTriger 되어 있는 제한시간
	public float 		_stopLimitTime;
	// 스노우 모빌을 만났을 때 울리는 사운드
	public GameObject   soundFail;
	// 스노우 모빌의 콜라이더
	public GameObject 	snowmobileCollider;
	
	// 스노우 모빌을 만나고 난 시간을 기록
	private float 		stopTime;
	// 스노우 모빌이 EnterTriger 되어 있는 제한시간을 넘었는지 확인	
	private bool 		checkStopLimitTime;


	// Use this for initialization
	public void Start () {
		oldGamePlay = ( (snowMobileGameManager)gm.GetComponent(typeof(snowMobileGameManager)) ).GetGamePlay();
	}
	
	// Update is called once per frame
	public void Update () {
		// 게임중일때만 회전한다.
		if ( ((snowMobileGameManager)gm.GetComponent(typeof(snowMobileGameManager)) ).GetGamePlay()  ) {	
			// 각 애니메이션 종류에 따라 움직임을 담당
			switch (aniType) {
		        case "RotateBack":	// 1
					transform.Rotate(Vector3.back * (Time.deltaTime*200));
		            break;
		        case "RotateLeft":	// 2
					transform.Rotate(Vector3.left * (Time.deltaTime*200));
		            break;
			}	
		}	
		// Pause and Resume are issued only on a change of the play flag, not every frame.
		if( oldGamePlay != ((snowMobileGameManager)gm.GetComponent(typeof(snowMobileGameManager)) ).GetGamePlay() ) {
			if( ((snowMobileGameManager)gm.GetComponent(typeof(snowMobileGameManager)) ).GetGamePlay() ) {
				iTween.Resume(gameObject);
			}
			else {
				iTween.Pause(gameObject);
			}
			oldGamePlay =  ((snowMobileGameManager)gm.GetComponent(typeof(snowMobileGameManager)) ).GetGamePlay();
		}

	}
	
	// 돌려놓기
	public void createObject() {
		// 활성화
		gameObject.active = true;
		// For moving types each createObject call shortens the travel time by 20%, e.g. 5 s
		// becomes 4 s.
		if( isMove )
			moveTime = moveTime*0.8f;
		Vector3 midObj = gameObject.transform.position;
		// z -240 lies just past the vehicle at -237.4, so the lump is destroyed after passing it.
		midObj.z = -240;
		iTween.MoveTo( gameObject, iTween.Hash(
			"position",midObj,
			"time",moveTime,
			"easeType",iTween.EaseType.linear,
			"oncomplete","finalAction", "oncompletetarget",gameObject ));
	}
	
	public void finalAction() {
		Destroy(gameObject);
	}
	

	public void OnTriggerEnter( Collider other ) {
		// 스위치 인식
		
		// 스노우 모빌 부딪혔을 때
		switch(other.gameObject.name.ToString() ) {
		    // A hit destroys the lump and stops play; the vehicle's spin restores play afterwards.
		    case "snowmobileColl":
				StopTimeStop();		// 게임을 일시 정지를 시킨 후 그에 따른 후속 조치를 취한다.
		        break;
		    // Passing the no-move zone disables the vehicle collider and blocks lane changes until
		    // OnTriggerExit re-enables both.
		    case "DoNotMoveColl":
				// 아이스캔들을 성공적으로 넘어 선 경우 SnowMobileGameManager의 Success함수를 불러온다.
				((BoxCollider)snowmobileCollider.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
				gm.SendMessage( "DoNotMove" );		// 이동 불가능 상태로 바꾼 후						
				gm.SendMessage( "Success", gameObject.name.ToString());	// 성공 실패 여부 판단하는 곳으로 넘어가기
		        break;
		    default:
		        break;
		}
	}
	
	public void OnTriggerExit( Collider other ) {
		// 스위치 인식
		// 스노우 모빌 아이스 캔들을 무사히 통과 했을 때 조치
		switch(other.gameObject.name.ToString() ) {
		    case "DoNotMoveColl":
				((BoxCollider)snowmobileCollider.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
				gm.SendMessage( "Move" );
		        break;
		}
	}
	
	/// <summary>
	/// Order matters: the hit effect starts the spin before play is switched off; Destroy runs only
	/// at the end of the frame, so the SendMessage after it still runs.
	/// </summary>
	public void StopTimeStop() {
		soundFail.SetActive( true );
		gm.SendMessage( "HitEffect" );
		Destroy( gameObject );
		gm.SendMessage( "SetGamePlay", false );
	}
	
}
