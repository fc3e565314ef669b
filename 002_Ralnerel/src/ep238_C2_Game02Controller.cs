using UnityEngine;
using System.Collections;

public class ep238_C2_Game02Controller : MonoBehaviour 
{
	public GameObject[] questionDialog;
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	public GameObject[] waitDialog;

	public GameObject complete;

	public GameObject[] gameAction;

	public GameObject[] questionLineObj;
	public GameObject[] answerObj;

	public GameObject itemBack;
	public Transform[] itemBackPos;

	public GameObject[] cap2DSelect;
	Vector3[] originalScale2DSelect = new Vector3[2];

	public GameObject[] effStarStampTwo;

	public GameObject guideHandEff;
	public GameObject drumSound;
	public GameObject tamburineSound;
	public GameObject failSound;
	public GameObject successSound;
	public GameObject successSoundUI;
	public GameObject touchSound;
	public GameObject waitSound;
	public GameObject uiMoveObject;

	//2D 마우스 픽킹
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;

	public Camera cam;
	
	//터치 가능
	public bool isTouchEnable;
	public bool isTouchMove;

	//아이템백 지연 시간 체크
	private bool itemBackDelayBool;
	//  성공 지연 시간 체크
	private bool successDelayBool;
	private bool successTwoDelayBool;
	private bool successThreeDelayBool;
	//실패 지연 시간 체크
	private bool failActionDelayBool;

	private bool effActionBool;

	//정답 이펙트 변수
	private int answerCount;

	//문제 실행 횟수
	private int questionCount;

	//선택 넘버  
	private int selectNum;
	//게임 카운트
	private int gameCount;

	// 기다려요 체크 (게임 진행중 특정 시간 흐르면 기다려요 효과 나오기 위한 타임 체크)
	public float waitActionDelay;
	private bool bWaitAction;
	private bool bWaiting;

	// 게임 시작 이후 10초가 지나지 않는 이상 Update()에서 특정 시간 흐르면 기다려요 연출하는 부분 작동 안되도록 묶임
	// (하위 매 게임 시작할 때 마다 체크 타임 넣어줘야 한다는 점 주의. 함수는 이미 구현 되어 있으니 아래 참조해서 넣기)
	// <요약>
	// SetCheckTimeNow();   /  지금 이 시간부터 체크한다는 함수
	// SetCheckTimeMax();   /  체크하지 않는다는 함수
	//중복 부분 넣지 않게 설정
	private float checkTime = float.MaxValue;

	void Update()
	{
		if(isTouchEnable)
		{
			// checkTime starts at float.MaxValue, so this test stays false until something sets a
			// real time; while touch is disabled the else branch keeps pushing it to now, so the
			// idle count only runs while the child can answer.
			if(Time.time > checkTime + waitActionDelay)
			{
				bWaitAction = true;
				WaitActionStart();
				// Resetting the clock right away stops this block firing again every frame; the
				// next prompt comes at least waitActionDelay seconds later.
				SetCheckTimeNow();
				// Stop before start so only one WaitCheck loop is ever running; starting by name
				// is what lets StopCoroutine by name find it.
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");			
			}
		}
		else
		{
			SetCheckTimeNow();
		}
		
		// 터치 관련 부분
		if (Input.touchCount > 0) 
		{
			for (int ii = 0; ii < Input.touchCount; ++ii)
			{
				Touch touch = Input.GetTouch(ii);
				
				if(touch.phase == TouchPhase.Began)
				{
					if(isTouchEnable)
					{
						guideHandEff.SetActive(false);

					//2D
						var ray = cam.ScreenPointToRay(touch.position);
						
						if (Physics.Raycast(ray, out hit))
						{
							hitObj = hit.transform.gameObject;
							Debug.Log("hitObj.name  ::" + hitObj.name);
							
							for(int i=0; i<2; i++)
							{
								if(cap2DSelect[i].name == hitObj.name)
								{
									// Turning the sound object off then on restarts its playback
									// even if a previous tap is still playing.
									touchSound.SetActive(false);
									touchSound.SetActive(true);

									selectNum = i;
									Debug.Log("hitObj.name :: i ::" + i);

									// The correct choice for each round: round 0 expects index 1,
									// rounds 1 and 2 expect index 0. Any other gameCount falls
									// through and the tap does nothing.
									switch(gameCount)
									{
									case 0:
										if(selectNum == 1)
										{												
											SuccessSound();
										}
										else
										{										
											FailAction();
										}
										break;
									case 1:
										if(selectNum == 0)
										{
											SuccessSound();
										}
										else
										{
											FailAction();
										}
										break;
									case 2:
										if(selectNum == 0)
										{
											SuccessSound();
										}
										else
										{
											FailAction();
										}
										break;										
									}
								}
							}
						}
					}
				}
			}
		}
	}

	#region 함수 부분
	//성공 시 로직
	private void SuccessAction()
	{
		Debug.Log("SuccessAction SuccessAction");
		switch(gameCount)
		{
		case 0:
			gameAction[0].SetActive(true);
			break;
		case 1:
			gameAction[3].SetActive(true);
			break;
		case 2:
			gameAction[4].SetActive(true);
			break;			
		}
	}
	private void SuccessSound()
	{
		ItemBackBackAction();

		// Touch is disabled before TimeCheck starts, so a second tap cannot queue another success
		// while the delayed sequence runs.
		isTouchEnable = false;
		switch(gameCount)
		{
		case 0:
			successDelayBool = true;
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");			
			break;
		case 1:
			successTwoDelayBool = true;
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");			
			break;
		case 2:
			successThreeDelayBool = true;
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");			
			break;			
		}
	}
	private void SuccessSoundAction()
	{
		successSound.SetActive(true);

		// Random.Range with int bounds excludes the upper bound, so pick is 0 or 1.
		int pick = UnityEngine.Random.Range(0, 2);
		switch(gameCount)
		{
		case 0:
			if(pick == 0)
			{
				successDialog[3].SetActive(true);
			}
			else
			{
				successDialog[0].SetActive(true);
			}
			break;
		case 1:
			if(pick == 0)
			{
				successDialog[2].SetActive(true);
			}
			else
			{
				successDialog[0].SetActive(true);
			}
			break;
		case 2:
			if(pick == 0)
			{
				successDialog[2].SetActive(true);
			}
			else
			{
				successDialog[0].SetActive(true);
			}
			break;			
		}
	}

	//실패 시 로직
	private void FailAction()
	{
		Debug.Log("FailAction FailAction");

		isTouchEnable = false;
		failSound.SetActive(true);

		// dialogIndex is 0, 1 or 2, so failDialog needs at least three entries.
		int dialogIndex = UnityEngine.Random.Range(0, 3);
		failDialog[dialogIndex].SetActive(true);

		// Calls OnEnable on the tapped object again, which replays whatever it runs when enabled.
		cap2DSelect[selectNum].SendMessage("OnEnable");
		
		failActionDelayBool = true;

		// Restarting TimeCheck drops any sequence that was mid-wait in the old loop; only the
		// flags set before this call are acted on.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");				
	}

	private void ActionGuideEff()
	{
		if(gameCount == 0)
		{
			guideHandEff.SetActive(true);
		}
	}
	
	//질문이 나오고 사운드가 끝난 후에는 TouchEnable 활성화 
	private void QuestionSound()
	{
		int randomValue = UnityEngine.Random.Range(0, 2);
		questionDialog[randomValue].SetActive(true);

		QuestionEffLineView();
		isTouchEnable = true;
	}

	//질문의 라인 이펙트 출력
	private void QuestionEffLineView()
	{
		QusetitonEffLineOff();
		// questionCount is never reset here, so it must stay below the length of questionLineObj
		// (the off loop assumes 3).
		questionLineObj[questionCount].SetActive(true);
		questionCount++;
	}
	//질문의 이펙트 라인 출력 끄기 
	private void QusetitonEffLineOff()
	{
		for(int i=0; i<3; i++)
		{
			questionLineObj[i].SetActive(false);
		}
	}

	//정답 오브젝트 생성 해주기
	private void ViewAnswerObj()
	{
		successSoundUI.SetActive(true);
		QusetitonEffLineOff();//질문의 이펙트 라인 꺼주기
		answerObj[answerCount].SetActive(true);

		if(effActionBool)
		{
			effStarStampTwo[answerCount].SetActive(true);
		}

		// After six answers the count wraps to 0 and every later answer also shows its star stamp.
		answerCount++;
		if(answerCount == 6)
		{
			answerCount = 0;
			effActionBool = true;
		}
	}
	private void ViewAnswerObjOff()
	{
		for(int i=0; i<6; i++)
		{
			answerObj[i].SetActive(false);
		}
	}

	//첫번째 게임, 두번째 게임 금고 on 로직
	private void ItemBackViewAction()
	{
		uiMoveObject.SetActive(false);
		uiMoveObject.SetActive(true);		
		iTween.MoveTo(itemBack, iTween.Hash("position", itemBackPos[0].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));

		itemBackDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");				
	}
	//첫번째 게임, 두번째 게임 금고 back 로직
	private void ItemBackBackAction()
	{
		iTween.MoveTo(itemBack, iTween.Hash("position", itemBackPos[1].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
	void Start()
	{
		for(int i=0; i<2; i++)
		{
			originalScale2DSelect[i] = cap2DSelect[i].transform.localScale;
		}
	}	
	#endregion
	
	#region 카운트 관련
	private void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	private void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	#endregion

	#region 기다려요
	private void WaitActionStart()
	{
		if(bWaiting) return;

		bWaiting = true;
		
		for(int i=0; i<2; i++)
		{
			// PingPong scaling by 1.08 loops until WaitActionStop, which restores the scale saved
			// in Start.
			iTween.ScaleBy(cap2DSelect[i], iTween.Hash("x",1.08, "y", 1.08, "z", 1.08, "Time", 0.4f, "LoopType", "PingPong"));
		}
	}
	
	private void WaitActionStop()
	{
		// The bWaiting guard makes start and stop idempotent, so repeated calls neither stack
		// tweens nor restore scale twice.
		if(!bWaiting) return;

		bWaiting = false;
		
		for(int i=0; i<2; i++)
		{
			iTween.Stop(cap2DSelect[i]);
			cap2DSelect[i].transform.localScale = originalScale2DSelect[i];
		}
	}	
	#endregion
	#region 타이머 딜 타임 설정 
	//카운트 타임 체크
	private IEnumerator TimeCheck()
	{
		// One loop serves every delayed sequence; a flag chooses the branch and is cleared first,
		// so each request runs once.
		while(true)
		{
			if(itemBackDelayBool)
			{
				itemBackDelayBool = false;
				//금고 나타나는 연출 시간 1초
				yield return new WaitForSeconds(1f);
				isTouchEnable = true;
			}
			else if(successDelayBool)
			{
				successDelayBool = false;
				// Success timeline for round 0: sound and dialog at 0.5 s, action at 1 s, answers
				// cleared at 5 s, effect at 6 s, next question at 9.5 s.
				yield return new WaitForSeconds(.5f);
				SuccessSoundAction();				

				//성공 사운드 딜레이 후 실행 
				yield return new WaitForSeconds(.5f);	
				SuccessAction();
				
				//정답 오브젝트 넣어주기
				yield return new WaitForSeconds(4f);
				ViewAnswerObjOff();//정답 오브젝트 지워주기

				yield return new WaitForSeconds(1f);
				gameAction[2].SetActive(true);//개구리 약 올리는 효과

				//2번째 문제
				yield return new WaitForSeconds(3.5f);
				// QuestionSound re-enables touch before gameCount moves on, leaving a one-line
				// window where a tap would be judged against the old round.
				QuestionSound();
				gameCount += 1;
			}
			else if(successTwoDelayBool)
			{
				successTwoDelayBool = false;				
				yield return new WaitForSeconds(.5f);
				SuccessSoundAction();				
				
				//성공 사운드 딜레이 후 실행 
				yield return new WaitForSeconds(.5f);	
				SuccessAction();
				
				//정답 오브젝트 넣어주기
				yield return new WaitForSeconds(8f);

				QuestionSound();
				gameCount += 1;
			}
			else if(successThreeDelayBool)
			{
				successThreeDelayBool = false;				
				yield return new WaitForSeconds(.5f);
				SuccessSoundAction();				
				
				//성공 사운드 딜레이 후 실행 
				yield return new WaitForSeconds(.5f);					
				SuccessAction();
				
				//정답 오브젝트 넣어주기
				yield return new WaitForSeconds(12f);
				complete.SetActive(true);								
			}				
			else if(failActionDelayBool)
			{
				failActionDelayBool = false;				
				// After a wrong answer touch stays off for 2.3 s while the fail dialog plays.
				yield return new WaitForSeconds(2.3f);
				isTouchEnable = true;
			}
			yield return null;
		}
	}
	#endregion
	#region 기다려요 구현
	private IEnumerator WaitCheck()
	{
		while(true)
		{			
			if(bWaitAction)
			{
				bWaitAction = false;
				int ran = UnityEngine.Random.Range(0, 3);
				waitDialog[ran].SetActive(true);
				waitSound.SetActive(true);
				guideHandEff.SetActive(true);
				
				// The wait prompt shows for 0.8 s, then the idle clock restarts and the pulsing
				// stops.
				yield return new WaitForSeconds(0.8f);
				
				SetCheckTimeNow();
				WaitActionStop();
			}
			yield return null;
		}
	}		
	#endregion
}
