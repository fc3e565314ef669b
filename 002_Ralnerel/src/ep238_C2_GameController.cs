using UnityEngine;
using System.Collections;


public class ep238_C2_GameController : MonoBehaviour 
{
	public GameObject[] successAction;
	
	public GameObject[] questionDialog;
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	public GameObject[] waitDialog;

	public GameObject complete;

	public GameObject[] cap2DSelect;
	public GameObject itemBack;
	public Transform[] itemBackPos;

	public GameObject[] questionLineObj;


	public GameObject guideHandEff;
	public GameObject maracasSound;
	public GameObject failSound;
	public GameObject successSound;
	public GameObject successSoundUI;
	public GameObject touchSound;
	public GameObject triangleSound;
	public GameObject waitSound;
	public GameObject uiMoveObject;
	
	//정답 오브젝트 넣어주기
	public GameObject[] answerObj;
	
	public GameObject[] transGameObj;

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
	private bool successOneDelayBool;
	private bool successTwoDelayBool;
	private bool successThreeDelayBool;
	private bool successFourDelayBool;
	
	//실패 지연 시간 체크
	private bool failActionDelayBool;
	
	//아이템 뷰 애니메이션 체크
	private bool itemViewBool;

	//정답 이펙트 변수
	private int answerCount;
	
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
	
	private Vector3[] originalScale2DSelect = new Vector3[2];

	#region 함수 부분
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
			// Same idle pulse as the other game: 1.08 scale PingPong, undone by WaitActionStop
			// from the scale saved in Start.
			iTween.ScaleBy(cap2DSelect[i], iTween.Hash("x",1.08, "y", 1.08, "z", 1.08, "Time", 0.4f, "LoopType", "PingPong"));
		}
	}
	
	private void WaitActionStop()
	{
		if(!bWaiting) return;

		bWaiting = false;
		
		for(int i=0; i<2; i++)
		{
			iTween.Stop(cap2DSelect[i]);
			cap2DSelect[i].transform.localScale = originalScale2DSelect[i];
		}
	}	
	#endregion
	void Start()
	{
		for(int i=0; i<2; i++)
		{
			originalScale2DSelect[i] = cap2DSelect[i].transform.localScale;
		}
	}	
	
	void Update()
	{
		if(isTouchEnable)
		{
			// Idle test: checkTime is float.MaxValue until set, and the else branch keeps it at
			// now while touch is off, so the prompt needs waitActionDelay seconds of enabled,
			// untouched play.
			if(Time.time > checkTime + waitActionDelay)
			{
				bWaitAction = true;
				WaitActionStart();
				SetCheckTimeNow();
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

						// Any accepted tap, even one that hits nothing, stops the idle pulse here.
						WaitActionStop();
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
									touchSound.SetActive(false);
									touchSound.SetActive(true);

									selectNum = i;
									// Correct answers by round: rounds 0 and 2 expect index 1,
									// rounds 1 and 3 expect index 0. A gameCount of 4 or more
									// matches no case, so taps after completion are ignored.
									switch(gameCount)
									{
									case 0:
									case 2:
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
									case 3:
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
	
	//성공 시 로직
	private void SuccessAction()
	{
		switch(gameCount)
		{
		case 0:
			successAction[0].SetActive(true);
			break;
		case 1:
			successAction[1].SetActive(true);
			break;
		case 2:
			successAction[0].SetActive(true);
			break;
		case 3:
			successAction[3].SetActive(true);
			break;
		}
	}

	private void SuccessSound()
	{
		// Touch is disabled before the sequence so extra taps cannot start a second success.
		isTouchEnable = false;
		
		if(gameCount == 0)
		{
			successOneDelayBool = true;
			ItemBackBackAction();
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");			
		}
		else if(gameCount == 1)
		{
			successTwoDelayBool = true;
			ItemBackBackAction();
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");			
		}
		else if(gameCount == 2)
		{
			successThreeDelayBool = true;
			ItemBackBackAction();
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");			
		}
		else
		{
			successFourDelayBool = true;
			ItemBackBackAction();
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");			
		}
	}
	private void SuccessSoundAction()
	{
		successSound.SetActive(true);
		
		// ran is 0 or 1; the else branch uses successDialog[ran], so index 1 is shown there, and
		// index 0 comes from the ran == 0 branch in rounds 2 and 3.
		int ran = UnityEngine.Random.Range(0, 2);
		switch(gameCount)
		{
		case 0:
			successAction[0].SetActive(true);
			if(ran == 0)
			{
				successDialog[3].SetActive(true);
			}
			else
			{
				successDialog[ran].SetActive(true);
			}
			break;
		case 1:
			successAction[1].SetActive(true);
			if(ran == 0)
			{
				successDialog[2].SetActive(true);
			}
			else
			{
				successDialog[ran].SetActive(true);
			}
			break;
		case 2:
			successAction[0].SetActive(true);
			if(ran == 0)
			{
				successDialog[ran].SetActive(true);
			}
			else
			{
				successDialog[3].SetActive(true);
			}
			break;
		case 3:
			successAction[3].SetActive(true);
			if(ran == 0)
			{
				successDialog[ran].SetActive(true);
			}
			else
			{
				successDialog[2].SetActive(true);
			}
			break;
		}
	}
	
	//실패 시 로직
	private void FailAction()
	{
		isTouchEnable = false;
		failSound.SetActive(true);
		
		int ran = UnityEngine.Random.Range(0, 3);
		failDialog[ran].SetActive(true);
		
		cap2DSelect[selectNum].SendMessage("OnEnable");
		
		failActionDelayBool = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");				
	}
	
	private void QuestionSound()
	{
		int randomValue = UnityEngine.Random.Range(0, 2);
		questionDialog[randomValue].SetActive(true);
		
		QuestionEffLineView();
	}
	private void ActionGuideEff()
	{
		if(gameCount == 0)
		{
			guideHandEff.SetActive(true);
		}
	}
	//질문의 라인 이펙트 출력
	private void QuestionEffLineView()
	{
		QusetitonEffLineOff();
		// Reads answerCount, which ViewAnswerObj advances, so the question line shown follows the
		// number of answers placed; the off loop assumes twelve lines.
		questionLineObj[answerCount].SetActive(true);
	}
	//질문의 이펙트 라인 출력 끄기 
	private void QusetitonEffLineOff()
	{
		for(int i=0; i<12; i++)
		{
			questionLineObj[i].SetActive(false);
		}
	}
	//트리 모자 정답 이펙트 출력 끄기
	private void GameRoofOneViewOut()
	{
		// Hides the first six answer objects only; answers past index 5 stay as they are.
		for(int i=0; i<6; i++)
		{
			answerObj[i].SetActive(false);
		}
	}
	//정답 오브젝트를 보여주는 역할  //생성한 부분을 ON 시켜주는 역할 
	private void ViewAnswerObj()
	{
		QusetitonEffLineOff();//질문의 이펙트 라인 꺼주기
		answerObj[answerCount].SetActive(true);
		successSoundUI.SetActive(false);
		successSoundUI.SetActive(true);
		answerCount++;
	}
	
	//첫번째 게임, 두번째 게임 금고 on 로직
	private void ItemBackViewAction()
	{
		// Touch is enabled even when the item back is already shown; itemViewBool only blocks
		// repeating the move and the restart of TimeCheck.
		isTouchEnable = true;
		if(itemViewBool) return;
		
		itemViewBool = true;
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
		// Moves the item back only while it is shown, so successes keep the show and hide calls
		// paired.
		if(!itemViewBool) return;
		
		itemViewBool = false;
		iTween.MoveTo(itemBack, iTween.Hash("position", itemBackPos[1].position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}
	#endregion
	
	#region 타이머 딜 타임 설정 
	//카운트 타임 체크
	private IEnumerator TimeCheck()
	{
		while(true)
		{
			if(itemBackDelayBool)
			{
				itemBackDelayBool = false;
				
				//금고 나타나는 연출 시간 1초
				yield return new WaitForSeconds(1f);
				
				isTouchEnable = true;
			}
			else if(successOneDelayBool)
			{
				successOneDelayBool = false;
				// Each success runs sound at 0.5 s, the action at 2 s and the follow-up at 7 s;
				// the last round adds 1 s more before complete at 7.5 s.
				yield return new WaitForSeconds(.5f);
				SuccessSoundAction();
				
				//성공 사운드 딜레이 후 실행 
				yield return new WaitForSeconds(1.5f);	
				SuccessAction();
				
				//정답 오브젝트 넣어주기
				yield return new WaitForSeconds(5f);
				//2번째 문제
				gameCount++;
				QuestionSound();
			}
			else if(successTwoDelayBool)
			{
				successTwoDelayBool = false;				
				yield return new WaitForSeconds(.5f);
				SuccessSoundAction();
				
				//성공 사운드 딜레이 후 실행 
				yield return new WaitForSeconds(1.5f);	
				SuccessAction();
				
				//정답 오브젝트 넣어주기
				yield return new WaitForSeconds(5f);
				
				QusetitonEffLineOff();
				GameRoofOneViewOut();
				
				// Rounds 1 and 2 hand over to transGameObj without asking a question; touch stays
				// off until something else turns it back on.
				transGameObj[0].SetActive(true);
				gameCount += 1;
			}
			else if(successThreeDelayBool)
			{
				successThreeDelayBool = false;				
				yield return new WaitForSeconds(.5f);
				SuccessSoundAction();
				
				//성공 사운드 딜레이 후 실행 
				yield return new WaitForSeconds(1.5f);	
				SuccessAction();
				
				//정답 오브젝트 넣어주기
				yield return new WaitForSeconds(5f);
				
				QusetitonEffLineOff();
				transGameObj[1].SetActive(true);
				gameCount += 1;
			}
			else if(successFourDelayBool)
			{
				successFourDelayBool = false;				
				yield return new WaitForSeconds(.5f);
				SuccessSoundAction();
				
				//성공 사운드 딜레이 후 실행 
				yield return new WaitForSeconds(1.5f);	
				SuccessAction();
				
				//정답 오브젝트 넣어주기
				yield return new WaitForSeconds(4.5f);
				
				QusetitonEffLineOff();
				
				yield return new WaitForSeconds(1f);	
				complete.SetActive(true);	
				
				// gameCount reaches 4, which no tap case matches.
				gameCount += 1;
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
				// ran is 0 to 2, so waitDialog needs three entries.
				int ran = UnityEngine.Random.Range(0, 3);
				waitDialog[ran].SetActive(true);
				waitSound.SetActive(true);
				guideHandEff.SetActive(true);

				yield return new WaitForSeconds(0.8f);

				SetCheckTimeNow();
				WaitActionStop();				
			}
			yield return null;
		}
	}		
	#endregion
}
