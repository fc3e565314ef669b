using UnityEngine;
using System.Collections;

public class GameController_005_C3_game : MonoBehaviour {

	/// <summary>
	/// 캐릭터 선택시 위너싸인카드 표시될때 커졌다 작아짐 비율
	/// </summary>
	private const float SCALE_RATE = 1.1f;

	/// <summary>
	/// The type of the scene.
	/// </summary>
	public enum SCENE_TYPE
	{
		/// <summary>
		/// Values are used as indexes into DialogData, so the array order must match this enum
		/// order.
		/// </summary>
		Start01 = 0,
		Start02,
		Success01,
		Success02,
		Success03,
		Success04,
		Wait01,
		AutoWait,
		GuideEnd,
		GameEnd,
		TheEnd,
		Non
	}																					

	/// <summary>
	/// Dialog data ( Start / Success / To be continue... )
	/// </summary>
	public GameObject[] DialogData;
	/// <summary>
	/// Clear dialog ( Success )
	/// </summary>
	public GameObject[] ClearDialog;

	/// <summary>
	/// The sceneType.
	/// </summary>
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;

	/// <summary>
	/// 'On_Camera' Camera, Small ScreenSize 비율용.
	/// </summary>
	public Camera GameCamera;
	public GameObject EffHandTouch;

	/// <summary>
	/// Enable order must match the enum: Success01 + selectIndex in GameClear assumes
	/// Success01..Success04 are consecutive.
	/// </summary>
	public int MaxClearCount = 6;	// + 1(user)
	public GameObject[] TargetPoint;

	private bool isClear_Point;

	/// <summary>
	/// 패널을 찢을때 사운드가 발생하도록 ON/OFF시키는 부분 추가
	/// </summary>
	public GameObject drawSound;

	public AudioSource sndFail;
	public AudioSource sndClick;
	
	public AudioSource sndGuideStart;
	public AudioSource sndGuideEnd;
	public AudioSource sndMove;

	public SanPainter_005 painter;
	public GameObject magicPen;
	public GameObject[] objPictures;
	public GameObject objUserPicture;
	public GameObject UserPhoto;
	public GameObject effectDrawPen;
	public GameObject guidePicture;
	
	public GameObject guidePass;
	public GameObject[] swiperPass;
	public float guidePass_PlayTime = 5.0f;
	public float swiperPass_PlayTime = 2.0f;
	public float paperMoveTime = 1.0f;
	public float penMoveTime = 1.0f;
	public int swiperCount;
	
	public Transform[] pointPaper;
	public Transform[] pointPen;
	public float NEXT_WAITTIME = 10.0f;
	public float HINT2_WAITTIME = 5.0f;
	public int SWIPER_MAX = 2;
	public int SUCCESS_MAX = 6;

	private bool isSwiperHint;
	private float waitTime;
	private bool isStart_WaitTime;
	private bool isInputUser;

	private int SuccessCount;
	private int GameCount;
	private bool isActiveStart;
	/// <summary>
	/// Negative until GameStart picks a picture; GameClear indexes objPictures with it.
	/// </summary>
	private int selectIndex = -1;
	
	private RaycastHit hit;
	private RaycastHit hit2;
	private bool isMove;	
	private int clearIndex;
	private Vector3 posOrgMagicPen;

	private bool isClear;

	void Start () {
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		SuccessCount = 0;
		GameCount = 0;
		isSwiperHint = false;
		swiperCount = 0;
		selectIndex = -1;
		isClear = false;
		isClear_Point = false;
		
		// Find UserPhoto
		UserPhoto = GameObject.Find ("UserPhoto");
		if( UserPhoto != null ){
			// Moves the persisted photo aside and reuses its texture on the in-game picture; with
			// no photo the picture keeps its own texture.
			UserPhoto.transform.position = new Vector3( -4.0f, 0.0f, 0.0f );
			objUserPicture.renderer.material.mainTexture = UserPhoto.renderer.material.mainTexture;
		}
	}
	
	void Update () {
		// Once the game ends, hint timing stops and no more dialog transitions or input are
		// handled.
		if( sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd ){
			isStart_WaitTime = false;
			return;
		}

		switch( sceneType ){
		case (SCENE_TYPE.GuideEnd):
			if( isActiveStart == false ){
				// Each state waits until its dialog object has been switched off by the dialog
				// itself, and isActiveStart makes the follow-up run once.
				if( DialogData[(int)sceneType].activeSelf == false ){
					isActiveStart = true;
					ActiveDialog( SCENE_TYPE.Start01, 0.1f );
				}
			}
			break;
		case (SCENE_TYPE.Start01):
		case (SCENE_TYPE.Start02):
			if( isActiveStart == false ){
				if( DialogData[(int)sceneType].activeSelf == false ){
					isActiveStart = true;

					// Game Start
					painter.paintable = true;
					isInputUser = true;
					IsActiveTouchWait(true);
				}
			}
			break;
		case (SCENE_TYPE.Success01):
		case (SCENE_TYPE.Success02):
		case (SCENE_TYPE.Success03):
			if( isActiveStart == false ){
				if( DialogData[(int)sceneType].activeSelf == false ){
					isActiveStart = true;

					swiperCount = 0;
					// Counts completed rounds; SwiperHintEnd uses zero to tell the first round
					// from later ones.
					GameCount++;
					ActiveDialog( SCENE_TYPE.Start02, 0.1f );
				}
			}
			break;
		case (SCENE_TYPE.Success04):
			if( isActiveStart == false ){
				if( DialogData[(int)sceneType].activeSelf == false ){
					isActiveStart = true;
					ActiveDialog( SCENE_TYPE.GameEnd, 0.1f );
				}
			}
			break;
		case (SCENE_TYPE.AutoWait):
			if( isActiveStart == false ){
				if( DialogData[(int)sceneType].activeSelf == false ){
					isActiveStart = true;
					
					SwiperHintStart();
				}
			}
			break;
		}

		CheckTouchInput();
	}

	void FixedUpdate () {
		if( sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd )
		{
			isStart_WaitTime = false;
			return;
		}

		if( isStart_WaitTime ){
			// The idle timer only runs while waiting for input in a start state, in fixed-step
			// time.
			if( sceneType == SCENE_TYPE.Start01 || sceneType == SCENE_TYPE.Start02 ){
				waitTime += Time.fixedDeltaTime;
			}

			// 10초 or 5초 기다릭 했으나, 입력값이 없으면 대화 출력
			// 1->2->1->2반복 = Loop재생
			if( isSwiperHint == false ){
				// Hints alternate: after NEXT_WAITTIME idle the Wait01 dialog shows, then after
				// HINT2_WAITTIME more the automatic demonstration runs.
				if( waitTime >= NEXT_WAITTIME ){
					switch( sceneType ){
					case (SCENE_TYPE.Start01):
					case (SCENE_TYPE.Start02):
						ActiveDialog( SCENE_TYPE.Wait01 );
						isSwiperHint = true;
						break;
					}
					waitTime = 0.0f;
				}
			}else{
				if( waitTime >= HINT2_WAITTIME ){
					switch( sceneType ){
					case (SCENE_TYPE.Start01):
					case (SCENE_TYPE.Start02):
						ActiveDialog( SCENE_TYPE.AutoWait );
						isSwiperHint = false;
						break;
					}
					waitTime = 0.0f;
				}
			}
		}
	}

	private void CheckTouchInput(){

		if( !isInputUser || !painter.paintable ){
			return;
		}

		Ray v_ray;

		// A press starts a stroke; the release of that stroke is when progress is counted.
		if( !isMove && SHGameBase.GetTouch( GameCamera, out v_ray) ){
			isMove = true;
		}else if( isMove && SHGameBase.GetTouchRelease( GameCamera, out v_ray) ){
			isMove = false;

			// Recounted from scratch each release: a disabled collider marks a point already
			// rubbed away.
			SuccessCount = 0;
			for( int i = 0; i < TargetPoint.Length; i++ ){
				if( TargetPoint[i].GetComponent<BoxCollider>().enabled == false ){
					SuccessCount++;

					// Point 4 must be among the cleared ones, on top of reaching SUCCESS_MAX, for
					// the round to finish.
					if( i == 4 )
						isClear_Point = true;
				}
			}

			if( SuccessCount >= SUCCESS_MAX && isClear_Point ){
				isInputUser = false;
				
				// 마지막 입력점으로 Magic Pen이 이동되도록 Delay
				StartCoroutine( GameClear( 0.1f ) );
			}
		}

		if( isMove && SHGameBase.GetDrag( GameCamera, out v_ray )){
			if( Physics.Raycast( v_ray, out hit )){
				// Ignores drags while the game is paused.
				if( Time.timeScale == 0.0f ){
					return;
				}
				
				if( hit.transform.gameObject.CompareTag( "TargetPoint" )){
					for( int i = 0; i < TargetPoint.Length; i++ ){
						if( TargetPoint[i] == hit.transform.gameObject ){
							if( TargetPoint[i].GetComponent<BoxCollider>().enabled == true ){
								// Disabling the collider both records the point as cleared and
								// stops it being hit again.
								TargetPoint[i].GetComponent<BoxCollider>().enabled = false;
								Debug.Log("CheckTouchDrag :: Ray hit object=" + hit.transform.gameObject );
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 종이 컨테이너 인
	/// </summary>
	private void GuidePaperIn(){
		// 미리 종이를 가이드 위치로 옮겨 놈.
		guidePicture.transform.position = pointPaper[0].position;
		guidePicture.SetActive( true );
		// The paper starts at pointPaper[0], slides to pointPaper[1]; leaving goes to
		// pointPaper[2] and is then hidden.
		iTween.MoveTo (guidePicture, iTween.Hash(
			"position", pointPaper[1].position,
			"time", paperMoveTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "EndGuidePaper",
			"oncompleteparams", true,
			"oncompletetarget", gameObject
			));
		sndMove.Play();
	}

	/// <summary>
	/// 종이 컨테이너 아웃
	/// </summary>
	private void GuidePaperOut(){
		iTween.MoveTo (guidePicture, iTween.Hash(
			"position", pointPaper[2].position,
			"time", paperMoveTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "EndGuidePaper",
			"oncompleteparams", false,
			"oncompletetarget", gameObject
			));
		sndMove.Play();
	}

	/// <summary>
	/// 종이 컨테이너 IN/OUT 메소드
	/// @param isIn tru=IN 구문, false=OUT 구문 수행
	/// </summary>
	/// <param name="isIn">If set to <c>true</c> is in.</param>
	private void EndGuidePaper( bool isIn ){
		// Nothing extra is needed when the paper arrives; only the exit hides it.
		if( isIn == true ){
			
		}else{
			guidePicture.SetActive( false );
		}
	}

	/// <summary>
	/// 배열된 Index에 따라, 캐릭터 종이 컨테이너 IN
	/// </summary>
	/// <param name="index">Index.</param>
	private void PaperIn( int index ){
		objPictures[index].transform.position = pointPaper[0].position;
		objPictures[index].SetActive( true );
		iTween.MoveTo (objPictures[index], iTween.Hash(
			"position", pointPaper[1].position,
			"time", paperMoveTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "EndPaperIn",
			"oncompleteparams", index,
			"oncompletetarget", gameObject
			));
		sndMove.Play();
	}

	/// <summary>
	/// 배열된 Index에 따라, 캐릭터 종이 컨테이너 OUT
	/// </summary>
	/// <param name="index">Index.</param>
	private void PaperOut( int index ){
		iTween.MoveTo (objPictures[index], iTween.Hash(
			"position", pointPaper[2].position,
			"time", paperMoveTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "EndPaperOut",
			"oncompleteparams", index,
			"oncompletetarget", gameObject
			));
		sndMove.Play();
	}

	/// <summary>
	/// 종이 컨테이너 IN 연출이 완료된 이후 메소드
	/// @param index-배열 Index
	/// </summary>
	/// <param name="index">Index.</param>
	private void EndPaperIn( int index ){
	}

	/// <summary>
	/// 종이 컨테이너 OUT 연출이 완료된 이후 메소드
	/// @param index-배열 Index
	/// </summary>
	/// <param name="index">Index.</param>
	private void EndPaperOut( int index ){
		objPictures[index].SetActive( false );
	}

	/// <summary>
	/// 마법지우개 점점 커지면서 연출되는 메소드
	/// </summary>
	private void MagicPenIn(){
		magicPen.transform.position = pointPen [0].position;
		magicPen.SetActive (true);
		iTween.MoveTo( magicPen, iTween.Hash(
			"position", pointPen[1].position,
			"time", penMoveTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "EndMagicPen",
			"oncompleteparams", true,
			"oncompletetarget", gameObject
			));
		sndMove.Play();
	}

	/// <summary>
	/// 마법지우개 점점 작아지면서 연출되는 메소드
	/// </summary>
	private void MagicPenOut(){
		iTween.MoveTo( magicPen, iTween.Hash(
			"position", pointPen[0].position,
			"time", penMoveTime,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "EndMagicPen",
			"oncompleteparams", false,
			"oncompletetarget", gameObject
			));
		sndMove.Play();
	}

	/// <summary>
	/// 마법지우개 IN/OUT 메소드
	/// @param isIn tru=IN 구문, false=OUT 구문 수행
	/// </summary>
	/// <param name="isIn">If set to <c>true</c> is in.</param>
	private void EndMagicPen( bool isIn ){
		if( isIn == true ){
			magicPen.SendMessage("ActionPlay", SendMessageOptions.DontRequireReceiver );
		}else{
			magicPen.SetActive(false);
		}
	}

	/// <summary>
	/// 가이드 중에 직접 제스쳐를 보여주는 Magic Pen
	/// </summary>
	private void GameGuideStart(){

		// 마법지우개 위치 가이드
		posOrgMagicPen = magicPen.transform.position;
		// Saves the pen's resting place so GameStart can put it back after the demonstration path
		// moves it.
		magicPen.transform.position = guidePass.GetComponent<iTweenPath>().nodes[0];
		
		// Guide Panel Clear시작
		painter.GuideStart = true;
		
		IsActiveEffectPen( true, 0.01f );
		sndGuideStart.Play();

		// 마법지우개 move재생
		iTween.MoveTo( magicPen, iTween.Hash("path", iTweenPath.GetPath(guidePass.name), 
			"time", guidePass_PlayTime, 
			"easetype", iTween.EaseType.linear, "oncomplete", "GameGuideEnd", "oncompletetarget", gameObject ));
		
		ActiveDrawSound( true );
	}
	
	private void GameGuideEnd(){
		// Guide Panel Clear 완료
		painter.GuideEnd = true;
		
		// Hides the guide cover once the demonstration has rubbed it away.
		Transform trans = guidePicture.transform.FindChild("erase");
		trans.gameObject.SetActive( false );

		sndGuideEnd.Play();

		IsActiveEffectPen( false, 0.3f );

		// 마법지우개 퇴장
		MagicPenOut();

		ActiveDrawSound( false );
		
		// Update sees GuideEnd and, once that dialog closes, moves on to Start01.
		ActiveDialog( SCENE_TYPE.GuideEnd, 0.3f );
	}

	public void ActiveDrawSound( bool isActive ){
		drawSound.SetActive( isActive );
	}

	/// <summary>
	/// Effect 표시 제스쳐 여부
	/// </summary>
	/// <param name="isActive">If set to <c>true</c> is active.</param>
	public void IsActiveEffectPen( bool isActive, float delay ){
		StartCoroutine( ActiveEffectPen( delay, isActive ));
	}

	private IEnumerator ActiveEffectPen( float delay, bool isActive ){
		yield return new WaitForSeconds( delay );

		if( isActive == true )
		{
			effectDrawPen.SetActive( true );
		}else{
			effectDrawPen.SetActive( false );
		}
	}

	/// <summary>
	/// 시작 - 캐릭터 - 1 쪽 종이(Index-0) + Magic펜( 위치셋팅 ) 노출
	/// 배열 Index - 0 번 종이 컨테이너 표시 / 마법지우개 표시
	/// 마법지우개 Position[0] 위치에 설정
	/// </summary>
	private void GameStart(){

		GuidePaperOut();

		// Integer Random.Range excludes the upper bound, so the last picture is never chosen here;
		// with 4 pictures the index is 0 to 2.
		selectIndex = Random.Range( 0, objPictures.Length - 1 );
		clearIndex = selectIndex;

		PaperIn ( selectIndex );

		// 마법펜 초기화 - 위치값 제자리 지정
		magicPen.transform.position = posOrgMagicPen;

		// The painter rubs away the chosen picture's child named "erase", so every picture needs
		// one.
		painter.objectToBePainted = objPictures [selectIndex].transform.FindChild ("erase").gameObject;
		painter.CreatePaintPanel();
	}

	/// <summary>
	/// @deprecated
	/// 시작 - UserPhoto - 2 쪽 종이(Index-1) + 다시 Magix 펜( 위치셋팅 ) 노출
	/// 배열 Index - 0 번 종이 컨테이너 표시 / 마법지우개 표시
	/// 마법지우개 Position[0] 위치에 설정, 타겟포인터 -> BoxCollider(on)
	/// </summary>
	private void GameStart_UserPhoto(){
		PaperOut ( selectIndex );

		for( int i = 0; i < TargetPoint.Length; i++ ) {
			TargetPoint[i].GetComponent<BoxCollider>().enabled = true;
		}

		SuccessCount = 0;

		// Uses the last picture, the one GameStart never picks.
		selectIndex = objPictures.Length - 1;

		PaperIn ( selectIndex );
		
		// 마법펜 초기화 - 위치값 제자리 지정
		magicPen.transform.position = posOrgMagicPen;
		
		painter.objectToBePainted = objPictures [selectIndex].transform.FindChild ("erase").gameObject;
		painter.CreatePaintPanel();
	}

	/// <summary>
	///deprecated
	/// </summary>
	private void ClearStart(){
		//clear시 ClearString 표시
		ClearDialog [clearIndex].SetActive ( true );
	}
	
	/// <summary>
	/// 다 완성하고 클릭했을시 지우개펜 내려감
	/// </summary>
	/// <returns>The clear.</returns>
	/// <param name="delay">Delay.</param>
	public IEnumerator GameClear( float delay ){
		// Stops painting at once, before the delay, so no stroke lands while the pen leaves.
		painter.paintable = false;
		yield return new WaitForSeconds( delay );

		// 'erase' Object Disable. = Clear가 끝났으니 당연히 Disable
		objPictures[selectIndex].transform.FindChild("erase").gameObject.SetActive( false );

		// 마법펜도 내려가야하겠지.?
		MagicPenOut();

		// 성공 메시지 출력 (칭찬을 말해줘)
		ActiveDialog( SCENE_TYPE.Success01 + selectIndex, 0.1f );
	}

	/// <summary>
	/// Swiper previst This will happen 'Wait Dialog' From 'Wait Dialog'
	/// </summary>
	private void SwiperHintStart(){
		posOrgMagicPen = magicPen.transform.position;
		// The pen jumps to the first node of the current hint path; swiperCount must stay below
		// swiperPass.Length.
		magicPen.transform.position = swiperPass[swiperCount].GetComponent<iTweenPath>().nodes[0];
		painter.paintable = false;

		painter.HintStart = true;
		
		IsActiveEffectPen( true, 0.01f );
		sndGuideStart.Play();

		// 마법지우개 move재생
		iTween.MoveTo( magicPen, iTween.Hash("path", iTweenPath.GetPath(swiperPass[swiperCount].name), 
			"time", swiperPass_PlayTime, 
			"easetype", iTween.EaseType.linear, "oncomplete", "SwiperHintEnd", "oncompletetarget", gameObject ));

		ActiveDrawSound( true );
	}
	
	/// <summary>
	/// Swiper end.
	/// </summary>
	private void SwiperHintEnd(){
		painter.HintEnd = true;
		ActiveDrawSound( false );

		sndGuideEnd.Play();

		IsActiveEffectPen( false, 0.3f );

		// After SWIPER_MAX demonstrations on one picture the round is cleared automatically.
		swiperCount++;
		if( swiperCount < SWIPER_MAX )
		{
			// Dialog reset & Magic Pen Reset
			isActiveStart = false;
			ActiveDialog( SCENE_TYPE.Wait01 );
			if( GameCount == 0 )
				sceneType = SCENE_TYPE.Start01;
			else
				sceneType = SCENE_TYPE.Start02;
		}
		else
		{
			StartCoroutine( GameClear(0.1f) );
		}
	}

	/// <summary>
	/// Sets the touch wait.
	/// </summary>
	/// <param name="isAcitve">If set to <c>true</c> is a public.</param>
	public void IsActiveTouchWait( bool isAcitve ){
		isSwiperHint = false;
		ResetWaitTime();

		if( isAcitve ){
			StartCoroutine( ActiveEffHand_Touch( 0.01f ));
		}
		else{
			DeActiveEffHand_Touch();
		}
	}
	
	/// <summary>
	/// Resets the wait time.
	/// </summary>
	private void ResetWaitTime(){
		waitTime = 0.0f;
	}
	
	/// <summary>
	/// Raises the click event. To STart after ...
	/// 기다림 시간 이후에 나타나기 위해 코루틴 사용
	/// @param delay Delay sec
	/// </summary>
	/// <returns>The click.</returns>
	private IEnumerator ActiveEffHand_Touch( float delay ){
		yield return new WaitForSeconds(delay);
		Debug.Log( "EffHandTouch Enable" ); 
		if( EffHandTouch != null ){
			EffHandTouch.SetActive(true);
		}
	}

	/// <summary>
	/// Des the active effect hand.
	/// </summary>
	public void DeActiveEffHand_Touch(){
		if( EffHandTouch != null && EffHandTouch.activeSelf ){
			Debug.Log( "EffHandTouch Disable" );
			EffHandTouch.SetActive(false);
		}
	}
	
	/// <summary>
	/// 딜레이 시간 이후에 다이얼로그 활성화 시키기 위한 메소드
	/// 대화효과 : 바닥에서 로봇 튀어나오는 효과
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="delayTime">Delay time.</param>
	private void ActiveDialog( SCENE_TYPE type, float delayTime ){
		StartCoroutine( ActiveWaitingDialog(type, delayTime) );
	}
	
	/// <summary>
	/// 딜레이 시간 이후에 다이얼로그 활성화 시키기 위한 메소드
	/// @param type Type.
	/// @param delayTime Delay time.
	/// </summary>
	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime){
		yield return new WaitForSeconds( delayTime );
		ActiveDialog(type);
	}

	/// <summary>
	/// 대화효과 : 바닥에서 로봇 튀어나오는 효과
	/// </summary>
	/// <param name="type">Type.</param>
	public void ActiveDialog( SCENE_TYPE type ){
		Debug.Log("ActiveDialog type=" + type );

		// The idle timer is paused while the switch runs and restarted at the end, with waitTime
		// reset, so every dialog restarts hint timing.
		isStart_WaitTime = false;
		waitTime = 0.0f;
		switch( type ){
		case SCENE_TYPE.GuideEnd:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
		case SCENE_TYPE.Success04:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;

		case SCENE_TYPE.Wait01:
			// Wait01 only shows its dialog and leaves sceneType as it is, so the start state keeps
			// counting toward the next hint.
			DialogData[(int)type].SetActive(true);
			break;

		case SCENE_TYPE.AutoWait:
			IsActiveTouchWait( false );
			
			painter.paintable = false;
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.GameEnd:
			// Setting TheEnd first makes Update and FixedUpdate stop on the next frame.
			sceneType = SCENE_TYPE.TheEnd;
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.TheEnd:
			Debug.Log( "Game End~~~~~~~~~~~~~~~" ); 
			break;
		case SCENE_TYPE.Non:
			break;
		}
		
		isStart_WaitTime = true;
	}
}
