/*
 * Runs a five-round touch game around three animated books: each round plays a question, slides a
 * panel of pieces in, and waits for the player to touch the right object by raycast. The TimeCheck
 * coroutine drives progress by watching one-shot flags and playing a timed sequence for whichever
 * is set. Start, ReStart, GameSelectTwo, FailAction and SuccessAction each set a flag and restart
 * that coroutine. gameCountIndex, the round number, picks the piece array, sounds and book
 * animations each step uses. Rounds 0–2 shuffle three pieces, round 3 uses two fixed pieces, and
 * round 4 is played by AutoAction before the ending effects.
 */
using UnityEngine;
using System.Collections;

public class ep126_C1_gameController2 : MonoBehaviour
{
	
	/// <summary>
	/// Indexed by gameCountIndex (0–4): ViewUIMove shows the current round's entry and
	/// ViewUIMoveOut hides it.
	/// </summary>
	public GameObject[] gameUi;								
	/// <summary>
	/// uiBack is the panel tweened between its saved position and viewUiPos; Obj becomes the parent
	/// of a piece once it is picked correctly.
	/// </summary>
	public GameObject uiBack ,Obj;							
	
	/// <summary>
	/// Three pieces each for rounds 0, 1 and 2; GameSetting captures their local positions and
	/// RandomBookPage, RandomBookPage2 and RandomBookPage3 shuffle them among those positions.
	/// </summary>
	public GameObject[] gameUi01Obj;						
	public GameObject[] gameUi02Obj;						
	public GameObject[] gameUi03Obj;						
	/// <summary>
	/// Round 3 uses two pieces that are never shuffled, so slot index and array index are the same
	/// there.
	/// </summary>
	public GameObject[] gameUi04Obj;						
	/// <summary>
	/// Single piece for round 4, which AutoAction completes without a touch.
	/// </summary>
	public GameObject gameUi05Obj;							
	
	/// <summary>
	/// Hit names are compared against these five; the entry whose index equals gameCountIndex is
	/// the correct touch for that round.
	/// </summary>
	public GameObject[] bookPageObj;						
	public GameObject openMusicBox;							
	
	public GameObject guideSound, orderSound;				
	/// <summary>
	/// questionSound, successSound and waitSound are indexed by gameCountIndex; failSound is picked
	/// by FailIndexSound.
	/// </summary>
	public GameObject[] questionSound, successSound, failSound, waitSound;		
	public GameObject endAction, openBookAction;			
	/// <summary>
	/// uiOriginalPos[i] holds piece i's starting local position, which the shuffle reuses as slot
	/// i; uiBoolCheck marks pieces already placed during a shuffle.
	/// </summary>
	Vector3[] uiOriginalPos = new Vector3[3];				
	bool[] uiBoolCheck = new bool[3];						
	
	public Animator bookAnimaTor, bookAnimaTor2, bookAnimaTor3;	
	public GameObject[] bookEnable;						
	public GameObject successViewPos;						
	public GameObject successEndViewPos, sunShine, viewUiPos;	
	/// <summary>
	/// Blink effects per slot: waitTouchEff for the three-piece rounds, waitTouchEff2 for round 3.
	/// </summary>
	public GameObject[] waitTouchEff;						
	public GameObject[] bookRightPage, bookLeftPage, bookLeftEnablePage, bookRightEnablePage;	
	public GameObject fxAppear;							
	public GameObject[] waitTouchEff2;						
	public GameObject cameraOutMove;						
	public GameObject cameraInMove, cameraFirstMove;		
	public GameObject bookPageSound;						
	public GameObject shellFindSound, touchFailSound;		
	public GameObject buttonStart01Sound;					
	public GameObject mapStartnew, newEpisode;				
	public GameObject[] effCenterRadiation;				
	
	//아이템 터치
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Last object hit by the raycast; the round 0–3 branches of FailAction and SuccessAction, and
	/// starStampEff, read it.
	/// </summary>
	private GameObject hitObj;
	public Camera cam;
	/// <summary>
	/// Gates touch input and the idle timer; the TimeCheck sequences set it true and both success
	/// and failure set it false.
	/// </summary>
	public bool isTouchEnable;								
	/// <summary>
	/// Per slot, true once that slot was touched wrongly this round; lit effects skip such slots
	/// and FailAction reacts to each slot only once.
	/// </summary>
	bool[] touchCheck = new bool[3];						
	
	//결과에 따른 사운드 구분
	bool startDelay, failActionDelay, successActionDelay;	
	/// <summary>
	/// gameCountIndex runs from 0 to 4 and is only ever increased; selectIndex is the slot
	/// SuccessAction matched, reused later by SuccessMoveTo and SuccessActionEnd.
	/// </summary>
	int gameCountIndex, touchSelectIndex, selectIndex;	
	bool[] randomBool = new bool[3];						
	/// <summary>
	/// randomArray maps each slot to the piece placed there; randomIndex is the shuffle's working
	/// pick.
	/// </summary>
	int[] randomArray = new int[3];						
	int randomIndex;										
	/// <summary>
	/// One-shot flags, each cleared as soon as its branch in TimeCheck or AutoAction starts, so a
	/// sequence runs once per setting.
	/// </summary>
	bool reStartDelay, reStartTwoSelect, autoActionDelay;	
	
	//ui위치 복구
	Vector3 gameUiOriginalPos;								
	
	//대기 체크
	public float waitActionDelay = 0.0f;					
	/// <summary>
	/// checkTime is the reference time Update compares against waitActionDelay; bWaitAction hands a
	/// due prompt to WaitCheck.
	/// </summary>
	bool bWaitAction = false, bWaiting = false;				
	float checkTime = float.MaxValue;						
	int waitCount = 0;										
	
	//별스탬프
	public GameObject effStarStamp;						
	/// <summary>
	/// Spawns a copy of the stamp effect at the touched object's position with the prefab's local
	/// rotation, so hitObj must come from the current touch.
	/// </summary>
	void starStampEff()										
	{
		GameObject go = Instantiate(effStarStamp,hitObj.transform.position,effStarStamp.transform.localRotation) as GameObject ;
		go.SetActive(true);
	}
	
	
	//터치 체크
	void SetCheckTimeNow(){									
		checkTime = Time.time;
	}
	
	void SetCheckTimeMax(){									
		checkTime = float.MaxValue;
	}	
	
	/// <summary>
	/// Polls every frame; when bWaitAction is set it clears it, waits one second and plays the idle
	/// prompt.
	/// </summary>
	IEnumerator WaitCheck()  
	{
		while (true)
		{
			if (bWaitAction)
			{
				bWaitAction = false;
				yield return new WaitForSeconds(1.0f);
				WaitAction();
			}
			yield return null;
		}
	}
	
	//앞표지 Ui 나오기전 나타나는 효과
	void FxAppearCreate()
	{
		GameObject fx = Instantiate(fxAppear, fxAppear.transform.position, Quaternion.identity) as GameObject;
		fx.SetActive(true);
	}
	
	
	// Use this for initialization
	void Start ()
	{
		// startDelay is set before TimeCheck starts, so the coroutine's first pass runs the
		// opening sequence; gameUiOriginalPos, saved here once, is where ViewUIMoveOut returns
		// uiBack.
		cameraFirstMove.SetActive(true);
		GameSetting();
		gameUiOriginalPos = uiBack.transform.position;
		startDelay = true;
		// Stopping by name before starting keeps a single TimeCheck alive and abandons any
		// sequence the old instance was still waiting in; every flag setter below does the same.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void ReStart()
	{
		// Moves to the next round and reloads its piece positions; the restarted TimeCheck then
		// runs the reStartDelay sequence.
		gameCountIndex++;
		GameSetting();
		reStartDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void GameSetting()//초기 셋팅
	{
		// Only rounds 0–2 refresh uiOriginalPos; later rounds keep the previous values while the
		// per-slot flags are still cleared. This must run before the round's shuffle, which reads
		// both arrays.
		for (int i=0; i<3; i++)
		{
			if(gameCountIndex == 0)
			{
				uiOriginalPos[i] = gameUi01Obj[i].transform.localPosition;
			}
			else if(gameCountIndex == 1)
			{
				uiOriginalPos[i] = gameUi02Obj[i].transform.localPosition;
			}
			else if(gameCountIndex == 2)
			{
				uiOriginalPos[i] = gameUi03Obj[i].transform.localPosition;
			}
			
			uiBoolCheck[i] = false;
			touchCheck[i] = false;
		}
	}
	
	
	void RandomBookPage()//랜덤 북 색상 페이지 세팅
	{
		// The int overload excludes 3, so the first pick is 0, 1 or 2, and only that pick is
		// random; later slots take the lowest unplaced piece. With first pick 1: slot 0 gets piece
		// 1, slot 1 gets piece 0, slot 2 gets piece 2, so randomArray is {1,0,2}. Pick 2 gives
		// {2,0,1}; pick 0 gives {0,1,2}.
		randomIndex = Random.Range(0, 3);
		for (int i=0; i<3; i++)
		{
			if(uiBoolCheck[randomIndex] == false)
			{
				gameUi01Obj[randomIndex].transform.localPosition = uiOriginalPos[i];
				uiBoolCheck[randomIndex] = true;
			}
			else
			{
				RanDomArrary();
				gameUi01Obj[randomIndex].transform.localPosition = uiOriginalPos[i];
				uiBoolCheck[randomIndex] = true;
			}
			
			Debug.Log("randomIndex randomIndex ::" + randomIndex);
			
			// Touch lookups search slots and reach pieces through this mapping.
			randomArray[i] = randomIndex;
		}
	}
	
	void RandomBookPage2()//랜덤 북 색상 페이지 세팅
	{
		// Same shuffle as RandomBookPage, applied to the round 1 pieces.
		randomIndex = Random.Range(0, 3);
		for (int i=0; i<3; i++)
		{
			if(uiBoolCheck[randomIndex] == false)
			{
				gameUi02Obj[randomIndex].transform.localPosition = uiOriginalPos[i];
				uiBoolCheck[randomIndex] = true;
			}
			else
			{
				RanDomArrary();
				gameUi02Obj[randomIndex].transform.localPosition = uiOriginalPos[i];
				uiBoolCheck[randomIndex] = true;
			}
			
			Debug.Log("randomIndex randomIndex ::" + randomIndex);
			randomArray[i] = randomIndex;
		}
	}
	
	void RandomBookPage3()//랜덤 북 색상 페이지 세팅
	{
		// Same shuffle, applied to the round 2 pieces.
		randomIndex = Random.Range(0, 3);
		for (int i=0; i<3; i++)
		{
			if(uiBoolCheck[randomIndex] == false)
			{
				gameUi03Obj[randomIndex].transform.localPosition = uiOriginalPos[i];
				uiBoolCheck[randomIndex] = true;
			}
			else
			{
				RanDomArrary();
				gameUi03Obj[randomIndex].transform.localPosition = uiOriginalPos[i];
				uiBoolCheck[randomIndex] = true;
			}
			
			Debug.Log("randomIndex randomIndex ::" + randomIndex);
			randomArray[i] = randomIndex;
		}
	}
	
	void RanDomArrary()
	{
		// Sets randomIndex to the lowest piece not yet placed; if every piece is placed,
		// randomIndex is left as it was.
		for (int i=0; i<3; i++)
		{
			if(uiBoolCheck[i] == false)
			{
				randomIndex = i;
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (isTouchEnable)
		{
			
			// The else branch resets checkTime every frame while touch is off, so the countdown
			// starts when touch opens. With waitActionDelay 10, the first prompt plays about 11 s
			// later, then one every 10 s while idle, since checkTime is reset here.
			if (Time.time > checkTime + waitActionDelay)//일정시간터치대기후 연출
			{
				bWaitAction = true;
				SetCheckTimeNow();
				// Restarting drops any one-second wait still pending from an earlier timeout.
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		else
		{
			SetCheckTimeNow();
		}
		
		
		
		if (Input.GetMouseButtonDown(0) && isTouchEnable == true)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			// Rays reach 100 units; a miss leaves touch enabled.
			if (Physics.Raycast(ray, out hit, 100))
			{
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
				
				// bookPageObj needs at least five entries; hits on objects not in it do nothing.
				for (int i=0; i<5; i++)
				{
					if(bookPageObj[i].name == hitObj.name)
					{
						touchSelectIndex = i;
						
						if(gameCountIndex == touchSelectIndex)
						{
							Debug.Log("success");
							isTouchEnable = false;
							SuccessAction();
							// Turning it off and on makes the object enable again even if it was
							// still active from an earlier touch.
							shellFindSound.SetActive(false);
							shellFindSound.SetActive(true);
							
							starStampEff();
							
						}
						else
						{
							Debug.Log("fail");
							// A wrongly touched object's name must have an integer as its third
							// underscore-separated part; a name like a_b_4 yields 4.
							int failIndex = int.Parse(hitObj.name.Split('_')[2]);
							Debug.Log("index index ::" + failIndex);
							isTouchEnable = false;
							FailAction(failIndex);
							touchFailSound.SetActive(false);
							touchFailSound.SetActive(true);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Finds the touched piece's slot through randomArray and reacts only on that slot's first
	/// wrong touch: effects off, OnEnable re-run by message, fail sound. failActionDelay then
	/// relights the remaining effects and reopens touch after one second.
	/// </summary>
	void FailAction(int failIndex)
	{
		switch(gameCountIndex)
		{
			
		case 0:
			for (int i=0; i<3; i++)
			{
				if(gameUi01Obj[randomArray[i]].name == hitObj.name)
				{
					Debug.Log("iii ::" + i);
					if(touchCheck[i] == false)
					{
						TouchEffectOff();
						touchCheck[i] = true;
						// SendMessage calls OnEnable on every script of that object;
						// DontRequireReceiver keeps it silent when there is none.
						gameUi01Obj[randomArray[i]].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
						FailIndexSound(failIndex);
					}
				}
			}
			isTouchEnable = false;
			break;
		case 1:
			for (int i=0; i<3; i++)
			{
				if(gameUi02Obj[randomArray[i]].name == hitObj.name)
				{
					Debug.Log("iii ::" + i);
					if(touchCheck[i] == false)
					{
						touchCheck[i] = true;
						TouchEffectOff();
						gameUi02Obj[randomArray[i]].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
						FailIndexSound(failIndex);
					}
				}
			}
			isTouchEnable = false;
			break;
		case 2:
			for (int i=0; i<3; i++)
			{
				if(gameUi03Obj[randomArray[i]].name == hitObj.name)
				{
					Debug.Log("iii ::" + i);
					if(touchCheck[i] == false)
					{
						touchCheck[i] = true;
						TouchEffectOff();
						gameUi03Obj[randomArray[i]].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
						FailIndexSound(failIndex);
					}
				}
			}
			isTouchEnable = false;
			break;
		// Round 3 checks the two fixed pieces directly; whichever is touched, the message goes to
		// gameUi04Obj[1].
		case 3:
			for (int i=0; i<2; i++) 
			{
				if(gameUi04Obj[i].name == hitObj.name)
				{
					Debug.Log("iii ::" + i);
					if(touchCheck[i] == false)
					{
						touchCheck[i] = true;	
						TouchEffectOff2();
						gameUi04Obj[1].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
						FailIndexSound(failIndex);
					}
				}
			}
			isTouchEnable = false;
			break;
		case 4:
			break;
		}
		
		failActionDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void FailIndexSound(int failIndex)
	{
		// Only 3, 4 and 5 play a sound: 3 uses failSound[0], 4 uses failSound[2], 5 uses
		// failSound[1].
		switch(failIndex)
		{
			//1,2페이지는 바로 넘어갈때.. 줄테니 3번부터 재생해줘
			//0,1,2
			
		case 3:
			failSound[0].SetActive(true);
			break;
		case 4:
			failSound[2].SetActive(true);
			break;
		case 5:
			failSound[1].SetActive(true);
			break;
		}		
	}
	/// <summary>
	/// Stores the touched piece's slot in selectIndex, moves it under Obj, slides the panel out and
	/// tweens the piece to successViewPos over one second. If no slot matches, selectIndex keeps
	/// its previous value. Round 4 needs no hit, which lets AutoAction finish the last round.
	/// </summary>
	void SuccessAction()
	{
		switch(gameCountIndex)
		{
		case 0:
			for (int i=0; i<3; i++) 
			{
				if(gameUi01Obj[randomArray[i]].name == hitObj.name)
				{
					Debug.Log("iii ::" + i);
					selectIndex = i;
					TouchEffectOff();
					gameUi01Obj[randomArray[selectIndex]].transform.parent = Obj.transform;
					ViewUIMoveOut();
				}
			}
			iTween.MoveTo(gameUi01Obj[randomArray[selectIndex]], successViewPos.transform.position, 1f);
			break;
		case 1:
			for (int i=0; i<3; i++) 
			{
				if(gameUi02Obj[randomArray[i]].name == hitObj.name)
				{
					Debug.Log("iii ::" + i);
					selectIndex = i;
					TouchEffectOff();
					gameUi02Obj[randomArray[selectIndex]].transform.parent = Obj.transform;
					ViewUIMoveOut();
				}
			}
			iTween.MoveTo(gameUi02Obj[randomArray[selectIndex]], successViewPos.transform.position, 1f);
			break;
		case 2:
			for (int i=0; i<3; i++) 
			{
				if(gameUi03Obj[randomArray[i]].name == hitObj.name)
				{
					Debug.Log("iii ::" + i);
					selectIndex = i;
					TouchEffectOff();
					gameUi03Obj[randomArray[selectIndex]].transform.parent = Obj.transform;
					ViewUIMoveOut();
				}
			}
			iTween.MoveTo(gameUi03Obj[randomArray[selectIndex]], successViewPos.transform.position, 1f);
			break;
		case 3:
			for (int i=0; i<2; i++) 
			{
				if(gameUi04Obj[i].name == hitObj.name)
				{
					Debug.Log("iii ::" + i);
					selectIndex = i;
					TouchEffectOff2();
					gameUi04Obj[0].transform.parent = Obj.transform;
					ViewUIMoveOut();
				}
			}
			iTween.MoveTo(gameUi04Obj[selectIndex], successViewPos.transform.position, 1f);
			break;
		case 4:
			gameUi05Obj.transform.parent = Obj.transform;
			ViewUIMoveOut();
			iTween.MoveTo(gameUi05Obj, successViewPos.transform.position, 1f);
			break;			
		}
		successActionDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Run by TimeCheck after SuccessAction: moves and scales the chosen piece to successEndViewPos
	/// over one second and plays the round's success sound.
	/// </summary>
	void SuccessMoveTo()
	{
		switch(gameCountIndex)
		{
		case 0:
			iTween.MoveTo(gameUi01Obj[randomArray[selectIndex]], successEndViewPos.transform.position, 1f);
			iTween.ScaleTo(gameUi01Obj[randomArray[selectIndex]], iTween.Hash("scale", successEndViewPos.transform.localScale, "time", 1f));
			successSound[gameCountIndex].SetActive(true);	
			break;
		case 1:
			iTween.MoveTo(gameUi02Obj[randomArray[selectIndex]], successEndViewPos.transform.position, 1f);
			iTween.ScaleTo(gameUi02Obj[randomArray[selectIndex]], iTween.Hash("scale", successEndViewPos.transform.localScale, "time", 1f));
			successSound[gameCountIndex].SetActive(true);	
			break;
		case 2:
			iTween.MoveTo(gameUi03Obj[randomArray[selectIndex]], successEndViewPos.transform.position, 1f);
			iTween.ScaleTo(gameUi03Obj[randomArray[selectIndex]], iTween.Hash("scale", successEndViewPos.transform.localScale, "time", 1f));
			successSound[gameCountIndex].SetActive(true);	
			break;
		case 3:			
			iTween.MoveTo(gameUi04Obj[selectIndex], successEndViewPos.transform.position, 1f);
			iTween.ScaleTo(gameUi04Obj[selectIndex], iTween.Hash("scale", successEndViewPos.transform.localScale, "time", 1f));
			successSound[gameCountIndex].SetActive(true);	
			break;
		case 4:
			iTween.MoveTo(gameUi05Obj, successEndViewPos.transform.position, 1f);
			iTween.ScaleTo(gameUi05Obj, iTween.Hash("scale", successEndViewPos.transform.localScale, "time", 1f));
			successSound[gameCountIndex].SetActive(true);	
			break;			
		}
	}
	
	void SuccessActionEnd()//성공에 따른 페이지 색상 적용 처리
	{
		// Rounds 0–1 reveal bookRightPage entries, rounds 2–4 bookRightEnablePage entries.
		switch(gameCountIndex)
		{
			
		case 0:
			gameUi01Obj[randomArray[selectIndex]].SetActive(false);
			bookRightPage[0].SetActive(true);
			break;
		case 1:
			gameUi02Obj[randomArray[selectIndex]].SetActive(false);
			bookRightPage[1].SetActive(true);
			break;
		case 2:
			gameUi03Obj[randomArray[selectIndex]].SetActive(false);
			bookRightEnablePage[0].SetActive(true);
			break;
		case 3:
			gameUi04Obj[selectIndex].SetActive(false);
			bookRightEnablePage[1].SetActive(true);
			break;
		case 4:
			gameUi05Obj.SetActive(false);
			bookRightEnablePage[2].SetActive(true);
			break;
			
		}
		
		
	}
	
	/// <summary>
	/// Tweens uiBack to viewUiPos over one second and shows the current round's panel.
	/// </summary>
	void ViewUIMove()
	{
		cameraOutMove.SetActive(true);
		iTween.MoveTo(uiBack, iTween.Hash("position", viewUiPos.transform.position, "time", 1f));
		gameUi[gameCountIndex].SetActive(true);
	}
	
	void ViewUIMoveOut()
	{
		iTween.MoveTo(uiBack, iTween.Hash("position", gameUiOriginalPos, "time", 1f));
		gameUi[gameCountIndex].SetActive(false);
	}
	
	/// <summary>
	/// The integer argument goes to the receiver; pages without the method ignore the message.
	/// </summary>
	void SuccessTextureChange()
	{
		switch(gameCountIndex)
		{
		case 0:
			bookLeftPage[0].SendMessage("ChangeMaterial0",0, SendMessageOptions.DontRequireReceiver);
			break;
		case 1:
			bookLeftPage[1].SendMessage("ChangeDoubleAction",0, SendMessageOptions.DontRequireReceiver);
			bookLeftPage[2].SendMessage("ChangeDoubleAction",0, SendMessageOptions.DontRequireReceiver);
			
			bookRightPage[0].SendMessage("ChangeMaterial0",0, SendMessageOptions.DontRequireReceiver);			
			bookRightPage[1].SendMessage("ChangeMaterial0",0, SendMessageOptions.DontRequireReceiver);
			break;
		case 2:
			bookLeftPage[2].SendMessage("ChangeDoubleAction",0, SendMessageOptions.DontRequireReceiver);
			break;
		case 3:
			bookLeftPage[1].SendMessage("ChangeDoubleAction",1, SendMessageOptions.DontRequireReceiver);	
			bookLeftPage[0].SendMessage("ChangeMaterial0",1, SendMessageOptions.DontRequireReceiver);
			
			bookRightPage[0].SendMessage("ChangeMaterial0",1, SendMessageOptions.DontRequireReceiver);				
			break;
		case 4:
			break;
			
		}
	}
	
	/// <summary>
	/// An action call clears LoopAction, sets Action and picks ActionType; its hold call does the
	/// reverse with LoopActionType. TimeCheck pairs 5 with 8, 6 with 9 and 7 with 10, half a second
	/// apart.
	/// </summary>
	void BookAnimatorFirst()//책 열기1
	{
		bookAnimaTor.SetBool("LoopAction", false); 
		bookAnimaTor.SetBool("Action", true);
		bookAnimaTor.SetFloat("ActionType", 5);
	}
	
	void BookAinmatoFirstOpened()//책 열린상태로 유지
	{
		bookAnimaTor.SetBool("LoopAction", true); 
		bookAnimaTor.SetBool("Action", false);
		bookAnimaTor.SetFloat("LoopActionType", 8);
	}
	
	void BookAnimator()//책 열기1
	{
		bookAnimaTor.SetBool("LoopAction", false); 
		bookAnimaTor.SetBool("Action", true);
		bookAnimaTor.SetFloat("ActionType", 6);
	}
	
	void BookAinmatoPageOpened()//책 열린상태로 유지
	{
		bookAnimaTor.SetBool("LoopAction", true); 
		bookAnimaTor.SetBool("Action", false);
		bookAnimaTor.SetFloat("LoopActionType", 9);
	}
	
	void BookAnimatorEnd()//책 닫기
	{
		bookAnimaTor.SetBool("LoopAction", false); 
		bookAnimaTor.SetBool("Action", true);
		bookAnimaTor.SetFloat("ActionType", 7);
	}
	
	void BookAinmatoPageEnd()//책 닫은상태로 유지
	{
		bookAnimaTor.SetBool("LoopAction", true); 
		bookAnimaTor.SetBool("Action", false);
		bookAnimaTor.SetFloat("LoopActionType", 10);
	}
	
	/// <summary>
	/// Same parameter pattern, applied to bookAnimaTor2.
	/// </summary>
	void BookAnimatorFirst2()//책 열기1
	{
		bookAnimaTor2.SetBool("LoopAction", false); 
		bookAnimaTor2.SetBool("Action", true);
		bookAnimaTor2.SetFloat("ActionType", 5);
	}
	
	void BookAinmatoFirstOpened2()//책 열린상태로 유지
	{
		bookAnimaTor2.SetBool("LoopAction", true); 
		bookAnimaTor2.SetBool("Action", false);
		bookAnimaTor2.SetFloat("LoopActionType", 8);
	}
	
	void BookAnimator2()//책 열기1
	{
		bookAnimaTor2.SetBool("LoopAction", false); 
		bookAnimaTor2.SetBool("Action", true);
		bookAnimaTor2.SetFloat("ActionType", 6);
	}
	
	void BookAinmatoPageOpened2()//책 열린상태로 유지
	{
		bookAnimaTor2.SetBool("LoopAction", true); 
		bookAnimaTor2.SetBool("Action", false);
		bookAnimaTor2.SetFloat("LoopActionType", 9);
	}
	
	void BookAnimatorEnd2()//책 닫기
	{
		bookAnimaTor2.SetBool("LoopAction", false); 
		bookAnimaTor2.SetBool("Action", true);
		bookAnimaTor2.SetFloat("ActionType", 7);
	}
	
	void BookAinmatoPageEnd2()//책 닫은상태로 유지
	{
		bookAnimaTor2.SetBool("LoopAction", true); 
		bookAnimaTor2.SetBool("Action", false);
		bookAnimaTor2.SetFloat("LoopActionType", 10);
	}
	
	/// <summary>
	/// Same parameter pattern, applied to bookAnimaTor3.
	/// </summary>
	void BookAnimatorFirst3()//책 열기1
	{
		bookAnimaTor3.SetBool("LoopAction", false); 
		bookAnimaTor3.SetBool("Action", true);
		bookAnimaTor3.SetFloat("ActionType", 5);
	}
	
	void BookAinmatoFirstOpened3()//책 열린상태로 유지
	{
		bookAnimaTor3.SetBool("LoopAction", true); 
		bookAnimaTor3.SetBool("Action", false);
		bookAnimaTor3.SetFloat("LoopActionType", 8);
	}
	
	void BookAnimator3()//책 열기1
	{
		bookAnimaTor3.SetBool("LoopAction", false); 
		bookAnimaTor3.SetBool("Action", true);
		bookAnimaTor3.SetFloat("ActionType", 6);
	}
	
	void BookAinmatoPageOpened3()//책 열린상태로 유지
	{
		bookAnimaTor3.SetBool("LoopAction", true); 
		bookAnimaTor3.SetBool("Action", false);
		bookAnimaTor3.SetFloat("LoopActionType", 9);
	}
	
	void BookAnimatorEnd3()//책 닫기
	{
		bookAnimaTor3.SetBool("LoopAction", false); 
		bookAnimaTor3.SetBool("Action", true);
		bookAnimaTor3.SetFloat("ActionType", 7);
	}
	void BookAinmatoPageEnd3()//책 닫은상태로 유지
	{
		bookAnimaTor3.SetBool("LoopAction", true); 
		bookAnimaTor3.SetBool("Action", false);
		bookAnimaTor3.SetFloat("LoopActionType", 10);
	}
	
	
	/// <summary>
	/// Lights only slots not yet touched wrongly this round.
	/// </summary>
	void TouchEffectOn()//빛 깜빡임 효과 3개
	{
		buttonStart01Sound.SetActive(true);
		for (int i=0; i<3; i++)
		{
			if(touchCheck[i] == false)
			{
				waitTouchEff[i].SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Turns all three effects off, regardless of touchCheck.
	/// </summary>
	void TouchEffectOff()//빛 깜빡임 효과 3개
	{
		buttonStart01Sound.SetActive(false);
		for (int i=0; i<3; i++)
		{
			waitTouchEff[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Two-slot version for round 3, reading the first two touchCheck entries.
	/// </summary>
	void TouchEffectOn2()//빛 깜빡임 효과 2개
	{
		buttonStart01Sound.SetActive(true);
		for (int i=0; i<2; i++)
		{
			if (touchCheck[i] == false)
			{
				waitTouchEff2[i].SetActive(true);
			}
		}
	}
	
	void TouchEffectOff2()//빛 깜빡임 효과 2개
	{
		buttonStart01Sound.SetActive(false);
		for (int i=0; i<2; i++)
		{
			waitTouchEff2[i].SetActive(false);
		}
	}
	/// <summary>
	/// Advances from round 2 to 3 and uses reStartTwoSelect, whose sequence skips the shuffle and
	/// lights two effects.
	/// </summary>
	void GameSelectTwo()
	{
		gameCountIndex++;
		GameSetting();
		reStartTwoSelect = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	/// <summary>
	/// Advances to round 4 and runs AutoAction; TimeCheck resumes once SuccessAction sets
	/// successActionDelay.
	/// </summary>
	void AutoPageFind()
	{
		gameCountIndex++;
		Debug.Log("final Action");
		autoActionDelay = true;
		StopCoroutine("AutoAction");
		StartCoroutine("AutoAction");
	}
	void EndActionFx()
	{
		endAction.SetActive(true);//마지막 게임끝나고 스탬프 북 찍는 이펙트
	}
	
	/// <summary>
	/// Round 4 without input: question sound, panel in, then SuccessAction called directly.
	/// </summary>
	IEnumerator AutoAction() 
	{
		while (true) 
		{
			if(autoActionDelay == true)//uiCheck
			{
				autoActionDelay = false;
				yield return new WaitForSeconds(1f);
				questionSound[gameCountIndex].SetActive(true);
				yield return new WaitForSeconds(7f);
				ViewUIMove();
				yield return new WaitForSeconds(2f);
				SuccessAction();
			}
			yield return null;
		}
	}
	void WaitAction()//플레이 대기 time 흐름
	{
		waitSound[gameCountIndex].SetActive(true);
	}
	/// <summary>
	/// Each pass runs at most one branch, checked in this order; each branch clears its flag first
	/// so it does not repeat.
	/// </summary>
	IEnumerator TimeCheck() 
	{
		while (true) 
		{
			if(startDelay == true)//uiCheck
			{
				startDelay = false;
				yield return new WaitForSeconds(1f);
				guideSound.SetActive(true);
				yield return new WaitForSeconds(8.5f);
				bookPageSound.SetActive(true);
				BookAnimatorFirst();
				BookAnimatorFirst2();
				BookAnimatorFirst3();
				orderSound.SetActive(true);
				cameraInMove.SetActive(true);
				yield return new WaitForSeconds(0.5f);
				bookPageSound.SetActive(false);
				BookAinmatoFirstOpened();
				BookAinmatoFirstOpened2();
				BookAinmatoFirstOpened3();
				yield return new WaitForSeconds(2.5f);
				questionSound[gameCountIndex].SetActive(true);
				// The shuffle comes before the panel and effects so touches match pieces already
				// in their slots.
				RandomBookPage();//북 페이지 셋팅			
				yield return new WaitForSeconds(5f);
				ViewUIMove();
				yield return new WaitForSeconds(1f);
				TouchEffectOn();
				isTouchEnable = true;
			}
			else if(failActionDelay == true)//uiCheck
			{
				failActionDelay = false;
				yield return new WaitForSeconds(1f);
				
				// Round 3 has two pieces, so it uses the two-effect version.
				if(gameCountIndex != 3)
				{
					TouchEffectOn();//빛 깜빡임 효과 3개
				}
				else
				{
					TouchEffectOn2();//빛 깜빡임 효과 2개				
				}
				isTouchEnable = true;
			}
			else if(successActionDelay == true)//uiCheck
			{
				successActionDelay = false;
				yield return new WaitForSeconds(1f);
				effCenterRadiation[gameCountIndex].SetActive(true);
				mapStartnew.SetActive(true);
				yield return new WaitForSeconds(1f);
				effCenterRadiation[gameCountIndex].SetActive(false);
				mapStartnew.SetActive(false);
				yield return new WaitForSeconds(0.5f);
				SuccessMoveTo();
				yield return new WaitForSeconds(0.5f);
				SuccessActionEnd();
				yield return new WaitForSeconds(1f);
				ViewUIMoveOut();
				yield return new WaitForSeconds(1f);
				cameraInMove.SetActive(true);
				
				// Rounds 0–3 animate the books and continue; round 4 goes to the ending.
				if(gameCountIndex < 4)
				{	
					bookPageSound.SetActive(true);
					
					if(gameCountIndex == 0)
					{
						BookAnimator();//책 열기
					}
					else if(gameCountIndex == 1)
					{
						BookAnimatorEnd();//책 닫기
					}
					else if(gameCountIndex == 2)
					{
						BookAnimator2();//책 열기
					}
					else if(gameCountIndex == 3)
					{
						BookAnimatorEnd2();//책 닫기
					}
					else if(gameCountIndex == 4)
					{
						BookAnimator3();//책 열기
					}
					yield return new WaitForSeconds(0.5f);
					
					bookPageSound.SetActive(false);
					
					if(gameCountIndex == 0)
					{
						BookAinmatoPageOpened();//책 열린상태로 유지
					}
					else if(gameCountIndex == 1)
					{
						BookAinmatoPageEnd();//책 닫은상태로 유지
					}
					else if(gameCountIndex == 2)
					{
						BookAinmatoPageOpened2();//책 열린상태로 유지
					}
					else if(gameCountIndex == 3)
					{
						BookAinmatoPageEnd2();//책 닫은상태로 유지
					}
					else if(gameCountIndex == 4)
					{
						BookAinmatoPageOpened3();//책 열린상태로 유지
					}
					yield return new WaitForSeconds(0.1f);
					if(gameCountIndex == 0)//페이지가 밀리는 0번 1번 2번 
					{
					
					}
					else if(gameCountIndex == 1)
					{
						// Extra left pages appear only after rounds 1 and 3, and the matching
						// bookEnable entry is hidden 0.3 s later.
						bookLeftEnablePage[0].SetActive(true);
						bookLeftEnablePage[1].SetActive(true);
					}
					else if(gameCountIndex == 2)
					{
					
					}
					else if(gameCountIndex == 3)
					{
						bookLeftEnablePage[2].SetActive(true);
					}
					
					yield return new WaitForSeconds(0.3f);
					if(gameCountIndex == 0)
					{
					
					}
					else if(gameCountIndex == 1)
					{
						bookEnable[0].SetActive(false);
					}
					else if(gameCountIndex == 2)
					{
					
					}
					else if(gameCountIndex == 3)
					{
						bookEnable[1].SetActive(false);
					}
					
					// Each call increments gameCountIndex and restarts a coroutine; stopping
					// TimeCheck here ends this instance and the new one picks up the flag just
					// set.
					if(gameCountIndex < 2)
					{
						ReStart();
					}
					else if(gameCountIndex == 2)
					{
						GameSelectTwo();
					}
					else if(gameCountIndex == 3)
					{
						AutoPageFind();
					}
				}
				else//오픈북 연출 끝
				{
					// Ending: music box and next-episode objects, then the stamp effect half a
					// second later.
					Debug.Log("End Action");
					yield return new WaitForSeconds(0.5f);
					openMusicBox.SetActive(true);
					newEpisode.SetActive(true);
					yield return new WaitForSeconds(0.5f);
					EndActionFx();//마지막 게임끝나고 스탬프 북 찍는 이펙트
				}
			}
			else if(reStartDelay == true)//uiCheck
			{
				reStartDelay = false;
				yield return new WaitForSeconds(1f);
				questionSound[gameCountIndex].SetActive(true);
				// Rounds 1 and 2 reshuffle their own pieces; the panel slides in 7 s after the
				// question sound starts.
				if(gameCountIndex == 1)
				{
					RandomBookPage2();//북 페이지 셋팅
				}
				else if(gameCountIndex == 2)
				{
					RandomBookPage3();//북 페이지 셋팅
				}
				
				yield return new WaitForSeconds(7f);
				ViewUIMove();
				yield return new WaitForSeconds(1f);
				TouchEffectOn();
				isTouchEnable = true;
				
			}
			else if(reStartTwoSelect == true)//uiCheck
			{
				// Round 3 entry: no shuffle, since gameUi04Obj is used in fixed order, and two
				// effects are lit.
				reStartTwoSelect = false;
				yield return new WaitForSeconds(1f);
				questionSound[gameCountIndex].SetActive(true);
				
				yield return new WaitForSeconds(7f);
				ViewUIMove();
				yield return new WaitForSeconds(1f);
				TouchEffectOn2();
				isTouchEnable = true;
			}
			
			yield return null;
		}	
	}
	
}
