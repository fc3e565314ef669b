using UnityEngine;
using System.Collections;

/// <summary>
/// Runs a two-round hat-matching game. In round 0 hat 0 must go on magician01, and in round 1 hat 1
/// must go on magician02. Coroutines for timing, idle hints and round results are started by name,
/// so StopCoroutine with the same string can restart each one cleanly.
/// </summary>
public class ep142_C1_Game03Controller : MonoBehaviour {

	public GameObject	guideSound;								//가이드 사운드		
	public GameObject[]	questionSound;							//문제 사운드
	public GameObject[]	successSound;							//문제 성공 사운드
	public GameObject[]	failSound01;							//문제 실패 사운드
	public GameObject[]	failSound02;							//문제 실패 사운드2
	public GameObject[]	waitSound;								//기다림 사운드
	public GameObject	endSound;								//게임 종료시 나오는 사운드
	public GameObject	magician01;								//마술사1
	public GameObject	magician02;								//마술사2
	public GameObject	touchHandEff;							//터치 손 이펙
	public GameObject	cameraMoveUI;							//UI모드 카메라 이동
	public GameObject	cameraMoveMain;							//메인 화면 카메라 이동
	public GameObject	blackWall;								//블랙벽	
	public GameObject	whiteWall;								//화이트벽
	public GameObject[]	fxAppear;								//마술 이펙트
	public GameObject[]	endFlowFx;								//종료 화면 이펙트	
	public GameObject[]	flowerObject;							//종료화면에 생기는 게임 꽃 오브젝트 단,도킹쓰는 화면은 지웠습니다.
	public GameObject[]	moveObject;								//이동 오브젝트(마술사)
	public GameObject[]	UIObject;								//UI overap 게임
	public GameObject	rightObject01;							//게임 종료시 오브젝트
	public GameObject	rightObject02;							//게임 종료시 오브젝트2
	public GameObject	endPos01;								//이동 마술사 모자 이동 시 이동 위치
	public GameObject	endPos02;								//이동 마술사 모자 이동 시 이동 위치			

	Plane	objPlane,objPlane3D;									//Plane 
	GameObject	target,target3D;									//터치 타겟(이동 모자)
	float	distance,distance3D;										//게임 플레이 높낮이 계산
	Ray		ray,ray3D;												//레이 캐스팅 광선 선언
	RaycastHit	hit;												//히트 변수 선언
	RaycastHit	hit3D;												
	GameObject	tempEff,tempEff3D;										//이펙트 변수
	GameObject	hitObj,hitObj3D;										//히트 오브젝트 이귿


	public Camera	cam;											//2D용 카메라
	public Camera	cam3D;											//3D용 카메라					
	public bool	isTouchEnable;											//터치사용 가능, 불가능 체크
	public bool isTouchMove;											//터치 오브젝트 이동 가능 체크
	
	public Transform	UIfront2D;										// UI 오버랩 시 앞 위치										
	public Transform 	UIback2D;										// UI 오버랩 시 뒷 위치
	
	bool	startDelayBool;											//시작 딜레이
	bool	scaleBool01,scaleBool02;									//모자 스케일 애니메이션 중복을 막기 위함
	bool	targetBool;												//이동 모자 크기를 잡기 위한 bool
	bool	touchDelayBool;											//터치 딜레이
	bool	failBool01,failBool02;										//라운드 실패
	bool	successActionBool;										//라운드 성공
	
	int selectNum;										//게임 체크 번호
	int	gameCount;												//게임 라운드 체크 번호
	
	//정답 오답 효과음 
	public GameObject	ui_GameFeedBack01;
	public GameObject	ui_GameFeedBack03;
	//이펙트 효과음
	public GameObject	minigame_shell_find;					//모자 이동 시 나오는 이펙트
	//터치 이펙트
	public GameObject	ui_touch_001;
	//마술 제시 이펙트 3D
	public GameObject	minigame_sandcastle_select;				//모자 선택 시 나오는 효과음 등... 이펙트 
	public GameObject	minigame_eyespy_yes;						//모자가 마술 상자 위에 놓이면 상자가 커지면서 나오는 이펙트
	public GameObject   buble_Down;
	

	public float	waitActionDelay;								//대기 동작 딜레이

	bool	bWaitAction;									//대기 동작
	bool	bWaiting; //UI가 동작중일 때
	float	checkTime = float.MaxValue;						//유저 확인 체크
	
	Vector3	[] originalScale = new Vector3[2];							//원래 스케일
	Vector3	[] originalPos = new Vector3[2];							//원래 위치
	Vector3	[] originalScaleMoveObj = new Vector3[2];					//움직이는 모자 기본 스케일

	void	SetCheckTimeNow()											//체크 타이머 시작
	{
		this.checkTime = Time.time;
	}

	void	SetCheckTimeMax()											//체크 타이머 무한 대기( 대기해야 할 부분에서는 이것)
	{
		this.checkTime = float.MaxValue;
	}	

	void QuestionSound(bool trueAndFalse)								//문제 사운드 
	{
		// The index is gameCount, so this must only be called while gameCount is 0 or 1.
		questionSound[gameCount].SetActive(trueAndFalse);
	}

	void Start () {
		originalScale[0] = magician01.gameObject.transform.localScale;	//원래 스케일 저장
		originalScale[1] = magician02.gameObject.transform.localScale;
		
		originalScaleMoveObj[0] = moveObject[0].gameObject.transform.localScale;	//원래 스케일 저장
		originalScaleMoveObj[1] = moveObject[1].gameObject.transform.localScale;
		
		startDelayBool = true;											//시작 딜레이 함수 활성화
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void PingPongAction01()												//핑퐁 애니메이션
	{
		if(!scaleBool01)												//scaleBool01 체크 후 실행 안하면
		{
			minigame_eyespy_yes.SetActive(true);						//효과음 실행
			// The box scales by 1.15 and back every 0.48s. The flag keeps MoveTouch, which runs
			// every frame, from stacking a new tween on each frame.
			iTween.ScaleBy(magician01, iTween.Hash("x",1.15f,"y", 1.15f, "z",1.15f,"Time",0.48f,"LoopType","PingPong"));	//핑팡이 실행
			scaleBool01 = true;											//핑팡 실행했다고 표시
		}
	}
	void PingPongAction02()												//핑퐁 애니메이션
	{
		if(!scaleBool02)												//scaleBool02 체크 후 실행 안하면
		{
			minigame_eyespy_yes.SetActive(true);						//효과음 실행
			iTween.ScaleBy(magician02, iTween.Hash("x",1.15f,"y", 1.15f, "z",1.15f,"Time",0.48f,"LoopType","PingPong"));	//핑팡이 실행
			scaleBool02 = true;											//핑팡 실행했다고 표시
		}
	}
	void PingPongActionStop01()											//핑퐁 애니메이션 중지
	{
		if(scaleBool01)												//scaleBool01 실행하고 있으면
		{
			minigame_eyespy_yes.SetActive(false);						//효과음 중지
			scaleBool01 = false;										//핑팡 중지 했다고 표시
			iTween.Stop(magician01);									//핑팡 중지
			// Stopping the tween leaves the box part-way through the pulse, so its scale saved in
			// Start is restored.
			magician01.transform.localScale = originalScale[0];			//스케일 원점으로 초기화
		}
	}
	void PingPongActionStop02()											//핑퐁 애니메이션 중지
	{
		if(scaleBool02)												//scaleBool02 실행하고 있으면
		{
			minigame_eyespy_yes.SetActive(false);							//효과음 중지
			scaleBool02 = false;											//핑팡 중지 했다고 표시
			iTween.Stop(magician02);										//핑팡 중지
			magician02.transform.localScale = originalScale[1];				//스케일 원점으로 초기화
		}
	}

	void Update () {

		if(isTouchEnable)													//터치 유무
		{
			// The idle hint only fires once checkTime + waitActionDelay seconds have passed while
			// touch is enabled. While touch is disabled, checkTime is pushed to now every frame,
			// so waiting for animations never counts as idle time. Also, float.MaxValue plus a
			// delay stays beyond Time.time, so SetCheckTimeMax holds the hint off.
			if(Time.time > checkTime + waitActionDelay)						//유저 체크 타임보다 waitActionDelay 이상이면
			{
				bWaitAction = true;											//대기 모션 시작
				
				// The timer is reset after firing, so the hint repeats every waitActionDelay
				// seconds for as long as the player stays idle.
				SetCheckTimeNow();
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		else {
			SetCheckTimeNow();
		}

		if (Input.GetMouseButtonDown (0) && isTouchEnable){					//처음 터치
			ray = cam.ScreenPointToRay (Input.mousePosition);				//2D 터치 카메라에서 쏴줌
			touchHandEff.SetActive(false);									//터치 손 오브젝트 중지
			if (Physics.Raycast (ray, out hit, 100f)) {						//터치 캐스팅 체크 (지정 단위 길이)
				QuestionSound(false);										//문제 사운드
				hitObj = hit.transform.gameObject;							//캐스팅으로 찾은 오브젝트 저장
				for(int i=0;i<2;i++)										//움직이는 오브젝트 Length만큼 반복
				{
					// Hats are matched by name, so every hat, magician and wall needs a unique
					// GameObject name for these checks to work.
					if(moveObject[i].name == hitObj.name)					//찾은 오브젝트가 움직이는 모자면
					{
						ui_touch_001.SetActive(false);						//ui_touch_001 중지
						ui_touch_001.SetActive(true);							//ui_touch_001 실행
						selectNum= i;											//게임 번호 보관	
						isTouchEnable = false;								//터치 불가능
						isTouchMove = true;									//터치무브 가능
						target = moveObject[selectNum];						//target 값에 움직이는 오브젝트 보관 (드래그시 사용)
						// The grabbed hat's collider is turned off so the drag raycasts hit the
						// boxes and walls behind it instead of the hat itself. It is turned back
						// on after release.
						target.collider.enabled = false;					//캐스팅 체크시 다른 오브젝트가 체크되고 있어 잠시 시킨 코딩으로 이것으로 되는 게임이 아니라면 skip
						SetCheckTimeNow();									//다른 애니메이션 실행 체크
					}
				}
			}
		}
		
		if (Input.GetMouseButton (0) && isTouchMove && target != null) {	//터치한 상태에서 이동
			MoveTouch();													//이동함수
			objectMoveAction();
			SetCheckTimeNow();												//다른 애니메이션 실행 체크
		}

		// ray3D and hit3D come from the last MoveTouch call, so the drop is judged on the pointer
		// position of the final drag frame.
		if (Input.GetMouseButtonUp (0) && isTouchMove) {					//마우스 버튼 뗄 때
			objectMoveStop();												//3D텍스트 커지는 것 중지
			PingPongActionStop01();											//상자 커지는 것 중지
			PingPongActionStop02();											//상자 커지는 것 중지
			if (Physics.Raycast (ray3D, out hit3D, 100f)) {					//3D 카메라로 쏜 광성
				hitObj3D = hit3D.transform.gameObject;						//캐스팅 값 셋
				if(hitObj3D != null)										//캐스팅으로 찾은 오브젝트가 null 이 아니라면
				{
					// In round 0 only hat 0 can succeed, and in round 1 only hat 1. A wrong hat
					// plays failSound01. The right hat in the wrong spot plays failSound02.
					switch(gameCount)										//1번 모자 이동 게임
					{
						case 0:
						if(selectNum == 0)									//놓은 모자가 1번 모자
						{
							if(hitObj3D.name == magician01.name)			//만일 마술사1번에 캐스팅되었다면
							{
								SuccessAction();							//성공액션 실행
							}
							else
							{
								FailSoundFxMove02();						//실패했을 경우 -> 같은 모자지만 틀린 위치인 경우
							}
						}
						else
						{
							FailSoundFxMove01();							//실패했을 경우 -> 틀린 모자
						}
						
						break;
						case 1:												//2번 모자 이동 게임
						if(selectNum == 0)									//놓은 모자가 1번 모자
						{
							FailSoundFxMove01();							//실패했을 경우 -> 틀린 모자
						}
						else
						{
							if(hitObj3D.name == magician02.name)			//만일 마술사2번에 캐스팅되었다면
							{
								SuccessAction();							//성공액션 실행
							}
							else
							{
								FailSoundFxMove02();						//실패했을 경우 -> 같은 모자지만 틀린 위치인 경우
							}
						}
						break;
					}
					// Touch stays off after a drop. failAndSuccessCheck turns it back on 1s after
					// a failure, or after the next round has been set up.
					isTouchMove = false;									//터치 움직임 불가능
					isTouchEnable = false;									//터치 불가능
					SetCheckTimeNow();										//다른 애니메이션 실행 체크
				}
				target.collider.enabled = true;								//머리 모자 원상 복귀
			}
		}
	}
	
	void SuccessAction()													//성공액션 -> 마술 실행
	{
		successSound[gameCount].SetActive(true);							//성공 사운드
		successActionBool = true;											//성공 액션 시작
		StopCoroutine("TimeCheck");											//진행 중인 터치 딜레이 중지
		StopCoroutine("failAndSuccessCheck");								//성공 실패 코루틴 체크에 따른 비즈니스로직 실행
		StartCoroutine("failAndSuccessCheck");
	}

	void FailSoundFxMove01()												//틀린 모자 사운드
	{
		failSound01[selectNum].SetActive(true);								//실패 사운드 1
		// originalPos is filled by UIOriginalPosSave, which TimeCheck calls 1s after the UI slides
		// in. A drop before that point would send the hat to a zero position.
		iTween.MoveTo(target,iTween.Hash("position",originalPos[selectNum],"time",0.5f,"easetype",iTween.EaseType.easeOutBack));	//타겟모자를 원래 위치로 보냄
		failBool01 = true;													//실패 bool 설정
		StopCoroutine("failAndSuccessCheck");
		StartCoroutine("failAndSuccessCheck");
	}
	
	void FailSoundFxMove02()												//같은 모자 틀린 위치에 놔두었을 때
	{
		failSound02[selectNum].SetActive(true);								//실패 사운드 2
		iTween.MoveTo(target,iTween.Hash("position",originalPos[selectNum],"time",0.5f,"easetype",iTween.EaseType.easeOutBack));	//타겟모자를 원래 위치로 보냄
		failBool02 = true;													//실패 bool 설정
		StopCoroutine("failAndSuccessCheck");
		StartCoroutine("failAndSuccessCheck");
	}
	void UIMoveFront()														//UI 오버랩 시 앞으로 위치시킴
	{
		buble_Down.SetActive(true);
		iTween.MoveTo(UIObject[0],iTween.Hash("position",UIfront2D.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		touchDelayBool = true;												//터치 딜레이 시작
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	void UIMoveBack()														//UI 오버랩 해제 시 뒤로 위치시킴
	{
		buble_Down.SetActive(false);
		iTween.MoveTo(UIObject[0],iTween.Hash("position",UIback2D.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
	}

	void MoveTouch()														//모자 이동 터치 함수
	{
		ray = cam.ScreenPointToRay (Input.mousePosition);					//2D 카메라 캐스팅
		ray3D = cam3D.ScreenPointToRay (Input.mousePosition);				//3D 카메라 캐스팅
		
		if(target != null)													//모자가 널이 아니면
		{
			// The plane faces -z and passes through the hat's current position, so the hat follows
			// the pointer in x and y while keeping its depth.
			objPlane = new Plane(Vector3.back, target.transform.position);	//Plane(움직일 평면)을 선언, Vector3.back은 -z축, 역방향이면 Vector3.forward으로 전환(Vector3.up, Vector3.right반대방향도 가능)
			ray = cam.ScreenPointToRay(Input.mousePosition);				//ray는 2D 카메라에서 마우스포지션, 게임뷰 위치로 따라오게 시킴
			objPlane.Raycast(ray, out distance);								//위에서 선언한 Plane과 Ray으를 비교하여 높낮이 체크
			Vector3 hitPos = ray.GetPoint(distance);							//hitPos 는 히트한 포지션 x,y,z이다
			Vector3 targetPos = new Vector3(hitPos.x,hitPos.y,hitPos.z);		//최종적으로 타겟 위치 잡을 벡터
			target.transform.position = targetPos;								//타겟 위치 잡기
		}
		if(target != null)													//위의 광선이 캐스팅 체크되고 있다면
		{
			if(Physics.Raycast (ray3D, out hit3D, 100f))
			{
				hitObj3D = hit3D.transform.gameObject;						//캐스팅 값 셋
				if(hitObj3D != null)										//캐스팅으로 찾은 오브젝트가 null 이 아니라면
				{
					if(hitObj3D.name == magician01.name)					//만일 마술사1번이면
					{
						PingPongActionStop02();								//2번 핑팡 멈춤
						PingPongAction01();									//1번 핑팡 실행
					}
					else if(hitObj3D.name == magician02.name)				//만일 마술사2번이면
					{
						PingPongActionStop01();								//1번 핑팡 멈춤
						PingPongAction02();									//2번 핑팡 실행
					}
					else if(hitObj3D.name == whiteWall.name)				//만일 흰 벽이면
					{
						PingPongActionStop01();								//1번 핑팡 멈춤
						PingPongActionStop02();								//2번 핑팡 멈춤
					}
					else													//그 밖에는 전부 멈춤
					{
						PingPongActionStop01();								//1번 핑팡 멈춤
						PingPongActionStop02();								//2번 핑팡 멈춤
					}
				}
			}
		}
	}

	void EndHatMoveTo()
	{
		iTween.MoveTo(magician01,iTween.Hash("position",endPos01.transform.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo(magician02,iTween.Hash("position",endPos02.transform.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
	}
	void EndMagicShow()
	{
		iTween.RotateAdd(rightObject01, iTween.Hash("y",20f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		iTween.RotateAdd(rightObject02, iTween.Hash("y",-20f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
	}
	void EndMagicShow02()
	{
		iTween.RotateAdd(rightObject01, iTween.Hash("y",-20f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		iTween.RotateAdd(rightObject02, iTween.Hash("y",20f,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));

		endFlowFx[0].SetActive(true);
		endFlowFx[1].SetActive(true);
	}
	void fxEffEndMagicShow()
	{
	}
	void UIOriginalPosSave()												//움직이는 모자의 원래 포지션 저장(터치 나왔을 때)
	{
		originalPos[0] = moveObject[0].transform.position;
		originalPos[1] = moveObject[1].transform.position;
	}



	void objectMoveAction()
	{
		if(!targetBool)														//targetBool이 false면 실행 (중복 실행 방지)
		{
			// Each drag grows the hat once to 1.1 times its scale over 0.1s. objectMoveStop
			// restores the scale saved in Start, so repeated drags never make the growth compound.
			iTween.ScaleTo(target,iTween.Hash("scale",target.transform.localScale*1.1f,"time",0.1f,"easeType",iTween.EaseType.easeOutBack));	//타겟 이펙트1미세하게 커짐
			targetBool = true;												//targetBool 실행되었다고 표시
		}
	}

	void objectMoveStop()													//타겟 이펙트1 미세하게 커지는 것 중지
	{
		iTween.Stop(target);												//중지
		moveObject[selectNum].transform.localScale = originalScaleMoveObj[selectNum];	//스케일 값 원래대로 넣기
		targetBool = false;													//targetBool 실행하지 않을 때
	}

	/// <summary>
	/// There is one loop for two delays. At game start it waits 1s and then plays the guide. After
	/// UIMoveFront it waits 1s, so the 0.5s slide has finished, then saves the hat positions, and
	/// after 2s more it enables touch.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(startDelayBool)
			{
				startDelayBool = false;										//시작 딜레이 중지
				yield return new WaitForSeconds(1f);						//시간 딜레이(1초 대기)
				guideSound.SetActive(true);									//가이드 사운드 실행
			}
			else if(touchDelayBool)											//터치 딜레이 시작
			{
				touchDelayBool = false;										//터치 딜레이 중지
				yield return new WaitForSeconds(1f);						//1초 대기
				UIOriginalPosSave();										//모자 위치 백업											
				yield return new WaitForSeconds(2f);						//2초 대기
				isTouchEnable = true;										//터치 사용 가능
			}
			yield return null;												//1프레임 대기
		}
	}

	IEnumerator failAndSuccessCheck()										//실패와 성공 코루틴 체크
	{
		while(true)															//무한 루프
		{
			if(failBool01)													//실패 1번
			{
				failBool01 = false;											//실패 1번 대기
				yield return new WaitForSeconds(1f);						//1초 대기
				isTouchEnable = true;										//터치 활성화
				objectMoveStop();											//타겟 Object 원상태 복구
			}
			else if(failBool02)												//실패 2번
			{
				failBool02 = false;											//실패 2번 대기
				yield return new WaitForSeconds(1f);						//1초 대기
				isTouchEnable = true;										//터치 활성화
				objectMoveStop();											//타겟 Object 원상태 복구
			}
			else if(successActionBool)										//성공 액션
			{
				successActionBool = false;									//성공 액션 대기
				// The solved hat is hidden and moved back before the camera switches, so it cannot
				// be seen jumping.
				moveObject[gameCount].SetActive(false);						//이동하는 mesh 숨김
				moveObject[gameCount].transform.position = originalPos[gameCount];	//원래 위치로 복귀
				yield return new WaitForSeconds(0.1f);						//0.1초 대기
				cameraMoveMain.SetActive(true);								//3D 카메라 Mesh 모드 이동
				UIMoveBack();												//UI가 원래 위치로 돌아감
				yield return new WaitForSeconds(0.3f);						//0.3초 대기
				fxAppear[gameCount].SetActive(true);						//2D 화면 정답 이펙트 실행
				if(gameCount == 0)											//1번 라운드 성공시
				{
					rightObject01.SetActive(true);							//이펙트 오브젝트1 나옴
				}
				else														//2번 라운드 성공시
				{
					rightObject02.SetActive(true);							//이펙트 오브젝트2 나옴
				}
				

				//장식하는 이펙트 나옴
				yield return new WaitForSeconds(3f);						//3초 대기
				// Going from 0 to 1 sets up the second round. Reaching 2 runs the ending, which
				// never re-enables touch.
				gameCount++;												//게임 카운트 증가
				if(gameCount<=1)											//게임 카운트로 1번째 라운드인지 구분하는 구문
				{ 
					// gameCount has already been increased, so gameCount-1 is the hat that was
					// just solved, and it is shown again.
					moveObject[gameCount-1].SetActive(true);				//모자1 mesh 다시 등장
					cameraMoveUI.SetActive(true);							//3D카메라 무브되었던 것을 원래 임무로 to 2D카메라
					yield return new WaitForSeconds(1f);					//1초 대기
					UIMoveFront();											//UI overap 시킴
					yield return new WaitForSeconds(0.5f);					//0.5초 대기
					QuestionSound(true);									//문제 사운드
					// Touch is enabled here while TimeCheck also enables it 3s after UIMoveFront,
					// so the second-round hats can be grabbed before their positions are saved
					// again.
					isTouchEnable = true;									//터치 가능하도록
				}
				else														//게임 구간이 전부 끝났을 때
				{
					isTouchEnable = false;									//터치 불가
					
					// The ending order is: boxes slide apart for 0.5s, then after 1s the wall
					// hides and the objects turn 20 degrees, after 0.6s they turn back and the
					// flow effects start, after 0.2s the flowers appear, and after 2s the end
					// voice plays.
					EndHatMoveTo();											//모자들 좌우 방향으로 이동
					yield return new WaitForSeconds(1f);					//1초 대기
					blackWall.SetActive(false);								//검은 벽 숨김
					EndMagicShow();											//마술 애니매이션 실행
					yield return new WaitForSeconds(0.6f);					//0.6초 기다림 (마술사 마술 실행 시간)
					EndMagicShow02();										//마술 애니매이션 실행2
					yield return new WaitForSeconds(0.2f);					//0.2초 대기
					flowerObject[0].SetActive(true);						//꽃1 아래에서 tween으로 나타나게 시킴
					flowerObject[1].SetActive(true);						//꽃2 아래에서 tween으로 나타나게 시킴
					yield return new WaitForSeconds(2f);					//2초 대기
					endSound.SetActive(true);								//종료 음성
				}
			}
			yield return null;												//1프레임 대기
		}
	}
	IEnumerator WaitCheck()													//안움직일 때 액션 체크 (대기시간)
	{
		while(true)
		{
			if(bWaitAction)
			{
				// The flag is cleared before yielding, so a single idle trigger plays the question
				// and the hand only once.
				bWaitAction = false;										//2일 대기를 쓰면 또 다시 실행 하므로 false로 대기 불능 상태로 만듬
				int random = Random.Range(0,2);								//어떤 마술을 나라나게 할것인지 체크
				QuestionSound(true);										//문제 사운드
				yield return new WaitForSeconds(1f);						//1초 대기
				// The hand stays visible until the next press, which hides it.
				touchHandEff.SetActive(true);								//터치 손 보여줌
				SetCheckTimeNow();											//유저 체크 딜레이 새로 고침
			}
			yield return null;												//1프레임 대기
		}
	}
}
