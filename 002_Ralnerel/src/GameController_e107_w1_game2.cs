/*
 * Runs a drag-and-drop quiz as a scene state machine. Each SCENE_TYPE value indexes a dialog
 * object in DialogData. Update waits for the current dialog object to become inactive and then
 * opens the next scene. CheckInput and MoveObject let the player drag one of the Numbers onto a
 * collider tagged CollisionBox, which opens Success01 plus that number's index. FixedUpdate counts
 * idle time during questions. Every scene change goes through ActiveDialog, which sets sceneType,
 * clears isActiveStart and restarts the idle timer.
 */
using UnityEngine;
using System.Collections;

public class GameController_e107_w1_game2 : MonoBehaviour {

	private const float NEXT_WAITTIME = 10;	// 대기시간
	private const int SUCCESS_MAX = 3;		// 게임 성공 수
	private const float SCALE_RATE = 1.1f;	// 이동 콘트롤 버튼 스케일 비율
	
	/// <summary>
	/// Order matters: the int value indexes DialogData, Success n plus 3 gives Result n, and
	/// Success01 plus the picked index gives that number's success scene.
	/// </summary>
	public enum SCENE_TYPE {
		Start01,
		Question01,
		Question02,
		Success01,
		Success02,
		Success03,
		Result01,
		Result02,
		Result03,
		Wait01,
		GameEnd,
		TheEnd,
		Non
	}
	
	public GameObject[]		DialogData;				// 대사 데이터
	public Camera			GameCarema;				// 게임 카메라
	public GameObject[]		EffHandTouches;			// 핸드 터치 이펙트
	public Transform		posHandEnd;				// 손 모션 종료 위치
	public GameObject		magicCap;				// 정답 터치 이펙트
	public GameObject[]		Numbers;				// 정답
	public AudioSource		sndFail;				// 눌렀을 때 나오는 사운드
	public AudioSource		sndClick;				// 클릭사운드
	
	/// <summary>
	/// Idle seconds, added up in FixedUpdate and reset by every ActiveDialog call.
	/// </summary>
	private float			waitTime;				// 대기시간
	private bool			isStart_WaitTime;		// 대기시간 체크 타이머
	private bool			isInputUser;			// 유저 입력
	private int				SuccessCount;			// » 성공한 개수
	/// <summary>
	/// Stays -1 until a number is grabbed; it then indexes Numbers, posNumbers and the Success
	/// scene offset.
	/// </summary>
	private int				selectIndex = -1;		// 터치한 객체의 정답 개수상 위치
	/// <summary>
	/// Set false when a dialog opens and true once Update handles that dialog closing, so each
	/// transition fires once.
	/// </summary>
	private bool			isActiveStart;
	
	public	SCENE_TYPE		sceneType				= SCENE_TYPE.Non;
	/// <summary>
	/// Pointer position from the previous and current frames; their world-space difference is the
	/// drag step.
	/// </summary>
	private	Vector3			lastMousePosition		= Vector3.zero;
	private	Vector3			currentMousePosition	= Vector3.zero;
	private RaycastHit		hit;					// 터치시 터치한 객체 저장
	private RaycastHit		hit2;					// 터치시 터치한 객체 저장
	private bool			isMove;					// 터치가 활성화 되었는지 체크
	
	// 스케일 값
	private Vector3[] scaleNumbers;
	/// <summary>
	/// Resting local positions, used to snap a dropped number back.
	/// </summary>
	private Vector3[] posNumbers;
	private Vector3[] posHands;
	
	private Vector3 scaleMagicCap;
	/// <summary>
	/// Tracks whether the enlarge tween is active, so the tween is not restarted every frame.
	/// </summary>
	private bool	isNowMagicCap;

	/// <summary>
	/// Scales and positions are cached before any iTween call changes them; ActiveDialog(Start01)
	/// then sets isActiveStart back to false.
	/// </summary>
	void Start () {
		isInputUser			= false;
		isActiveStart		= true;
		isStart_WaitTime	= true;
		isMove				= false;
		
		selectIndex = -1;
		SuccessCount = 0;

		// 스케일 값 저장
		scaleNumbers = new Vector3[Numbers.Length];
		posNumbers = new Vector3[Numbers.Length];
		
		for (int i = 0; i < Numbers.Length; i++) {
			scaleNumbers[i] = Numbers[i].transform.localScale;
			posNumbers[i] = Numbers[i].transform.localPosition;
		}
		posHands = new Vector3[EffHandTouches.Length];
		for (int i = 0; i < EffHandTouches.Length; i++) {
			posHands[i] = EffHandTouches[i].transform.position;
		}

		scaleMagicCap = magicCap.transform.localScale;
		
		ActiveDialog(SCENE_TYPE.Start01);
	}

	// Update is called once per frame
	void Update () {
		// 게임이 끝났을 경우 탈출
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
			isStart_WaitTime = false;
			return;
		}
		
		switch(sceneType)
		{
		case SCENE_TYPE.Start01:
			// Leaves the intro only after its dialog object is no longer active.
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Question01, 0.1f);
			}
			break;
		
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
			// When the question dialog closes, this shows the hand hints, re-reads resting
			// positions, starts the pulse and enables input.
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
				isActiveStart = true;
				StartCoroutine(ActiveEffHand_Touch(0.01f));
				
				// 포지션 재설정
				for (int i = 0; i < Numbers.Length; i++) {
					posNumbers[i] = Numbers[i].transform.localPosition;
				}
				
				ActiveScale(true);
				isInputUser = true;
			}
			break;
		
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
				isActiveStart = true;
				SuccessCount ++;
				// For example, Success02 (4) plus 3 is 7, which is Result02.
				ActiveDialog(sceneType+3);
			}
			break;
		
		case SCENE_TYPE.Result01:
		case SCENE_TYPE.Result02:
		case SCENE_TYPE.Result03:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
				isActiveStart = true;

				// Trace: the first success gives count 1 and Question01 after 1 s; the second
				// gives Question02; the third equals SUCCESS_MAX and ends the game.
				if(SuccessCount == 2) {			// 2번째 성공 후 두 번째 질의 진행
					ActiveDialog(SCENE_TYPE.Question02, 0.1f);
				} else if(SuccessCount == SUCCESS_MAX) {	// Max에 따른 게임종료
					ActiveDialog(SCENE_TYPE.GameEnd, 0.1f);
				} else {					// 다음 질의 진행
					ActiveDialog(SCENE_TYPE.Question01, 1.0f);
				}
			}
			break;
		}
		
		// 터치 체크
		CheckInput();
		
		// 움직임 체크
		MoveObject();
	}
	
	void FixedUpdate () {
		// 게임이 끝났을 경우 탈출
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
			isStart_WaitTime = false;
			return;
		}
		
		// Only questions react to the 10 s limit. Wait01 leaves sceneType unchanged and
		// ActiveDialog re-arms the timer, so the wait dialog is triggered again every 10 s.
		if(isStart_WaitTime == true) {
			// 시간 측정
			waitTime += Time.fixedDeltaTime;
			
			// 일정 시간이 지나면 상태 변경
			if(waitTime >= NEXT_WAITTIME) {
				switch(sceneType) {
				case SCENE_TYPE.Question01:
				case SCENE_TYPE.Question02:
					ActiveDialog(SCENE_TYPE.Wait01);
					break;
				}
				waitTime = 0;
			}
		}
	}

	// 동작한 개체가 무얼지 체크한다.
	private void CheckInput() {
		if(isInputUser == false) {
			return;
		}
		
		if(isMove == false) {
			if(Input.GetMouseButtonDown(0)) {
				Ray ray = GameCarema.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out hit)) {
					// Touches are ignored while the game is paused.
					if(Time.timeScale == 0.0f) {
						return;
					}
					
					if(hit.transform.gameObject.CompareTag("TargetPoint")) {	// 타겟 포인트 일시
						// 비활성이펙트
						DeActiveEffHand_Touch();
						ActiveScale(false);

						// 사운드 재생
						sndClick.Play ();
						
						//선택된 번호에 따른 있는지 체크
						int i = 0;
						for (i = 0; i < Numbers.Length; i++) {
							if(Numbers[i] == hit.transform.gameObject) {
								Debug.Log ("CheckInput :: Number = " + i);
								// 터치한 객체의 콜라이더 비활성 상태 비활성
								hit.transform.gameObject.GetComponent<BoxCollider>().enabled = false;
								
								selectIndex = i;								
								lastMousePosition = Input.mousePosition;
								currentMousePosition = Input.mousePosition;
								isMove = true;
								
								ActiveScale(false);
								break;
							}
						}
					}
				}
			}
		}
		
		// On release, a ray at the pointer decides the result: a CollisionBox counts as a success,
		// and anything else, or nothing, puts the number back and restarts its pulse.
		if(isMove == true) {
			if(Input.GetMouseButtonUp(0)) {
				
				
				Ray ray2 = GameCarema.ScreenPointToRay(Input.mousePosition);
				// 손을 떼었을 경우 맨눌러진 콜라이더가 CollisionBox인지 확인하여 일치하는지를 판단한다.
				if(Physics.Raycast(ray2 , out hit2)) {
					if(hit2.transform.gameObject.CompareTag("CollisionBox")) {
						IsSelected(true);
					} else {	// 원위치
						IsSelected(false);
                        ActiveScale(true);
					}
				} else {// 원위치
					IsSelected(false);
                    ActiveScale(true);
				}
				isMove = false;
				AcitveScaleMagicCap(false);
			}
		}
	}
	
	// 터치해서 땟을 경우를 체크
	// 위치를 판단하여 스테이지를 변화시킨다.
	private void IsSelected(bool isCollsionBox) {
		if(isCollsionBox == true) {
			isInputUser = false;
			// Index 0 opens Success01, index 1 opens Success02 and index 2 opens Success03. Input
			// stays off until the next question enables it.
			ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Success01 + selectIndex));
		} else {
			sndFail.Play();
			// Turns the collider back on so the number can be grabbed again.
			Numbers[selectIndex].GetComponent<BoxCollider>().enabled = true;
			Numbers[selectIndex].transform.localPosition = posNumbers[selectIndex];
		}
	}
	
	private void MoveObject() {
		if(isInputUser == false) {
			return;
		}

		if(isMove == true){
			// Both pointer positions are projected to world space at the number's screen depth,
			// and their difference is added, so the object moves with the pointer without jumping
			// to it. On the first frame both positions are equal, so the step is zero.
			hit.transform.position += GameCarema.ScreenToWorldPoint(new Vector3(currentMousePosition.x , currentMousePosition.y , GameCarema.WorldToScreenPoint(Numbers[selectIndex].transform.position).z)) - GameCarema.ScreenToWorldPoint(new Vector3(lastMousePosition.x, lastMousePosition.y, GameCarema.WorldToScreenPoint(Numbers[selectIndex].transform.position).z));
			lastMousePosition = currentMousePosition;
			currentMousePosition = Input.mousePosition;
			
			// 터치되어 있는 객체가 CollisionBox 위에 있으면 MagicCap 스케일 활성화/비활성화
			Ray ray = GameCarema.ScreenPointToRay(Input.mousePosition);
			// The cap is enlarged while the pointer is over a CollisionBox and shrinks back
			// otherwise.
			if(Physics.Raycast(ray , out hit2)) {
				if(hit2.transform.gameObject.CompareTag("CollisionBox")) {
					string[] targetype = hit2.transform.gameObject.name.Split('_');

					AcitveScaleMagicCap(true);
				} else {
					AcitveScaleMagicCap(false);
				}
			} else {
				AcitveScaleMagicCap(false);
			}
		}
		
	}
	
	// 대기시간 초기화
	private void ResetWaitTime() {
		waitTime = 0;
	}
	

	// MagicCap Scale 조정
	private void AcitveScaleMagicCap(bool isScale) {
		// Enlarges the cap to 1.1 times its cached scale over 0.5 s, or shrinks it back over 0.1
		// s. Each tween starts only when the state actually changes.
		if(isScale) {
			if(isNowMagicCap == false) {
				isNowMagicCap = true;
				iTween.ScaleTo (magicCap,iTween.Hash("scale", scaleMagicCap*SCALE_RATE, "time", 0.5f, "looptype", iTween.LoopType.none, "easytype", iTween.EaseType.linear));
			}
		} else {
			if(isNowMagicCap == true) {
				isNowMagicCap = false;
				iTween.ScaleTo (magicCap,iTween.Hash("scale", scaleMagicCap, "time", 0.1f, "looptype", iTween.LoopType.none));
			}
		}
	}
	
	// 스케일 출력/비출력
	private void ActiveScale(bool isScale) {
		// Numbers that are not active are skipped. A true argument pulses each number between its
		// cached scale and 1.1 times that scale, and a false argument settles it back.
		for(int i=0; i<Numbers.Length; i++) {
			if(Numbers[i].activeSelf) {
				if(isScale) {
                    iTween.ScaleTo (Numbers[i],iTween.Hash("scale", scaleNumbers[i]*SCALE_RATE, "time", 0.2f, "looptype", iTween.LoopType.pingPong, "easytype", iTween.EaseType.linear));
				} else {
                    iTween.ScaleTo (Numbers[i],iTween.Hash("scale", scaleNumbers[i], "time", 0.1f, "looptype", iTween.LoopType.none));
				}
			}
		}
	}
	
	// 손 터치 이펙트 활성화
	private IEnumerator ActiveEffHand_Touch(float delay) {
		yield return new WaitForSeconds (delay);
		Debug.Log ("EffHandTouch Enable");
		for (int i=0; i<EffHandTouches.Length; i++) {
			// Hint i is shown only while Numbers[i] is active, so the two arrays are paired by
			// index.
			if(EffHandTouches[i] != null && Numbers[i].activeSelf) {
				EffHandTouches[i].SetActive(true);
			}
		}
	}
	
	// 손 터치 이펙트 비활성화
	public void DeActiveEffHand_Touch() {
		Debug.Log ("EffHandTouch Disable");
		for(int i=0; i<EffHandTouches.Length; i++) {
			if(EffHandTouches[i] != null && EffHandTouches[i].activeSelf) {
				// Lets the effect reset itself through an optional ReSet_Prefab receiver before it
				// is hidden.
				EffHandTouches[i].SendMessage("ReSet_Prefab",SendMessageOptions.DontRequireReceiver);					
				EffHandTouches[i].SetActive(false);
			}
		}
	}
	
	// 다이얼로그 출력
	private void ActiveDialog(SCENE_TYPE type, float delayTime) {
		// Delayed form: the scene change runs after delayTime seconds through a coroutine.
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime) {
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}
	
	public void ActiveDialog(SCENE_TYPE type) {
		Debug.Log ("ActiveDialog type=" + type);
		// The idle timer is paused and zeroed here, then re-armed at the end, so each dialog gets
		// a fresh 10 s.
		isStart_WaitTime = false;
		waitTime = 0;
		
		switch (type) {
		case SCENE_TYPE.Start01:							//-- 설명 1
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		
		case SCENE_TYPE.Question01:						//-- 질의
		case SCENE_TYPE.Question02:						//-- 질의
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
            break;
        
        case SCENE_TYPE.Success01:						//-- O.X 텍스트
        case SCENE_TYPE.Success02:						//-- O.X 텍스트
        case SCENE_TYPE.Success03:						//-- O.X 텍스트
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
		break;
		
		case SCENE_TYPE.Result01:
		case SCENE_TYPE.Result02:
		case SCENE_TYPE.Result03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
		break;
		
		case SCENE_TYPE.Wait01:
			DialogData[(int)type].SetActive(true);
		break;
		
		case SCENE_TYPE.GameEnd:						//-- 세 문제 다 풀었으면
			// TheEnd makes Update and FixedUpdate return early, which stops input and the timer.
			sceneType = SCENE_TYPE.TheEnd;
			DialogData[(int)type].SetActive(true);
		break;
		
		case SCENE_TYPE.TheEnd:
			// Only logs; no dialog is shown.
			Debug.Log ("Game End~~~~~~~~~~~~~~~");
		break;
		}
		
		isStart_WaitTime = true;
	}
}
