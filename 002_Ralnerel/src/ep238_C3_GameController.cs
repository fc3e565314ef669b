/*
 * Runs a rose-painting round game. The player taps a red or pink paint box through the UI camera
 * to load the brush, then taps the current rose through the 3D camera. The choice is judged
 * against the round number: odd rounds want red and even rounds want pink. Touch handlers only set
 * one of five request flags and restart the TimeCheck coroutine, which plays the matching
 * animation and hands touch back. Update measures idle time while touch is enabled and starts
 * WaitCheck to show hints. gameCount indexes the per-round arrays, and the game completes when it
 * reaches 9.
 */
using UnityEngine;
using System.Collections;

public class ep238_C3_GameController : MonoBehaviour {	
	//장미
	public GameObject[] whiteRose;
	//페인트 박스
	public GameObject paintBox_Pink;
	public GameObject paintBox_Red;
	//캡 그림 선택
	public GameObject[] cap2DSelect;	
	//페인트 붓
	public GameObject brush;
	public GameObject[] brushRedPinkWhite;	
	//UI붓
	public GameObject brush2D;
	public GameObject[] brushRedPinkWhite2D;	
	//도라 인스트럭터
	public GameObject[] pritevioTouchEff;
	//질문 오브젝트
	public GameObject questionObj;	
	//아이템 뷰
	public GameObject itemBack;
	public Transform[] itemBackPos;
	
	//UI 붓 - 빨강
	public Transform[] redPos;
	//UI 붓 - 분홍
	public Transform[] pinkPos;	
	//UI 붓 - 중앙
	public Transform centerPos;
	//UI 붓 - 원본
	public Transform originalPos;	
	//붓 - 3D 정중앙
	public Transform centerPos3D;
	//질문 - 위치
	public Transform[] questionPos;	
	//색칠용 효과
	public GameObject[] effPainting;
	//워킹 패스
	public GameObject firstPath;
	//카메라 이펙트
	public GameObject cameraAction;
	//UI카메라
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	public Camera cam;		
	//3D
	private Ray ray3D;
	private RaycastHit hit3D;
	private GameObject hitObj3D;
	public Camera cam3D;		
	//터치 체크
	public bool isTouchEnable;
	//붓 이동시간
	public float autoPaintingTime;	
	//오디오
	public GameObject[] guideDialog;
	public GameObject startDialog;
	public GameObject[] questionDialog;
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	public GameObject[] waitDialog;
	public GameObject completeDialog;
	public GameObject[] guideHand;
	public GameObject[] waitGuideHand;
	//이펙트
	public GameObject colorBrushSound;
	public GameObject failSound;
	public GameObject guideCircleSound;
	public GameObject paintBrushSound;
	public GameObject successSound;
	public GameObject touchSound;
	public GameObject uiMoveObject;
	public GameObject waitSound;
	/// <summary>
	/// Request flags read by TimeCheck, which handles at most one per pass in the order red, pink,
	/// rose, fail, item view.
	/// </summary>
	private bool redPaintDelayBool  = false;
	private bool pinkPaintDelayBool = false;
	private bool moveRoseDelayBool  = false;
	private bool failActionDelayBool = false;
	private bool itemViewDelayBool = false;
	//체크
	private int caseCount = 0;
	private int actionCount = 0;
	/// <summary>
	/// Brush colour currently loaded: 0 none (empty square), 1 red, 2 pink; only WhiteBrush,
	/// RedBrush and PinkBrush change it.
	/// </summary>
	private int selectCount = 0;
	/// <summary>
	/// Round index starting at 0, incremented once per correct paint; selects the rose, hint hand,
	/// question position and expected colour.
	/// </summary>
	private int gameCount = 0;
	private int guideCount = 0;
	
	public float waitActionDelay;
	/// <summary>
	/// Start of the current idle period; float.MaxValue keeps Update's idle test false until the
	/// first refresh.
	/// </summary>
	private float checkTime = float.MaxValue;
	/// <summary>
	/// Set by Update when idle time runs out and cleared by WaitCheck when it shows a hint.
	/// </summary>
	private bool bWaitAction = false;
	private bool bWaiting = false ;
	/// <summary>
	/// Scales of the two paint-box images captured in Start so WaitActionStop can undo their pulse.
	/// </summary>
	private Vector3[] originalScale2DSelect = new Vector3[2];

	/// <summary>
	/// True while the current rose pulses and its hint hand is shown; blocks a second ScaleBy from
	/// stacking on the first.
	/// </summary>
	private bool bWaitTrueFalseBool = false;		//기다림

	/// <summary>
	/// Idle hint used when a colour is already loaded: pulses the current rose by 1.18 and shows
	/// that round's hint hand.
	/// </summary>
	private void WaitScalePingPong()
	{
		if ( bWaitTrueFalseBool ) return;
		WaitStopPingPong();
		for(int i=0;i<1;i++) {
			iTween.ScaleBy( whiteRose[ gameCount ], iTween.Hash( "x", 1.18, "y", 1.18, "z", 1.18, "Time", 0.4f, "LoopType", "PingPong" ) );
		}
		waitGuideHand[ gameCount ].SetActive(true);
		bWaitTrueFalseBool = true;
	}

	private void WaitStopPingPong()
	{
		if ( !bWaitTrueFalseBool ) return;
		// Hides all nine hint hands, one per round, whichever was shown.
		for(int i =0;i<9;i++) {
			waitGuideHand[ i ].SetActive( false );
		}
		// iTween.Stop leaves the rose mid-pulse, so its scale is reset, using the scale saved from
		// guideObj[3].
		iTween.Stop( whiteRose[ gameCount ] );
		whiteRose[ gameCount ].transform.localScale = guideScaleRose[3];
		bWaitTrueFalseBool = false;
	}
	//=====================================================================================================	//핑퐁
	public GameObject[] guideObj;		//단계별 오브젝트들
	/// <summary>
	/// Scales of the four guideObj entries saved in Start; PingPongStop restores them after
	/// stopping their tweens.
	/// </summary>
	private Vector3[] guideScaleRose = new Vector3[4];
	/// <summary>
	/// Pulses the guide object for the current step, then advances guideCount so the next call uses
	/// the next entry.
	/// </summary>
	private void PingPongGuideScale()
	{
		PingPongStop();
		for(int i=0;i<1;i++) {
			iTween.ScaleBy( guideObj[ guideCount ], iTween.Hash( "x", 1.18, "y", 1.18, "z", 1.18, "Time", 0.4f, "LoopType", "PingPong" ) );
		}
		guideCount ++;
	}

	private void PingPongStop()
	{
		for(int i=0;i<4;i++) {
			iTween.Stop( guideObj[ i ] );
			guideObj[ i ].transform.localScale = guideScaleRose[ i ];
		}
	}

	//=====================================================================================================
	private void ActionGuideHandEff()
	{
		// Both paint-box hint hands are shown only on round 1.
		if ( gameCount == 1 ) {
			guideHand[0].SetActive(true);
			guideHand[1].SetActive(true);
		}
	}
	//시간 갱신
	private void SetCheckTimeNow ()
	{
		checkTime = Time.time ;
	}
	//시간 최대값
	private void SetCheckTimeMax ()
	{
		checkTime = float.MaxValue ;
	}
	//기다림 시작
	private void WaitActionStart ()
	{
		// Pulses both paint-box images to prompt a colour choice; bWaiting keeps a second call
		// from stacking tweens.
		if ( bWaiting ) return ;
		bWaiting = true ;
		for (int i=0;i<2;i++) {
			iTween.ScaleBy (cap2DSelect [i], iTween.Hash ("x", 1.08, "y", 1.08, "z", 1.08, "Time",0.4f, "LoopType", "PingPong"));
		}
	}
	//기다림 종료
	private void WaitActionStop ()
	{
		if ( !bWaiting ) return ;
		bWaiting = false ;
		for (int i=0;i<2;i++) {		
			iTween.Stop (cap2DSelect [i]);
			cap2DSelect [i].transform.localScale = originalScale2DSelect [i];
		}
	}
	//도라 터치 이펙트
	private void PritevioTouchEffOn()
	{
		for (int i=0;i<2;i++) {
			pritevioTouchEff[i].SetActive(true);
		}
		// Touch is re-enabled here only after the first round; at gameCount 0 this only shows the
		// effect.
		if(gameCount != 0)
		{
			isTouchEnable = true;
		}
	}
	private void PritevioTouchEffOff()
	{
		for (int i=0;i<2;i++) {
			pritevioTouchEff[i].SetActive(false);
		}
	}
	//네모칸
	private void WhiteBrush()
	{
		// Hides all three brush states on both the 3D and UI brush, shows state 0, the empty
		// square, and clears the loaded colour.
		for (int i=0;i<3;i++) {
			brushRedPinkWhite[i].SetActive(false);
			brushRedPinkWhite2D[i].SetActive(false);
		}
		brushRedPinkWhite[0].SetActive(true);
		brushRedPinkWhite2D[0].SetActive(true);
		selectCount = 0;
	}
	//빨강
	private void RedBrush()
	{
		for (int i=0;i<3;i++) {
			brushRedPinkWhite[i].SetActive(false);
			brushRedPinkWhite2D[i].SetActive(false);
		}
		brushRedPinkWhite[1].SetActive(true);
		brushRedPinkWhite2D[1].SetActive(true);
		// Only the red painting effect stays on; PinkBrush does the reverse.
		effPainting[0].SetActive(true);
		effPainting[1].SetActive(false);
		selectCount = 1;
	}
	//분홍
	private void PinkBrush()
	{
		for (int i=0;i<3;i++) {
			brushRedPinkWhite[i].SetActive(false);
			brushRedPinkWhite2D[i].SetActive(false);
		}
		brushRedPinkWhite[2].SetActive(true);
		brushRedPinkWhite2D[2].SetActive(true);
		effPainting[0].SetActive(false);
		effPainting[1].SetActive(true);
		selectCount = 2;
	}
	//UI,아이템 - 위로
	private void ActionUIViewMove()
	{
		// Switching off then on replays whatever this object does when enabled, even if it was
		// already active.
		uiMoveObject.SetActive(false);
		uiMoveObject.SetActive(true);
		iTween.MoveTo(itemBack,iTween.Hash("position",itemBackPos[0].position,"time",0.5f, "easetype", iTween.EaseType.linear));	
		// After the 0.5 s slide, TimeCheck waits one second and calls PritevioTouchEffOn.
		itemViewDelayBool = true;
		// Restarting by name cancels any sequence TimeCheck is still playing; the new flag is then
		// handled from the top of its loop.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	//UI,아이템 - 아래로
	private void ActionUIBackMove()
	{	
		// Hides the touch effect and slides the tray to its second position; reached once the
		// ninth rose is done.
		PritevioTouchEffOff();
		uiMoveObject.SetActive(false);
		uiMoveObject.SetActive(true);
		iTween.MoveTo(itemBack,iTween.Hash("position",itemBackPos[1].position,"time",0.5f, "easetype", iTween.EaseType.linear));
	}

	//초기 설정
	private void Start ()
	{
		//2D 셀렉트 원본
		for (int i=0;i<2;i++) {		
			// Must run before any pulse starts, since the stop methods restore these saved scales.
			originalScale2DSelect [i] = cap2DSelect [i].transform.localScale;
		}
		for(int i=0;i<4;i++)
		{
			guideScaleRose[i] = guideObj[i].transform.localScale;
		}

	}
	
	//update
	private void Update ()
	{
		//에러,돌려주기
		if ( isTouchEnable ) {
			//기다림
			if ( Time.time > checkTime + waitActionDelay ) {
				// Idle time counts only while touch is enabled, because the else branch refreshes
				// checkTime every frame. Example: touch enabled at 10 s with waitActionDelay 5
				// fires a hint once Time.time passes 15; WaitCheck resets checkTime at 17, so the
				// next hint comes after 22.
				bWaitAction = true;
				SetCheckTimeNow();
				// Restarted by name so only one WaitCheck polls bWaitAction.
				StopCoroutine("WaitCheck");
				StartCoroutine( "WaitCheck" );
			}
		} else {
			//시간 갱신
			SetCheckTimeNow();
		}
		//터치
		if( Input.touchCount > 0 )
		{
			//터치 갯수만큼-터치 개수
			for(int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				//다운
				if(touch.phase == TouchPhase.Began && isTouchEnable )
				{
					// Only touch-begin counts, and only while touch is enabled; the same screen
					// point is cast through both the UI camera and the 3D camera.
					ray = cam.ScreenPointToRay(touch.position);
					ray3D = cam3D.ScreenPointToRay(touch.position);
					//UI 가이드핸드
					guideHand[0].SetActive(false);
					guideHand[1].SetActive(false);
					//터치하면 work정지
					WaitActionStop();
					WaitStopPingPong();
					//터치 그래픽
					touchSound.SetActive(false);
					touchSound.SetActive(true);			
					//3D
					if( Physics.Raycast(ray3D, out hit3D ) )
					{
						//도라-꺼줌
						PritevioTouchEffOff();						
						//오브젝트 이름
						hitObj3D = hit3D.transform.gameObject;
						
						Debug.Log("hitObj3D.name hitObj3D.name ::" + hitObj3D.name);						

						// Matching is by name, so only a hit named like the current round's rose
						// is judged; other hits just hide the touch effect.
						if( whiteRose[gameCount].name == hitObj3D.name) 
						{							
							//2D와 로직 구분 - 터치 불가
							isTouchEnable = false;
							// Worked case: gameCount 1 with red loaded (selectCount 1) succeeds
							// since 1 % 2 == 1, while gameCount 2 needs pink. With no colour
							// loaded the result is always FailAction.
							switch(selectCount) 
							{
							case 0:
								//흰색
								FailAction();
								Debug.Log("fail");
								break;
							case 1:
								//빨강
								if (gameCount%2 == 1) 
								{
									Debug.Log("success Red");
									MoveRosePaintAction();
									
								} else 
								{
									Debug.Log("fail");
									FailAction();
								}
								break;
							case 2:
								//분홍
								if (gameCount%2 == 0) 
								{
									Debug.Log("success Pink");
									MoveRosePaintAction();
								} else 
								{
									Debug.Log("fail");
									FailAction();
								}
								break;
							}
						}
					}						
					//2D			
					if( Physics.Raycast(ray, out hit ) )
					{
						//오브젝트 이름
						hitObj = hit.transform.gameObject;
						
						Debug.Log("hitObj.name  ::" + hitObj.name);	

						// The UI raycast still runs after a rose hit in the same touch; hitting a
						// paint box disables touch until TimeCheck finishes the brush animation.
						if( paintBox_Red.name == hitObj.name ) 
						{
							isTouchEnable = false;
							MoveRedPaintBox();
						} else if( paintBox_Pink.name == hitObj.name ) 
						{
							isTouchEnable = false;
							MovePinkPaintBox();
						}
					}
				}
				

			}
		}		
	}
		
	//틀림
	private void FailAction()
	{
		// The int form of Random.Range excludes its maximum, so failDialog[0..2] is shown; the
		// loaded colour is kept.
		int ran = Random.Range(0, 3);
		failDialog[ ran ].SetActive(true);

		failSound.SetActive(true);
		failActionDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine( "TimeCheck" );
	}
		
	private void MoveRosePaintAction()
	{
		// Starts the painting sequence; the rose tap already disabled touch.
		moveRoseDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine( "TimeCheck" );	
	}
		
	private void MoveRedPaintBox()
	{
		redPaintDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine( "TimeCheck" );
	
	}
		
	private void MovePinkPaintBox()
	{
		pinkPaintDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine( "TimeCheck" );
	}
	//질문
	private void QuestionAction()
	{
		// Moves the question marker to this round's spot; called from TimeCheck with gameCount 2
		// to 8. questionDialog[2] plays on round 1 and [3] otherwise.
		PingPongStop();
		guideCircleSound.SetActive(true);
		questionObj.transform.position = questionPos[ gameCount ].position;
		if(gameCount == 1)
		{
			questionDialog[ 2 ].SetActive( true );			
		}
		else
		{
			questionDialog[ 3 ].SetActive( true );
		}
		questionObj.SetActive( true );
	}
	//시간 체크
	private IEnumerator TimeCheck()
	{		
		// Polling dispatcher: each pass handles at most one pending flag, clearing it first, then
		// yields a frame. Each brush leg tweens for 0.3 s and waits 0.4 s, so it ends before the
		// next begins.
		while ( true ) 
		{	
			if(redPaintDelayBool)
			{	
				// Red box sequence: the brush dips to redPos[1], the colour switches to red
				// midway, then it returns via the centre to rest, five 0.4 s waits or 2 s in all.
				redPaintDelayBool = false;		
				//붓이동_움직임
				iTween.MoveTo(brush2D,iTween.Hash("position",redPos[0].position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이
				yield return new WaitForSeconds(0.4f);
				//붓이동_칠
				iTween.MoveTo(brush2D,iTween.Hash("position",redPos[1].position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이
				yield return new WaitForSeconds(0.4f);
				//사운드
				colorBrushSound.SetActive(false);
				colorBrushSound.SetActive(true);
				//빨강으로_변경
				RedBrush();
				//붓이동_움직임
				iTween.MoveTo(brush2D,iTween.Hash("position",redPos[0].position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이
				yield return new WaitForSeconds(0.4f);				
				//붓이동_중앙
				iTween.MoveTo(brush2D,iTween.Hash("position",centerPos.position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이 - 붓 이동 시간 + 붓 4개 + 효과
				yield return new WaitForSeconds(0.4f);
				//붓이동_원위치
				iTween.MoveTo(brush2D,iTween.Hash("position",originalPos.position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이
				yield return new WaitForSeconds(0.4f);
				//터치 가능하게
				if(gameCount != 0)
				{
					// At gameCount 0, touch stays disabled after loading a colour.
					isTouchEnable = true;
				}
			}
			else if(pinkPaintDelayBool)
			{
				// Same sequence as red, using pinkPos and PinkBrush.
				pinkPaintDelayBool = false;		
				//붓이동_움직임
				iTween.MoveTo(brush2D,iTween.Hash("position",pinkPos[0].position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이
				yield return new WaitForSeconds(0.4f);
				//붓이동_칠
				iTween.MoveTo(brush2D,iTween.Hash("position",pinkPos[1].position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이
				yield return new WaitForSeconds(0.4f);
				//사운드
				colorBrushSound.SetActive(false);
				colorBrushSound.SetActive(true);
				//분홍으로_변경
				PinkBrush();
				//붓이동_움직임
				iTween.MoveTo(brush2D,iTween.Hash("position",pinkPos[0].position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이
				yield return new WaitForSeconds(0.4f);				
				//붓이동_중앙
				iTween.MoveTo(brush2D,iTween.Hash("position",centerPos.position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이 - 붓 이동 시간 + 붓 4개 + 효과
				yield return new WaitForSeconds(0.4f);
				//붓이동_원위치
				iTween.MoveTo(brush2D,iTween.Hash("position",originalPos.position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이
				yield return new WaitForSeconds(0.4f);
				//터치 가능하게
				if(gameCount != 0)
				{
					isTouchEnable = true;
				}
			}
			else if(moveRoseDelayBool)
			{
				// Correct-colour sequence: the UI brush hands over to the 3D brush, which tilts
				// and loops the path; the rose gets its colour message, then the brush returns and
				// the round advances.
				moveRoseDelayBool = false;
				//붓이동_중앙
				iTween.MoveTo(brush2D,iTween.Hash("position",centerPos.position,"time",0.5f, "easetype", iTween.EaseType.linear));	
				//딜레이 - 붓 이동 시간 + 붓 4개 + 효과
				yield return new WaitForSeconds(0.6f);	
				//UI붓 끔 3d붓 켬
				brush2D.SetActive(false);
				brush.SetActive(true);
				//붓회전
				iTween.Stop(brush);
				iTween.RotateTo(brush,iTween.Hash("x", 30, "y", 0, "z", -50, "time",0.3f, "easetype", iTween.EaseType.linear));
				//딜레이 - 회전 시간
				yield return new WaitForSeconds(0.4f);
		
				//질문아이콘Active(false)
				questionObj.SetActive(false);
				//붓이동_경로
				Transform[] pathArray = new Transform[firstPath.transform.childCount];
				for(var i = 0; i < pathArray.Length; i++)
				{
					pathArray[i] = firstPath.transform.GetChild(i);
				}				
				//움직임
				iTween.MoveTo(brush,iTween.Hash("path",pathArray,"time",autoPaintingTime, "looptype", "loop", "easetype", "linear"));	
				//사운드
				paintBrushSound.SetActive(true);
				//딜레이
				yield return new WaitForSeconds(1f);
				//컬러체인지

				if(selectCount == 1)
				{
					// The message goes to the rose itself; DontRequireReceiver lets a rose with no
					// handler pass without an error.
					whiteRose[gameCount].SendMessage("RedChange",SendMessageOptions.DontRequireReceiver);
				}
				else if ( selectCount == 2)
				{
					whiteRose[gameCount].SendMessage("PinkChange",SendMessageOptions.DontRequireReceiver);
				}
						
				//딜레이
				yield return new WaitForSeconds(autoPaintingTime -1 );					
				//박스 보이게
				if ( gameCount%2==0 ) { 
					if ( gameCount != 0 ) {
						successDialog[ 0 ].SetActive( true );
					}
				} else {
					successDialog[ 1 ].SetActive( true );
				}
				//사운드
				paintBrushSound.SetActive(false);
				//늘어남 멈춤
				iTween.Stop(brush);

				iTween.MoveTo(brush,iTween.Hash("position",centerPos3D.position,"time",0.5f, "easetype", iTween.EaseType.linear));
				//이펙트
				effPainting[0].SetActive(false);
				effPainting[1].SetActive(false);

				//딜레이 - 붓 이동 시간
				yield return new WaitForSeconds(0.6f);

				//붓회전
				iTween.Stop(brush);
				iTween.RotateTo(brush,iTween.Hash("x", 0, "y", 0, "z", 90, "time",0.3f, "easetype", iTween.EaseType.linear));
				//딜레이 - 회전 시간
				yield return new WaitForSeconds(0.4f);
				//UI붓  켬 3d붓 끔
				brush2D.SetActive(true);
				brush.SetActive(false);
				//붓이동_원위치
				iTween.MoveTo(brush2D,iTween.Hash("position",originalPos.position,"time",0.3f, "easetype", iTween.EaseType.linear));	
				//딜레이 - 붓 이동 시간
				yield return new WaitForSeconds(0.4f);
				//UI 네모칸
				WhiteBrush();

				// The brush is emptied before the increment, so the next rose needs a fresh
				// paint-box choice. Reaching 3 adds the camera effect and 1 s; reaching 9 ends the
				// game.
				gameCount ++;
				//사운드
				successSound.SetActive(true);
				//불,폭죽 효과
				if(gameCount == 3)
				{
					cameraAction.SetActive(true);
					yield return new WaitForSeconds(1f);
				}
			
				//게임 횟수
				if(gameCount == 9)
				{
					ActionUIBackMove();
					yield return new WaitForSeconds(1f);
					completeDialog.SetActive(true);
				}
				//카운트
				else
				{
					// After the first rose (gameCount now 1) no question appears; later rounds
					// show it after one second.
					if(gameCount != 1)
					{
						//이펙트 & 음성
						yield return new WaitForSeconds(1f);
						QuestionAction();
					}
				}
				
			}
			
			else if(failActionDelayBool)
			{		
				// Fail and item-view branches wait one second before handing control back.
				failActionDelayBool = false;
				yield return new WaitForSeconds(1f);
				// Re-enables touch so the same rose can be retried. PritevioTouchEffOn then enables it
				// again when gameCount is not 0.
				isTouchEnable = true;
				PritevioTouchEffOn();
			}
			
			else if(itemViewDelayBool)
			{
				itemViewDelayBool = false;
				yield return new WaitForSeconds(1f);
				PritevioTouchEffOn();
			}
			
			yield return null;
		}
	}
	//기다림
	private IEnumerator WaitCheck()
	{
		while ( true ) 
		{
			if ( bWaitAction ) {
				// Without a loaded colour, the hint pulses the paint boxes, plays waitDialog 0 or
				// 1 and shows both hands. With a colour loaded, it plays waitDialog[2] and pulses
				// the rose.
				bWaitAction = false ;
				waitSound.SetActive( true );

				if ( selectCount == 0 ) {

					WaitActionStart();
					int ran = Random.Range(0, 2);
					waitDialog[ ran ].SetActive(true);
					guideHand[0].SetActive(true);
					guideHand[1].SetActive(true);
				
				} else {

					waitDialog[ 2 ].SetActive(true);
					WaitScalePingPong();
				}
				// The hint lasts 2 s, then the idle timer restarts and the pulses stop.
				yield return new WaitForSeconds(2f);
				SetCheckTimeNow();
				//터치하면 work정지
				WaitActionStop();
				WaitStopPingPong();

			}
			yield return null;
		}
	}	
}
