using UnityEngine;
using System.Collections;

/// <summary>
/// Scene flow controller for the block-jump level: drives guide UI, speech bubbles, camera follow
/// and the character's jump each frame.
/// </summary>
public class GameController_e203_w1 : MonoBehaviour {

	/// <summary>
	/// Order matters: the first three guides map to their _text entries by adding 3, and values
	/// index SceneData and guideUI directly.
	/// </summary>
	public enum SCENE_TYPE
	{
		Guide_CT,		//튜토리얼
		Guide_SC,		//튜토리얼
		Guide_TS,		//튜토리얼
		
		Guide_CT_text,	//튜토리얼
		Guide_SC_text,	//튜토리얼
		Guide_TS_text,	//튜토리얼
		
		Start,			//시작
		Question,		//문제
		Fail01,			//실패
		Fail02,			//실패2
		SuccessCircle,	//성공원
		SuccessSquare,	//성공사각
		SuccessTriangle,//성공세모
		Wait,			//대기
		GameEnd,		//게임 끝
		Non,			//없음
		Waiting,
		AutoMove,
		TheEnd
	};
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	
	public GameObject cameraPritevio;
	public GameObject cameraGame;
	private Vector3 cameraOrgPos = Vector3.zero;			//시작시 시점
	private Vector3 cameraGapPos = Vector3.zero;			//만큼 이동량

	public GameObject[] SceneData;
	public GameObject[] guideUI;
	private int guideUIIndex = 0;			//현재 적용중인 가이드
	private float guideUIPosY = 0;			//시작 시점

	public GameObject effHandTouch;			//손가락 클릭 이팩트
	public GameObject effMapClear;			//엔딩~ 이팩트
	
	public GameObject figureMouse;			//마우스
	private readonly float NEXT_WAITTIME = 8f;

	private Vector3 mouseMovePos = Vector3.zero;			//이동할 위치
	private Vector3 mouseBeforePos = Vector3.zero;			//이동하기전 위치
	private float JUMP_UP_TIME = 0.4f;						//점프 업 시간
	private float JUMP_DOWN_TIME = 0.3f;					//점프 다운 시간
	private float JUMP_HEIGHT_GAP = 1.5f;					//점프 높이
	
	public bool isMoveUpDownBlock = false;		//블록 무빙~
	public bool isActiveAutoMove = false;		//자동무빙 시작여부
	
	//-----사운드
	public AudioSource sndUIGuideDown;			//다운
	public AudioSource sndMouseZoomIn;			//줌인
	public AudioSource sndMouseJump;			//점프
	public AudioSource sndTouchActivate;		//터지
	public AudioSource sndTouchEffect;			//터지2
	public AudioSource sndTouchYes;				//대사 정답
	public AudioSource sndTouchNo;				//대사 오답
	public AudioSource sndGameComplete;			//게임 완료

	void Start () {

		effHandTouch.SetActive(false);

		//화면 변수 초기화..
		sceneType = SCENE_TYPE.Non;
		isFirstGuide = false;
		isActiveWait = false;

		Debug.Log("GameController Start~~~~~~~~~~~~~~~~~~~~~");
	}

	void Update () {

		CheckScene();
		MoveMouse();
	}

	private bool isTouch = false;			//터치여부..
	private bool isFirstGuide = false;		//첫가이드 실행여부
	private bool isActiveWait = false;		//대기 타임 터치시간
	private float waitTouchTime = 0;		//터지대기

	private bool isJumpMouse = false;				//점프중	
	private float jumpTime = 0f;					//블록깨기 경과시간
	private int blockCount = 0;						//몇번째 블록

	private float JUMPING_TIME = 0.0f;

	void FixedUpdate(){
		
		//-----------------
		//엔딩 씬이면...
		//-----------------
		if(sceneType == SCENE_TYPE.TheEnd)
		{
			return;
		}

		//----------------
		//대기시간 체크..
		//----------------
		if( sceneType == SCENE_TYPE.Waiting )
		{
			waitTouchTime += Time.fixedDeltaTime;
			if(waitTouchTime >= NEXT_WAITTIME)
			{
				isActiveWait = true;
			}
		}
		else
		{
			waitTouchTime = 0f;
		}
	}
	
	//***** 씬체크	
	private void CheckScene()
	{
		switch(sceneType)
		{
		case SCENE_TYPE.Non:
			// Random.Range with ints excludes the upper bound, so only Guide_CT, Guide_SC or
			// Guide_TS is picked.
			ActiveScene((SCENE_TYPE)Random.Range(0,3));
			break;
		case SCENE_TYPE.Guide_CT:
		case SCENE_TYPE.Guide_SC:
		case SCENE_TYPE.Guide_TS:
			//가이드 씬이 비활성화이면
			if(!SceneData[(int)sceneType].activeSelf && !isFirstGuide)
			{
				waitTouchTime = 0f;
				isActiveWait = false;
				isFirstGuide = true;
				
				// The starting height is kept so ActiveEnd can move the guide back to it at the
				// end.
				guideUIPosY = guideUI[(int)sceneType].transform.position.y;
				//다운 하는 Ui를 시작시킨다...
				StartCoroutine(ActiveGuideUI());
			}
			break;
		case SCENE_TYPE.Start:
			
			waitTouchTime = 0f;
			isActiveWait = false;
			
			// Start routes itself through ActiveScene, which swaps sceneType to AutoMove, so this
			// runs only once per entry to Start.
			ActiveScene(sceneType);
			break;
			
		case SCENE_TYPE.Question:					//문제
		case SCENE_TYPE.Fail01:						//실패(대사)
		case SCENE_TYPE.Fail02:						//실패(대사)
		case SCENE_TYPE.SuccessCircle:				//성공(대사)
		case SCENE_TYPE.SuccessSquare:				//성공(대사)
		case SCENE_TYPE.SuccessTriangle:			//성공(대사)
		case SCENE_TYPE.AutoMove:					//자동 무빙
			waitTouchTime = 0f;
			isActiveWait = false;
			break;
			
		case SCENE_TYPE.Waiting:					//대기...
			if(isActiveWait)
			{
				ActiveScene(SCENE_TYPE.Wait);
			}
			break;
			
		case SCENE_TYPE.GameEnd:					//마지막 끝 처리...
			break;
			
		case SCENE_TYPE.TheEnd:
			break;
			
		}
	}
	
	//***** 씬 활성화
	private void ActiveScene(SCENE_TYPE sceneIndex)
	{
		//씬활성화...
		Debug.Log("ActiveScene type="+sceneIndex);
		switch(sceneIndex)
		{
		case SCENE_TYPE.Guide_CT:
		case SCENE_TYPE.Guide_SC:
		case SCENE_TYPE.Guide_TS:
			SceneData[(int)sceneIndex].SetActive(true);
			sceneType = sceneIndex;
			break;
		case SCENE_TYPE.Guide_CT_text:
		case SCENE_TYPE.Guide_SC_text:
		case SCENE_TYPE.Guide_TS_text:
			waitTouchTime = 0f;
			isActiveWait = false;
			
			// Runs before sceneType is reassigned, so it still indexes the guide panel of the
			// matching Guide_* value.
			guideUI[(int)sceneType].GetComponent<UIAction_e203_w1>().ActionStart();		//UI 이팩트 슥~ 한번 실행시킨다..
			
			SceneData[(int)sceneIndex].SetActive(true);
			sceneType = sceneIndex;
			break;
			
		case SCENE_TYPE.Start:
			waitTouchTime = 0f;
			isActiveWait = false;
			
			SceneData[(int)sceneIndex].SetActive(true);
			// sceneType becomes AutoMove at once, and the coroutine re-enters ActiveScene with
			// AutoMove after 3.5 seconds to enable auto movement.
			sceneType = SCENE_TYPE.AutoMove;
			
			//3.5초후 신호대기(문제..)
			StartCoroutine (ActiveWaitStart(3.5f, sceneType));
			break;
		case SCENE_TYPE.Question:						//문제 대사 나오면..
			waitTouchTime = 0f;
			isActiveWait = false;
			
			SceneData[(int)sceneIndex].SetActive(true);	//문제 풍선 활성
			sceneType = SCENE_TYPE.Waiting;
			break;

		case SCENE_TYPE.SuccessCircle:
		case SCENE_TYPE.SuccessSquare:
		case SCENE_TYPE.SuccessTriangle:
			waitTouchTime = 0f;
			isActiveWait = false;
			
			SceneData[(int)sceneIndex].SetActive(true);	//정답 풍선 활성
			sceneType = SCENE_TYPE.Waiting;
			break;
			
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
			waitTouchTime = 0f;
			isActiveWait = false;
			
			SceneData[(int)sceneIndex].SetActive(true);	//오답 풍선 활성
			sceneType = SCENE_TYPE.Waiting;			//--> 대기로 넘겨야함...
			break;
		case SCENE_TYPE.Waiting:
			//대기 관련은 FixedUpdate에서 차리...
			break;
		case SCENE_TYPE.Wait:
			waitTouchTime = 0f;
			isActiveWait = false;
			
			SceneData[(int)sceneIndex].SetActive(true);
			sceneType = SCENE_TYPE.Waiting;
			break;
		case SCENE_TYPE.AutoMove:
			waitTouchTime = 0f;
			isActiveWait = false;
			
			isActiveAutoMove = true;
			break;
			
		case SCENE_TYPE.GameEnd:
			StartCoroutine(ActiveEnd());
			
			// Index 14 is used directly rather than a SCENE_TYPE value; SceneData must hold at
			// least 15 entries.
			SceneData[14].SetActive(true);
			sceneType = SCENE_TYPE.TheEnd;
			break;
			
		case SCENE_TYPE.TheEnd:
			break;
		}
	}
	
	//***가이드
	
	IEnumerator ActiveGuideUI()
	{
		//0.5초후
		yield return new WaitForSeconds(0.5f);
		
		//---> 현재 가이드 액티브
		guideUIIndex = (int)sceneType;
		guideUI[guideUIIndex].SetActive(true);
		
		iTween.MoveTo(guideUI[guideUIIndex], iTween.Hash("y",51.1f, "time",1f, "delay",0f, "looptype",iTween.LoopType.none, "easetype", iTween.EaseType.linear));
		
		//사운드 실행시키기
		StartCoroutine(ActivePlaySound(0.5f, sndUIGuideDown));
		
		//대사 뿅 나오게 하기
		StartCoroutine(ActiveGuideDialog());
	}
	
	IEnumerator ActiveGuideDialog()
	{
		yield return new WaitForSeconds(1.5f);
		
		// Adding 3 turns Guide_CT/SC/TS into its _text counterpart; this depends on sceneType
		// still being a guide value 1.5 s later.
		ActiveScene( (SCENE_TYPE)((int)sceneType+3) );
	}

	IEnumerator ActivePlaySound(float waitTime, AudioSource sndPlay)
	{
		yield return new WaitForSeconds(waitTime);
		sndPlay.Play();
	}

	public IEnumerator ActiveWaitStart(float waitTime, SCENE_TYPE type)
	{		
		yield return new WaitForSeconds(waitTime);
		ActiveScene(type);
	}

	public IEnumerator ActiveWaitStart_GuideBlcok(float waitTime, SCENE_TYPE type, int JumpCount)
	{		
		yield return new WaitForSeconds(waitTime);
		ActiveScene(type);

		// Touch effects cycle over four panel slots: JumpCount 1..9 gives index 0,1,2,3,0,1,2,3,0;
		// higher counts show none.
		if(JumpCount <= 9)
		{
			int uiIndex = (JumpCount-1)%4;

			Debug.Log(" ActiveWaitStart_GuideBlcok UI Effect Index="+uiIndex+" JumpCount="+JumpCount);
			guideUI[guideUIIndex].GetComponent<UIAction_e203_w1>().EnabelTouchEffect(uiIndex);
			sndTouchEffect.Play();
		}
	}

	//文 활성화..
	public void ActiveMouse()
	{
		//문 작게 한다...
		figureMouse.transform.GetChild(0).localScale = new Vector3(1.8f, 1.8f, 1.8f);

		// Moves the first child of figureMouse, the same transform JumpMouse and MoveMouse use for
		// the jump.
		iTween.MoveTo(figureMouse.transform.GetChild(0).gameObject, iTween.Hash("x", 3.86f, "time", 1.5f,"delay", 0f, "looptype", iTween.LoopType.none,"easetype", iTween.EaseType.easeInExpo));

		StartCoroutine(ZoomInGameCamera(1.5f));
	}

	IEnumerator ZoomInGameCamera(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		iTween.MoveTo(cameraGame, iTween.Hash("x", 2.52f, "y", 3.19f, "z", -3.22f, "time", 1f,"looptype", iTween.LoopType.none,"easetype", iTween.EaseType.linear));

		sndMouseZoomIn.Play();

		//카메라 다 움직였으면 튜토 드래그 할 수 있게 한다..
		StartCoroutine(MoveUpDownBlock(1f));
	}
	
	IEnumerator ActiveEnd()	//2.5초후 끝
	{
		yield return new WaitForSeconds (2.5f);
		
		//엔딩에서 가이드 다운
		iTween.MoveTo(guideUI[guideUIIndex], iTween.Hash("y",guideUIPosY, "time",1f, "delay",0f, "looptype",iTween.LoopType.none, "easetype", iTween.EaseType.linear));
		
		sndGameComplete.Play();
		
		effMapClear.SetActive(true);
	}
	
	IEnumerator ActiveEffectComplete(Vector3 hitPos)
	{
		yield return new WaitForSeconds(3f);
		Instantiate(effMapClear, Vector3.zero, new Quaternion(0, 0, 0, 0));
	}

	IEnumerator MoveUpDownBlock(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		// After the zoom finishes, play is unlocked and sceneType goes to Start, which CheckScene
		// picks up next frame.
		isMoveUpDownBlock = true;

		//대기 끝 시작 플레이 상태
		sceneType = SCENE_TYPE.Start;
	}

	//----------
	//점프 하기
	/// <summary>
	/// Jumps the mouse.
	/// </summary>
	/// <param name="movePos">Move position.</param>
	/// <param name="blockShapeType">Block shape type.</param>
	/// <param name="block">Block.</param>
	/// <param name="JumpCount">Jump count.</param>
	public void JumpMouse(Vector3 movePos, SCENE_TYPE blockShapeType, int block, int JumpCount)
	{
		mouseBeforePos = figureMouse.transform.GetChild(0).transform.position;
		mouseMovePos = movePos;
		cameraOrgPos = cameraGame.transform.position;
		blockCount = block;
		//이동량 = 이동할 위치 - 기존 위치
		cameraGapPos = new Vector3(mouseMovePos.x-mouseBeforePos.x, mouseMovePos.y-mouseBeforePos.y, mouseMovePos.z-mouseBeforePos.z);
		Debug.Log("JumpMouse orgPos="+mouseBeforePos+" movePos="+mouseMovePos+" cameraGapPos(move-org)="+cameraGapPos+" SceneType="+blockShapeType+" blockIndex="+block);

		isJumpMouse = true;
		jumpTime = 0;			//경과시간 0

		//카메라 이동(문의 이동량 만큼 추가 이동)
		//게임 끝에서 카메라 이동 없음..
		if(blockShapeType != SCENE_TYPE.GameEnd)
		{
			// The tween lasts the full jump, 0.4 + 0 + 0.3 = 0.7 s, matching the coroutine below.
			iTween.MoveTo(cameraGame, iTween.Hash("position", cameraOrgPos+cameraGapPos, "time", JUMP_UP_TIME+JUMPING_TIME+JUMP_DOWN_TIME, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine));
		}

		//점프 이후 조건에 따라 행동
		StartCoroutine(ActiveWaitStart_GuideBlcok(JUMP_UP_TIME+JUMPING_TIME+JUMP_DOWN_TIME, blockShapeType, JumpCount));

		sndMouseJump.Play();

		//블럭 4, 8개 통과한후 대사...쿨하지만 하드 코딩~
		//---1차 가이드
		if(block+1 == 4 || block+1 == 8)
		{
			StartCoroutine(ActiveWaitStart(JUMP_UP_TIME+JUMPING_TIME+JUMP_DOWN_TIME+0.8f, SCENE_TYPE.Question));
		}
	}

	//점프 하기
	private void MoveMouse()
	{
		if(isJumpMouse)		//점프 시작
		{
			// smoothDeltaTime is used for both timing and movement, so the arc follows the
			// smoothed frame time rather than real elapsed time.
			jumpTime += Time.smoothDeltaTime;

			//점프 업
			if(jumpTime < JUMP_UP_TIME)
			{
				// With JUMP_HEIGHT_GAP 1.5 the rise over 0.4 s is about 0.6 and the fall over 0.3
				// s about 0.45; the final snap to mouseMovePos absorbs the difference.
				mouseBeforePos.y += JUMP_HEIGHT_GAP * Time.smoothDeltaTime;
				mouseBeforePos.x += cameraGapPos.x*2f * Time.smoothDeltaTime;
				mouseBeforePos.z += cameraGapPos.z*2f * Time.smoothDeltaTime;
			}
			//멈춤
			else if(jumpTime >= JUMP_UP_TIME && jumpTime < JUMP_UP_TIME+JUMPING_TIME)
			{
			}
			//점프 다운
			else if(jumpTime >= JUMP_UP_TIME+JUMPING_TIME && jumpTime < JUMP_UP_TIME+JUMPING_TIME+JUMP_DOWN_TIME)
			{
				mouseBeforePos.y -= JUMP_HEIGHT_GAP * Time.smoothDeltaTime;
				mouseBeforePos.x += cameraGapPos.x*2f * Time.smoothDeltaTime;
				mouseBeforePos.z -= cameraGapPos.z*2f * Time.smoothDeltaTime;
			}

			// Sets localPosition from a value read as world position, so both only agree while the
			// parent sits at the origin with no rotation or scale.
			figureMouse.transform.GetChild(0).transform.localPosition = mouseBeforePos;
			
			//끝 마무리
			if(jumpTime > JUMP_UP_TIME+JUMPING_TIME+ (JUMP_DOWN_TIME-0.1f))
			{
				isJumpMouse = false;
				jumpTime = 0;
				figureMouse.transform.GetChild(0).transform.localPosition = mouseMovePos;
				
				//마지막 블럭 다지나 가면 스톱 시킨다.
				if(blockCount < 3)
				{
					StartCoroutine (ActiveWaitStart(1f, SCENE_TYPE.AutoMove));
				}
			}
		}
	}
}
