using UnityEngine;

/// <summary>
/// Drives one drag-or-tap placement round: each correct item is sent to moveToPos[turnCnt], and the
/// round ends when turnCnt reaches rightObj.Length.
/// </summary>
public class gameController_122C2 : MonoBehaviour 
{
	private Ray ray;											// 마우스 회도.
	private RaycastHit hit;									// 회도 결과.
	private float limitTime;								// 제한시간.
	private float dragTime;									// 드래그 시작 시간.
	private bool bSuccess;									// 성공 불리언.
	private bool bDrag;											// 드래그 불리언.
	private bool bClick;										// 클릭 불리언.

	private Vector3 targetScreenPos;				//타겟의 화면표시 위치. 
	private Vector3 targetOffset;						//타겟의 오프셋. 
	private Vector3 oPos;										// 본래의 위치.
	private Vector3 hitOriginScale;					// 마우스가 닿은 오브젝트 원래의 크기.
	private Vector3 originScale;						// 원래의 오브젝트 크기.

	/// <summary>
	/// Indexes into allObj for the item picked on each turn when bType is false; EndShowBugga reads
	/// all four entries, so turns beyond four would overflow it.
	/// </summary>
	private int[] lastObjNumSave = new int[4];
	private Transform movePos;						// 움직이는 포지션.
	private int hitNum = 10;
	// public
	public Camera cam;								// 카메라 컴퍼넌트.
	public bool bStart;										// 게임시작 불리언.
	public bool bTouchEnable = true;			// 터치 가능 불리언.
	public bool bType = true;							// true면 2개짜리, false면 4개짜리.
	public bool bTime;										// 시간체크.
	public Transform[] originPos = new Transform[4];			// 원래의 위치.
	public Transform[] buggaPos;											// 오시리스 신에서 사라지고 나타나는 위치.
	public float waitTime = 5.0f;									// 대기시간.
	public GameObject[] allObj;										// 모든 오브젝트.
	public GameObject[] moveToPos;								// 이동될 위치 오브젝트.
	public GameObject[] setObj;										// 이동중 화살표 오브젝트.
	public GameObject[] setObj2;									// 이동중 화살표 오브젝트.
	public GameObject[] setObj3;									// 이동중 화살표 오브젝트.
	public GameObject[] setObj4;									// 이동중 화살표 오브젝트.
	public GameObject[] rightObj;									// 정답 오브젝트.
	public GameObject[] failObj;									// 실패 오브젝트.
	public GameObject saveFigure;									// 캐릭터 2D 저장 변수.
	public GameObject waitAction;									// 1초후 텀에 클릭 유도.
	public GameObject nextStep;										// 다음 스테이지로 넘어가는 오브젝트.
	public GameObject[] bugga;												// 2D 캐릭터 변장 오브젝트.
	public GameObject[] childbugga;										// 자식 2D 캐릭터 변장 오브젝트.
	public GameObject[] endSetObj;										// 클리어한 이미지 셋팅 오브젝트.
	public GameObject[] endSet3Obj;										// 클리어한 이미지 셋팅 오브젝트.
	public GameObject touchEff;											// 터치 이펙트.
	public GameObject successDialog1;								// 성공 빨간차 대화문.
	public GameObject successDialog2;								// 성공 파랑차 대화문.
	public GameObject successDialog3;								// 성공 인도인 대화문.
	public GameObject successDialog4;								// 성공 이집트차 대화문.
	public GameObject[] failDialog;										// 실패시 대화문.
	private GameObject clone;														// 터치 이펙트 클론.
	public GameObject guideHand;											// 가이드 손.
	public AudioSource clickSE;												// 클릭 사운드.
	public AudioSource failSE;												// 실패 사운드.
	public AudioSource successSE;											// 성공 사운드.

	// private
	private GameObject hitObj;													// 마우스로 선택된 오브젝트.

	private int turnCnt;														// 오브젝트 셋팅 카운트.
	private int acnt;																// 배열 설치를 위한 카운트1.
	private int bcnt;																// 배열 설치를 위한 카운트2.
	private int ccnt;																// 배열 설치를 위한 카운트3.
	private int dcnt;																// 배열 설치를 위한 카운트3.

	void Start () 
	{
		// 시간초기화.
		limitTime = waitTime;
		
		// 원래 각각의 크기저장.
		originScale = setObj[0].transform.localScale;

		waitAction.SendMessage("ScaleFix", SendMessageOptions.DontRequireReceiver);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (bStart && bTouchEnable)
		{
			// 클릭체크.
			ClickCheck();
		}

		if (bTime)
		{
			// 불리언대입에 따른 클릭 교육체크.
			TimeCheck();
		}
	}

	// 클릭체크.
	void ClickCheck()
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);	// 스크린 좌표를 회도로 변경.
		
		// 버튼 다운.
		if (Input.GetMouseButtonDown(0)) 
		{
			// 회도.
			if (Physics.Raycast(ray, out hit, 100))
			{
				// 만약 회도된 오브젝트의 태그가 없으면 리턴.
				if (hit.transform.gameObject.tag == "MiniGameItem" || hit.transform.gameObject.tag == "MiniGameMgr" || hit.transform.gameObject.tag == "GameController" || hit.transform.gameObject.tag == "CollisionBox")
				{
					// A press becomes a drag only once it has been held longer than 0.2 seconds,
					// so a quick tap is still judged as a click on release.
					dragTime = Time.time;
					// 클릭사운드 재생.
					bClick = true;
					bTime = false;

					guideHand.SetActive(false);

					clickSE.Play();

					AllObjTwinkleStop();

					// 크기 줄어들기.
					hitObj = hit.transform.gameObject;
					hitOriginScale = hitObj.transform.localScale;

					// 마우스클릭시 화면상의 좌표구하기.
					targetScreenPos = cam.WorldToScreenPoint(hitObj.transform.position);
					// Keeps the grab point under the cursor at the object's own screen depth, so
					// the item does not jump to centre on the pointer when dragging starts.
					targetOffset = hitObj.transform.position - cam.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z ));

					waitAction.SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);

					// 오브젝트 사이즈 줄이기.
					iTween.ScaleTo(hitObj, iTween.Hash("scale", hitOriginScale * 0.5f, "time", 0.1f));

					// 표시되는 오브젝트 태그가 아닐시.
					if (!bType)
					{
						// When several allObj entries match, the last index wins; with no match
						// the slot keeps its previous value, which starts at 0.
						for (int i = 0; i < allObj.Length; i++)
						{
							// 마우스로 클릭한 오브젝와 배열의 오브젝트가 같은지 확인.
							if (hitObj == allObj[i])
							{
								// 오브젝트 저장.
								lastObjNumSave[turnCnt] = i;
							}
						}
					}
										
					// ObjectType is used as an index into originPos, so it must lie between 0 and
					// originPos.Length minus 1 or oPos keeps the value from an earlier pick.
					for (int i = 0; i < originPos.Length; i++)
					{
						// 마우스로 집은 오브젝트의 타입과 같은 데이터 저장.
						if (hitObj.GetComponent<objectSetting_122C2>().ObjectType == i)
						{
							// 마우스로 클릭한 오브젝의 오리지널 위치 저장.
							oPos = originPos[i].position;	
						}
					}
				}

			}
		}
		
		// 버튼 업.
		if (Input.GetMouseButtonUp(0) && hitObj != null)
		{
			// Release is handled before DragMove below, so a drag never continues into the frame
			// the button comes up.
			bClick = false;
				
			// 표시되는 오브젝트 태그일시.
			if (bType)
			{
				// 만약 맞는 결과로 드래그와 성공체크에 닿았을시.
				if (bSuccess && bDrag)
				{					
					SuccessAction();
				}
				// 클릭과 정답체크일시.
				else if (!bDrag && hitObj == rightObj[turnCnt])
				{					
					SuccessAction();
				}
				// 실패일경우.
				else
				{
					failSE.Play();
					
					for (int i = 0; i < failObj.Length; i++)
					{
						// failObj and failDialog are paired by index, and matching is by object
						// name, so two items sharing a name open both dialogs.
						if (hitObj.name == failObj[i].name)
						{
							failDialog[i].SetActive(true);
						}
					}

					// 오리지널 위치로 돌려놓기.
					ReturnObj();
				}
			}
			// 표시되는 오브젝트 태그가 아닐시.
			else if (!bType && ((!bDrag && (hitObj.tag == "MiniGameItem" || hitObj.tag == "MiniGameMgr" || hitObj.tag == "GameController" || hitObj.tag == "CollisionBox")) || (bSuccess && bDrag)))
			{
				SuccessAction();
			}
			// 실패일경우.
			else if (!bType && (hitObj.tag == "MiniGameItem" || hitObj.tag == "MiniGameMgr" || hitObj.tag == "GameController" || hitObj.tag == "CollisionBox") )
			{
				if (!bSuccess && bDrag)
				{
					failSE.Play();
					
					ReturnObj();
					
				}
			}
			
			// Clearing hitObj here ends this press; nothing is dragged again until the next
			// raycast hit.
			hitObj = null;
			bDrag = false;
		}
		
		// The dragTime guard is what separates tap from drag; lowering 0.2 makes short taps fall
		// into the drag branches.
		if (bClick && hitObj != null && Time.time-dragTime > 0.2f)
		{
			DragMove();
		}
	}

	// 오리지널 위치로 돌려놓기.
	void ReturnObj()
	{
		iTween.ScaleTo(hitObj, iTween.Hash("scale", hitOriginScale, "time", 0.1f));
		// ClickEnable runs only after the item is back home, so input stays in its current state
		// during the 0.5 second return.
		iTween.MoveTo(hitObj, iTween.Hash("position", oPos, "time", 0.5f, "oncomplete", "ClickEnable", "oncompletetarget", gameObject ));
	}

	// 오브젝트 프레임에 따른 드래그.
	void DragMove()
	{
		// 드래그 시작.
		bDrag = true;
		
		// 마우스 포지션 저장변수.
		Vector3 hitPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z );
		
		// 마우스 좌표 화면화.
		Vector3 target = cam.ScreenToWorldPoint(hitPos) + targetOffset;

		// 마우스와 게임월드의 y축의 위치 차이를 없앰.
		target -= new Vector3(0, 0, 1);

				
		// 저장된 오브젝트의 위치 마우스 좌표로 변경.
		hitObj.transform.position = target;
	}

	/// <summary>
	/// Called by trigger enter and exit, so it toggles: entering sets bSuccess and remembers the
	/// target, leaving clears it. A duplicate enter without an exit would clear it wrongly.
	/// </summary>
	void SuccessCheck(GameObject other)
	{
		// 만약 성공체크 불리언이 false일때.
		if (!bSuccess)
		{
			// 성공체크 불리언 true 부여.
			bSuccess = true;

			// 이동될 포지션 저장.
			movePos = other.transform;
		}
		// false일때.
		else
		{
			// 성공체크 불리언 false 부여.
			bSuccess = false;
		}
	}

	/// <summary>
	/// Order matters here: input is blocked first, then colliders are switched off so the solved
	/// item and its slot can't fire again before NextTurn.
	/// </summary>
	void SuccessAction()
	{
		hitObj.SendMessage("PlayDisable", SendMessageOptions.DontRequireReceiver);

		// 각각 정답이 나오면 빅불 변수.
		bStart = false;
		// 가이드 오브젝트 텀이 더이상 안나오게 비활성화.
		moveToPos[turnCnt].SetActive(false);
		// 정답을 맞춘 오브젝트가 더이상 컬리젼이 안되게 만들기.
		hitObj.collider.enabled = false;

		//표시된 모델이 태그가 아닐시.
		if (bDrag && bType)
		{
			// 드래그를 해윽과 충돌완료해서 온 오브젝트의 컬리젼 비활성화.
			movePos.gameObject.collider.enabled = false;
		}

		// 정답이 나왔을시 대화창 띄우기.
		for (int i = 0; i < rightObj.Length; i++)
		{
			// 성공한 오브젝트와 저장된 오브젝트의 이름이 같고 태그가 탈것이면.
			if (hitObj.name == rightObj[i].name && hitObj.tag == "MiniGameItem")
			{
				// successDialog1 to 4 are chosen purely by the item's tag, one per tag, for any
				// name that appears in rightObj.
				successDialog1.SetActive(true);
			}
			// 성공한 오브젝트와 저장된 오브젝트의 이름이 같고 태그가 램프일시.
			else if (hitObj.name == rightObj[i].name && hitObj.tag == "MiniGameMgr")
			{
				successDialog2.SetActive(true);
			}
			// 성공한 오브젝트와 저장된 오브젝트의 이름이 같고 태그가 컨트롤러일시.
			else if (hitObj.name == rightObj[i].name && hitObj.tag == "GameController")
			{
				successDialog3.SetActive(true);
			}
			// 성공한 오브젝트와 저장된 오브젝트의 이름이 같고 태그가 충돌박스일시.
			else if (hitObj.name == rightObj[i].name && hitObj.tag == "CollisionBox")
			{
				successDialog4.SetActive(true);
			}
		}

		// 성공했을때 오브젝트 사이즈.
		iTween.ScaleTo(hitObj, iTween.Hash("scale", hitOriginScale * 0.35f, "time", 0.1f));
		
		// 성공되고 드래그 완료시.
		if (bType && bDrag)
		{
			// 오브젝트 이동 실행.
			iTween.MoveTo(hitObj, iTween.Hash("position", movePos.position, "time", 1.0f, "oncomplete", "NextTurn", "oncompletetarget", gameObject));
		}
		// 만약 표시모델 형태가 태그가 아니면.
		else if (!bType || !bDrag)
		{
			// 오브젝트 이동 실행.
			iTween.MoveTo(hitObj, iTween.Hash("position", moveToPos[turnCnt].transform.position, "time", 1.0f, "oncomplete", "NextTurn", "oncompletetarget", gameObject));
		}

		// 카운트가 정답 개수보다 작으면.
		if (turnCnt < rightObj.Length)
		{
			// 성공한 오브젝트가 태탈것이면.
			if (hitObj.tag == "MiniGameItem")
			{
				// 화살표가 저장된 오브젝트 활성화 시키기.
				setObj[acnt].SetActive(true);
				// 화살표 오브젝트 컬리젼 시키기.
				setObj[acnt].collider.enabled = true;
				// 배열 추가.
				acnt++;
			}
			// 성공한 오브젝트가 램프일시.
			else if (hitObj.tag == "MiniGameMgr")
			{
				// 화살표가 저장된 오브젝트 활성화 시키기.
				setObj2[bcnt].SetActive(true);
				// 화살표 오브젝트 컬리젼 시키기.
				setObj2[bcnt].collider.enabled = true;
				// 배열 추가.
				bcnt++;
			}
			// 성공한 오브젝트가 컨트롤러일시.
			else if (hitObj.tag == "GameController")
			{
				// 화살표가 저장된 오브젝트 활성화 시키기.
				setObj3[ccnt].SetActive(true);
				// 화살표 오브젝트 컬리젼 시키기.
				setObj3[ccnt].collider.enabled = true;
				// 배열 추가.
				ccnt++;
			}
			// 성공한 오브젝트가 충돌박스일시.
			else if (hitObj.tag == "CollisionBox")
			{
				// 화살표가 저장된 오브젝트 활성화 시키기.
				setObj4[dcnt].SetActive(true);
				// 화살표 오브젝트 컬리젼 시키기.
				setObj4[dcnt].collider.enabled = true;
				// 배열 추가.
				dcnt++;
			}
		}
	}

	// 시간체크.
	void TimeCheck()
	{
		//  제한시간 설정.
		limitTime -= Time.deltaTime; 
		
		// 만약 제한시간이 넘으면.
		if (limitTime < 0)
		{
			// 제한시간 초기화.
			limitTime = waitTime;

			// Fires the hint every waitTime seconds of idle, for example every 5 seconds with the
			// default, until a press sets bTime to false.
			waitAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			AllObjTwinkleStart();

		}
	}

	// 오브젝트 반짝이기.
	void AllObjTwinkleStart()
	{
		for (int i = 0; i < allObj.Length; i++)
		{
			allObj[i].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	// 오브젝트 반짝이기 끄기.
	void AllObjTwinkleStop()
	{
		for (int i = 0; i < allObj.Length; i++)
		{
			allObj[i].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
		}
	}
	// 다음 순서로 변경.
	void NextTurn()
	{
		successSE.Play();

		// The effect lands at the current slot before turnCnt advances; swapping the order would
		// place it on the next slot.
		clone = Instantiate(touchEff, moveToPos[turnCnt].transform.position, Quaternion.Euler(-90, 0, 0)) as GameObject;
		// fire Position
		clone.transform.position += new Vector3(0,0,-0.1f);
		
		if(clone != null)
		{
			clone.SetActive(true);
		}

		// 카운터 증감.
		turnCnt++;

		// 카운터가 정답 배열보다 같으면.
		if (turnCnt == rightObj.Length)
		{
			// Once every answer is placed, all input and hint timers stop and nextStep takes over.
			bTouchEnable = false;
			bStart = false;
			bClick = false;
			bTime = false;
			nextStep.SetActive(true);
		}

		// 카운트가 정답 개수보다 작으면.
		if (turnCnt < rightObj.Length)
		{
			// 각각의 정답을 맞추면 클릭가능.
			ClickEnable();
		}

		// 정답을 맞추면 순서대로 활성화.
		if (moveToPos.Length > turnCnt)
		{
			// The next target slot is shown only if one exists, so moveToPos may be shorter than
			// rightObj.
			moveToPos[turnCnt].SetActive(true);
		}


	}

	// 배열 끝.
	void EndShowBugga()
	{
		for (int i = 0; i < endSetObj.Length; i++)
		{
			endSetObj[i].SetActive(true);
			// bugga and buggaPos are read by the same index, so both must be at least as long as
			// endSetObj.
			endSetObj[i].transform.parent = bugga[i].transform;
			bugga[i].transform.parent = saveFigure.transform;
		}

		childbugga[0].transform.rotation = Quaternion.Euler(4.259901f, 269.7251f, 352.5025f);
		childbugga[1].transform.rotation = Quaternion.Euler(0.0000f, 270.0000f, 359.0000f);
		childbugga[2].transform.rotation = Quaternion.Euler(2.347877f, 270.0000f, 5.39713f);

		Vector3[] endSet3Pos = new Vector3[lastObjNumSave.Length];
		for (int i = 0; i < endSet3Pos.Length; i++)
		{
			endSet3Pos[i] = endSet3Obj[i].transform.position;
		}

		for (int i = 0; i < lastObjNumSave.Length; i++)
		{
			// Moves the item chosen on turn i to the position of endSet3Obj[i], so the chosen
			// pictures appear in pick order.
			endSet3Obj[lastObjNumSave[i]].transform.position = endSet3Pos[i];
			endSet3Obj[lastObjNumSave[i]].SetActive(true);
		}

		for (int i = 0; i < endSetObj.Length; i++)
		{
			iTween.MoveTo(bugga[i], iTween.Hash("position", buggaPos[i].position, "time", 1.0f, "easeType", iTween.EaseType.linear));
		}
	}

	// 다시 클릭가능.
	void ClickEnable()
	{
		// Restarts the idle hint from a full waitTime and drops any bSuccess left over from the
		// last drag.
		limitTime = waitTime;
		bSuccess = false;
		bStart = true;
		bTime = true;
	}
}
