/*
 * Runs a two-stage drawing lesson in which the player taps dots onto two panels, then draws lines
 * with a painter, and the three panels finally become a bus that drives off. ActiveDialog shows
 * the dialog object for a scene and sets sceneType. Update waits until that object is inactive
 * again and then starts the next scene. FixedUpdate counts idle and play time, raises a wait
 * dialog and then an automatic demo when the player does nothing, and ends the line stage when its
 * time runs out. Tween callbacks named by string (iTween "oncomplete") chain the brush motions
 * back into ActiveDialog.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class GameController_008_c3_game : MonoBehaviour 
{
	/// <summary>
	/// Each value's ordinal indexes DialogData, so that array must follow this order: Start01 is 0,
	/// Question02 is 5, Success03 is 8, Clear is 14 and GameEnd is 15.
	/// </summary>
	public enum SCENE_TYPE
	{
		// Start
		Start01,
		Start02,
		Start03,
		Start04,
		
		// Question
		Question01,
		Question02,
		
		// Success
		Success01,
		Success02,
		Success03,
		Success04,
		
		// Wait
		Wait01,
		Wait02,
		AutoWait01,
		AutoWait02,
		
		// Clear
		Clear,
		
		// Game End
		GameEnd,
		
		// The End
		TheEnd,
		Non
	}
	
	// Sound Datas
	public GameObject[] DialogData;
	
	// Effect
	public Camera GameCamera;
	private const int SUCCESS_MAX = 3;
	/// <summary>
	/// Indexed by selectIndex: entry 0 is the hint for the dot stage and entry 1 for the line
	/// stage. A null entry is skipped.
	/// </summary>
	public GameObject[] EffHandTouch;
	
	// Sound FX
	public AudioSource sndDrawDot;
	public AudioSource sndDrawLine;
	public AudioSource sndCarEngine;
	
	// Draw Brush
	public SanPainter_008 painter;
	public GameObject[] drawBrushes;
	/// <summary>
	/// Filled in Start from the brushes' scene positions, so any values set in the Inspector are
	/// overwritten.
	/// </summary>
	public Vector3[] posOrgBrushes;
	private const float SCALE_RATE = 1.1f;
	
	// Draw Panel
	public GameObject[] drawPan;
	/// <summary>
	/// At least three prefabs are needed, because each panel's counter cycles through indices 0, 1
	/// and 2.
	/// </summary>
	public GameObject[] Dots;
	
	/// <summary>
	/// Dot-demo targets. SwiperHintStart uses each one once and then deactivates it.
	/// </summary>
	public Transform[] autoDotPoints;
	public GameObject[] pathGuideLines;
	public GameObject[] pathHintLines;
	
	public Transform lineStartPoint;
	public GameObject bus;
	public Transform[] busPoints;
	public GameObject busWindow;
	public GameObject effComplete;
	public GameObject clearSketchbook;
	
	
	// Control
	public int swiperCount = 0;
	/// <summary>
	/// Chooses which idle threshold FixedUpdate checks: false waits NEXT_WAITTIME before the Wait
	/// dialog, and true waits HINT2_WAITTIME before the automatic demo.
	/// </summary>
	private bool isSwiperHint = false;
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	/// <summary>
	/// Seconds of play in the dot stage before a finished dot leads on to Success02 instead of
	/// another tap.
	/// </summary>
	public float PLAYTIME_DRAWDOT = 61f;
	public float PLAYTIME_DRAWLINE = 61f;
	public float pathPlayTime_GuideLine = 1.5f;
	public float pathPlayTime_HintLine = 1.5f;
	public float BusCompleteTime = 1.5f;
	public float BusWheelCycleTime = 0.2f;
	public float BusBodyMoveTime = 0.5f;
	public float GameClearTime = 5.0f;
	
	/// <summary>
	/// Grows only in Question01, Success01 and Question02 while isStart_WaitTime is set. Success02
	/// and Success04 reset it, so the dot stage and the line stage each get their own limit.
	/// </summary>
	public float playTime = 0.0f;
	/// <summary>
	/// Idle time. Every ActiveDialog call resets it to zero, so each countdown starts when a dialog
	/// is shown.
	/// </summary>
	private float waitTime = 0.0f;
	public float NEXT_WAITTIME = 10.0f;
	public float HINT2_WAITTIME = 5.0f;
	private bool isStart_WaitTime = false;
	public bool isInputUser = false;
	/// <summary>
	/// When set, taps are ignored even while isInputUser is true.
	/// </summary>
	public bool isDotStop = false;
	
	// Anima
	private int SuccessCount = 0;
	/// <summary>
	/// False while the current scene's dialog is playing. Update sets it true on the first frame
	/// the dialog object is inactive, so each scene moves on only once.
	/// </summary>
	private bool isActiveStart = false;
	
	private RaycastHit hit, hit2;
	
	/// <summary>
	/// Lift that is added to the brush's y and z after a guide line so that the brush rises off the
	/// page.
	/// </summary>
	public float brushMoveUpY = 0.02f;
	public float brushMoveUpZ = -0.023f;
	
	private bool isMove = false;
	/// <summary>
	/// 0 is the dot brush and stage, 1 is the line brush and stage. It also indexes EffHandTouch
	/// and posOrgBrushes.
	/// </summary>
	private int selectIndex = 0;
	/// <summary>
	/// Panel that takes the next dot: 0 and 1 get a dot and lead to Success01, while 2 only leads
	/// to Success03.
	/// </summary>
	private int selectPan = 0;
	/// <summary>
	/// Next prefab index for panel 0. It wraps from 2 back to 0.
	/// </summary>
	private int pan1DotIndex = 0;
	private int pan2DotIndex = 0;
	/// <summary>
	/// Counts automatic demos in the current stage. Start02 resets it so the line stage gets its
	/// own full set.
	/// </summary>
	private int hintCount = 0;

	// Use this for initialization
	void Start () 
	{
		isInputUser = false;
		// Starting as true keeps every Update scene branch idle until the first ActiveDialog call
		// clears it.
		isActiveStart = true;
		isStart_WaitTime = true;
		SuccessCount = 0;
		isSwiperHint = false;
		swiperCount = 0;
		isMove = false;
		selectIndex = 0;
		hintCount = 0;
		isDotStop = false;
		
		// Records each brush's home position so GameStart can put the current brush back there.
		posOrgBrushes = new Vector3[drawBrushes.Length];
		for(int i=0 ; i<drawBrushes.Length ; ++i)
		{
			posOrgBrushes[i] = drawBrushes[i].transform.position;
		}
	}
	
	/// <summary>
	/// Puts the active brush back at its home position and shows Start01 after 0.1 s.
	/// </summary>
	private void GameStart()
	{
		drawBrushes[selectIndex].transform.position = posOrgBrushes[selectIndex];
		
		//Start01 Talk..
		ActiveDialog(SCENE_TYPE.Start01, 0.1f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// After GameEnd, ActiveDialog switches to TheEnd at once, so from then on the scene logic
		// and touch checks stop every frame.
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		switch(sceneType)
		{
		case SCENE_TYPE.Start01:
			// Each case follows the same pattern: the scene's dialog object has been shown, and
			// once it is inactive again the next step runs a single time.
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Question01);
			}
			break;
		case SCENE_TYPE.Start02:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				// Switches to the line brush and line hint, and resets the demo count for the line
				// stage.
				selectIndex = 1;
				hintCount = 0;
				ActiveDialog(SCENE_TYPE.Start03);
			}
			break;
		case SCENE_TYPE.Start03:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Start04);
			}
			break;
		case SCENE_TYPE.Start04:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Question02);
			}
			break;
		case SCENE_TYPE.Question01:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				selectIndex = 0;
				isActiveStart = true;
				StartCoroutine(ActiveEffHand_Touch(0.01f));
			}
			break;
		case SCENE_TYPE.Question02:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				// Enables drawing in the painter. Input in this stage goes through the painter and
				// not through CheckTouchInput, which ignores selectIndex 1.
				painter.SetPainterStart();
				StartCoroutine(ActiveEffHand_Touch(0.01f));
			}
			break;
		case SCENE_TYPE.Success01:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				// For example, with the default 61 s, a dot finished at 40 s goes back to
				// Question01, but a dot finished at 62 s ends the dot stage.
				if(playTime >= PLAYTIME_DRAWDOT)
				{
					isInputUser = false;
					DeActiveEffHand_Touch();
					ActiveDialog(SCENE_TYPE.Success02);
				}
				else
				{
					// Sets the scene directly without a new dialog, so the question is not
					// repeated. isActiveStart stays true, which keeps the Question01 branch from
					// running again.
					sceneType = SCENE_TYPE.Question01;
					StartCoroutine(ActiveEffHand_Touch(0.01f));
				}
			}
			break;
		case SCENE_TYPE.Success02:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				playTime = 0f;
				ActiveDialog(SCENE_TYPE.Start02);
			}
			break;
		case SCENE_TYPE.Success04:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				playTime = 0f;
				ActiveDialog(SCENE_TYPE.Clear);
			}
			break;
		case SCENE_TYPE.AutoWait01:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				// The demo runs at most autoDotPoints.Length times. After that the brush is shown
				// again and the question is asked once more.
				if(++hintCount > autoDotPoints.Length)
				{
					Debug.Log("AutoWait01 :: No more autoDotPoints................");
					
					// ActiveDialog(AutoWait01) hid this brush, so it has to be shown again here.
					drawBrushes[selectIndex].SetActive(true);
					ActiveDialog(SCENE_TYPE.Question01);
					return;
				}
				
				SwiperHintStart();
			}
			break;
		case SCENE_TYPE.AutoWait02:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				// Same limit for line demos, based on how many hint lines there are.
				if(++hintCount > pathHintLines.Length)
				{
					Debug.Log("AutoWait02 :: No more pathHintLines................");
					
					ActiveDialog(SCENE_TYPE.Question02);
					return;
				}
				
				SwiperHintStart();
			}
			break;
		case SCENE_TYPE.Clear:
			if(isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				CompleteBus();
			}
			break;
		}
		
		// Check Touch
		CheckTouchInput();
	}
	
	private void FixedUpdate() 
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		// Between the delay and the actual dialog change of ActiveDialog(type, delay), the flag
		// keeps its old value, so the timers keep running.
		if(isStart_WaitTime)
		{
			if(sceneType == SCENE_TYPE.Question01
				|| sceneType == SCENE_TYPE.Success01
				|| sceneType == SCENE_TYPE.Question02)
			{
				waitTime += Time.fixedDeltaTime;
				playTime += Time.fixedDeltaTime;
				
				// When the line stage's time is up, this frame's hint checks are skipped because
				// the scene has already moved to Success04.
				if(IsStopDraw())	return;
			}
			
			// The Wait dialog does not change sceneType, so the Question scene keeps counting, and
			// after HINT2_WAITTIME more the AutoWait scene takes over. Example with the defaults:
			// 10 s idle shows Wait01, then 5 s later AutoWait01.
			if(isSwiperHint == false)
			{
				// Touch Hint
				if(waitTime >= NEXT_WAITTIME)
				{
					// Guide
					switch(sceneType)
					{
					case SCENE_TYPE.Question01:
						ActiveDialog(SCENE_TYPE.Wait01);
						isSwiperHint = true;
						break;
					case SCENE_TYPE.Question02:
						ActiveDialog(SCENE_TYPE.Wait02);
						isSwiperHint = true;
						break;
					}
					
					// Reset even in scenes that have no hint case, so only the Question scenes
					// ever reach the threshold.
					waitTime = 0f;
				}
			}
			else
			{
				// Auto Hint
				if(waitTime >= HINT2_WAITTIME)
				{
					// Hint
					switch(sceneType)
					{
					case SCENE_TYPE.Question01:
						ActiveDialog(SCENE_TYPE.AutoWait01);
						isSwiperHint = false;
						break;
					case SCENE_TYPE.Question02:
						ActiveDialog(SCENE_TYPE.AutoWait02);
						isSwiperHint = false;
						break;
					}
					
					waitTime = 0f;
				}
			}
		}
	}
	
	/// <summary>
	/// Ends the line stage once playTime reaches PLAYTIME_DRAWLINE in Question02: input and the
	/// hint are turned off, the painter stops and Success04 is shown. Returns true in that case.
	/// </summary>
	private bool IsStopDraw()
	{
		if(sceneType == SCENE_TYPE.Question02)
		{
			if(playTime >= PLAYTIME_DRAWLINE)
			{
				isInputUser = false;
				DeActiveEffHand_Touch();
				painter.SetPainterEnd();
				ActiveDialog(SCENE_TYPE.Success04);
				return true;
			}
		}
		
		return false;
	}
	
	private void CheckTouchInput()
	{
		// Only the dot stage uses taps. In the line stage selectIndex is 1, so the method returns
		// here.
		if(isInputUser != true || selectIndex > 0)	return;
		
		if(isDotStop == true)	return;
		
		if(TouchAndDrag.IsTouchDown())
		{
			// 위치 확인...
			Ray tempRay = GameCamera.ScreenPointToRay (TouchAndDrag.GetScreenPoint ());
			if (Physics.Raycast (tempRay, out hit)) 
			{
				// target touch간에 시간차를 둠...
				if (Time.timeScale == 0)	return;
			}
		}
		else if(TouchAndDrag.IsTouchUp())
		{
			// 위치 확인...
			Ray tempRay = GameCamera.ScreenPointToRay (TouchAndDrag.GetScreenPoint ());
			if (Physics.Raycast (tempRay, out hit)) 
			{
				// target touch간에 시간차를 둠...
				if (Time.timeScale == 0)	return;
				
				// A release counts only when it lands on a TargetPoint collider that is also one
				// of the drawPan objects. The second ray uses Camera.main and not GameCamera.
				if(hit.transform.gameObject.CompareTag("TargetPoint"))
				{
					// 맨 위 브러시 위치...
					Vector3 brushPos = drawBrushes[selectIndex].transform.position;
					
					// 캔슬 예외처리...
					Ray canselRay = Camera.main.ScreenPointToRay(TouchAndDrag.GetScreenPoint());
					if (Physics.Raycast(canselRay, out hit2))
					{
						if(hit2.transform.gameObject.CompareTag("TargetPoint"))
						{
							// Hint 끄기...
							DeActiveEffHand_Touch();
							
							// isInputUser goes false on a hit, so each accepted tap places one
							// dot. ActiveEffHand_Touch turns input back on later.
							for(int i=0; i < drawPan.Length ; ++i)
							{
								if(hit2.transform.gameObject == drawPan[i])
								{
									// 입력 금지...
									isInputUser = false;
									
									// 선택된 판...
									selectPan = i;
									
									// Draw
									DrawPoint(hit2.point);
								}
							}
							
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Moves the brush so that its tip, and not its pivot, ends up over the touched point. The
	/// offsets come from the size of the brush's renderer bounds.
	/// </summary>
	private void DrawPoint(Vector3 pos)
	{
		// 펜의 중심을 연필심에 맞추는 이유로 펜의 사이즈를 판단해서 맞춰줘야 함...
		Vector3 target = pos;
		if(selectPan == 0)
		{
			// Panel 0 shifts x by size.x/3*4.5, which is 1.5 times the width: a width of 0.04
			// gives 0.06. Other panels shift by twice the width, which gives 0.08.
			target.x += (drawBrushes[selectIndex].transform.GetChild(0).GetChild(0).renderer.bounds.size.x/3) * 4.5f;
		}
		else
		{
			target.x += (drawBrushes[selectIndex].transform.GetChild(0).GetChild(0).renderer.bounds.size.x)*2;
		}
		
		// y is raised by half the height and z is lowered by half the depth.
		target.y += drawBrushes[selectIndex].transform.GetChild(0).GetChild(0).renderer.bounds.size.y/2;
		target.z -= drawBrushes[selectIndex].transform.GetChild(0).GetChild(0).renderer.bounds.size.z/2;
		// The callback receives the original touched point and not the offset target, so the dot
		// lands where the player tapped.
		iTween.MoveTo(drawBrushes[selectIndex], iTween.Hash("position", target, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "MoveEnd", "oncompleteparams",pos, "oncompletetarget", this.gameObject));
	}
	
	/// <summary>
	/// Runs when the brush arrives: it plays the dot sound and action 0 on the brush, then places
	/// the dot half a second later.
	/// </summary>
	private void MoveEnd(Vector3 posEnd)
	{
		sndDrawDot.Play();
		drawBrushes[selectIndex].GetComponentInChildren<ActorChar>().Action(0, false, null);
		
		StartCoroutine(ActiveDot(0.5f, posEnd));
	}
	
	IEnumerator ActiveDot(float delay, Vector3 posDot)
	{
		yield return new WaitForSeconds(delay);
		
		Vector3 pos = posDot;
		#region ActiveScene
		SCENE_TYPE activeScene = SCENE_TYPE.Non;
		#endregion
		switch(selectPan)
		{
		case 0:
			pos.y += 0.005f;
			// The dot is raised 0.005 in y, parented to its panel and given the prefab's local
			// scale. Panel 0 keeps the prefab's rotation, while panel 1 below uses the identity
			// rotation.
			GameObject dot = Instantiate(Dots[pan1DotIndex], pos, Dots[pan1DotIndex].transform.rotation) as GameObject;
			dot.transform.parent = drawPan[selectPan].transform;
			dot.transform.localScale = Dots[pan1DotIndex].transform.localScale;
			if(++pan1DotIndex == 3)	pan1DotIndex = 0;
			#region ActiveScene
			activeScene = SCENE_TYPE.Success01;
			#endregion
			break;
		case 1:
			pos.y += 0.005f;
			GameObject dot1 = Instantiate(Dots[pan2DotIndex], pos, Quaternion.identity) as GameObject;
			dot1.transform.parent = drawPan[selectPan].transform;
			dot1.transform.localScale = Dots[pan2DotIndex].transform.localScale;
			if(++pan2DotIndex == 3)		pan2DotIndex = 0;
			#region ActiveScene
			activeScene = SCENE_TYPE.Success01;
			#endregion
			break;
		// Panel 2 gets no dot and only moves on to Success03. Any other index leaves Non, and
		// ActiveDialog does nothing for Non.
		case 2:
			#region ActiveScene
			activeScene = SCENE_TYPE.Success03;
			#endregion
			break;
		default:
			break;
		}
		
		ActiveDialog(activeScene);
	}
	
	/// <summary>
	/// Switches to the line brush and moves it over 0.5 s to the first guide line.
	/// </summary>
	private void MoveGuideBrush01()
	{
		selectIndex = 1;
		
		Vector3 target = pathGuideLines[0].transform.position;
		iTween.MoveTo(drawBrushes[selectIndex], iTween.Hash("position", target, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Runs action 1 on a loop while the brush slides 0.18 in -x over pathPlayTime_GuideLine, with
	/// the painter in guide mode for the whole stroke.
	/// </summary>
	private void DrawGuideLine01()
	{
		drawBrushes[selectIndex].GetComponentInChildren<ActorChar>().LoopAction(1, false);
		
		Vector3 drawPoint = pathGuideLines[0].transform.position;
		drawPoint.x -= 0.18f;
		
		painter.SetGuideStart(false);
		iTween.MoveTo(drawBrushes[selectIndex], iTween.Hash("position", drawPoint, "time", pathPlayTime_GuideLine, 
				"easetype", iTween.EaseType.linear, "oncomplete", "GuideLineEnd01", "oncompletetarget", this.gameObject));
	}
	
	private void GuideLineEnd01()
	{
		painter.SetGuideEnd();
	
		sndDrawLine.Play();
		drawBrushes[selectIndex].GetComponentInChildren<ActorChar>().Action(1, false, null);
		// After 0.3 s the brush rises by brushMoveUpY and brushMoveUpZ over 0.5 s, and then
		// GuideLineEndUp01 runs.
		iTween.MoveTo(drawBrushes[selectIndex], iTween.Hash("y", drawBrushes[selectIndex].transform.position.y+brushMoveUpY, 
			"z", drawBrushes[selectIndex].transform.position.z+brushMoveUpZ, "delay", 0.3f,
			"time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "GuideLineEndUp01", "oncompletetarget", this.gameObject));
	}
	
	/// <summary>
	/// Parks the hidden brush at the second guide line, ready for DrawGuideLine02 to show it and
	/// draw from there.
	/// </summary>
	private void GuideLineEndUp01()
	{
		drawBrushes[selectIndex].transform.position = pathGuideLines[1].transform.position;
		drawBrushes[selectIndex].SetActive(false);
	}
	
	/// <summary>
	/// The second guide stroke, with the same 0.18 slide and timing as the first.
	/// </summary>
	private void DrawGuideLine02()
	{
		drawBrushes[selectIndex].SetActive(true);
		drawBrushes[selectIndex].GetComponentInChildren<ActorChar>().LoopAction(1, false);
		
		Vector3 drawPoint = pathGuideLines[1].transform.position;
		drawPoint.x -= 0.18f;
		
		painter.SetGuideStart(false);
		iTween.MoveTo(drawBrushes[selectIndex], iTween.Hash("position", drawPoint, "time", pathPlayTime_GuideLine, 
				"easetype", iTween.EaseType.linear, "oncomplete", "GuideLineEnd02", "oncompletetarget", this.gameObject));
	}
	
	private void GuideLineEnd02()
	{
		drawBrushes[selectIndex].GetComponentInChildren<ActorChar>().Action(1, false, null);
		iTween.MoveTo(drawBrushes[selectIndex], iTween.Hash("y", drawBrushes[selectIndex].transform.position.y+brushMoveUpY, 
			"z", drawBrushes[selectIndex].transform.position.z+brushMoveUpZ, "delay", 0.3f,
			"time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "GuideLineEndUp02", "oncompletetarget", this.gameObject));
		painter.SetGuideEnd();
		
		sndDrawLine.Play();
	}
	
	private void GuideLineEndUp02()
	{
		drawBrushes[selectIndex].transform.position = pathGuideLines[1].transform.position;
		drawBrushes[selectIndex].SetActive(false);
	}
	
	
	/// <summary>
	/// Line-demo stroke: the brush appears at the hint line, slides 0.18 in -x while the painter
	/// records a hint, and then returns to Question02.
	/// </summary>
	private void HintLineStart(Vector3 pos)
	{
		drawBrushes[selectIndex].transform.position = pos;
		drawBrushes[selectIndex].SetActive(true);
		drawBrushes[selectIndex].GetComponentInChildren<ActorChar>().LoopAction(1, false);
		
		Vector3 drawPoint = pos;
		drawPoint.x -= 0.18f;
		
		painter.SetHintStart();
		iTween.MoveTo(drawBrushes[selectIndex], iTween.Hash("position", drawPoint, "time", pathPlayTime_HintLine, 
				"easetype", iTween.EaseType.linear, "oncomplete", "HintLineEnd", "oncompletetarget", this.gameObject));
	}
	
	private void HintLineEnd()
	{
		drawBrushes[selectIndex].GetComponentInChildren<ActorChar>().Action(1, false, null);
		
		painter.SetHintEnd();
		sndDrawLine.Play();
		
		// The Question02 dialog comes back after 0.5 s. When it closes, Update turns on the
		// painter and the hand hint again.
		ActiveDialog(SCENE_TYPE.Question02, 0.5f);
	}
	
	/// <summary>
	/// Called from outside when a drawn line ends. Success03 puts the scene back to Question02
	/// without clearing isActiveStart, so drawing goes on without a new SetPainterStart.
	/// </summary>
	public void DrawLineEnd()
	{
		sndDrawLine.Play();
		
		if(IsStopDraw() == false)
		{
			ActiveDialog(SCENE_TYPE.Success03);
			StartCoroutine(ActiveEffHand_Touch(0.01f));
		}
	}
	
	/// <summary>
	/// Picks random entries until it finds an active one, so at least one dot point or hint line
	/// must still be active when this is called. Each call deactivates the entry it used.
	/// </summary>
	private void SwiperHintStart()
	{
		bool enableRun = false;
		int pointIndex = 0;
		
		if(selectIndex == 0)
		{
			do
			{
				pointIndex = Random.Range(0, autoDotPoints.Length);
				
				if(autoDotPoints[pointIndex].gameObject.activeSelf == true)
				{
					enableRun = true;
				}
			}
			while(enableRun == false);
			
			// 임시...
			selectPan = 1;
					
			// The demo dot always goes to panel 1 through DrawPoint, so it ends in Success01 like
			// a real tap.
			drawBrushes[selectIndex].SetActive(true);
			DrawPoint(autoDotPoints[pointIndex].position);
			
			autoDotPoints[pointIndex].gameObject.SetActive(false);
		}
		else
		{
			// 라인 힌트는 시퀀스 안으로...
			do
			{
				pointIndex = Random.Range(0, pathHintLines.Length);
				
				if(pathHintLines[pointIndex].activeSelf == true)
				{
					enableRun = true;
				}
			}
			while(enableRun == false);
			
			HintLineStart(pathHintLines[pointIndex].transform.position);
			
			pathHintLines[pointIndex].SetActive(false);
		}
	}
	
	/// <summary>
	/// All three panels use the same time, so the callback on the third one runs once all of them
	/// have arrived.
	/// </summary>
	private void CompleteBus()
	{
		iTween.MoveTo(drawPan[0], iTween.Hash("position", busPoints[0].position, "time", BusCompleteTime, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(drawPan[1], iTween.Hash("position", busPoints[1].position, "time", BusCompleteTime, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(drawPan[2], iTween.Hash("position", busPoints[2].position, "time", BusCompleteTime, "easetype", iTween.EaseType.linear, "oncomplete", "CompletedBus", "oncompletetarget", this.gameObject));
	}
	
	/// <summary>
	/// Parents the panels to the bus so they move together, and parents the window to the body
	/// panel so it shakes with it.
	/// </summary>
	private void CompletedBus()
	{
		for(int i = 0; i < drawPan.Length ; ++i)
		{
			drawPan[i].transform.parent = bus.transform;
		}
		
		busWindow.transform.parent = drawPan[2].transform;
		
		busWindow.SetActive(true);
		effComplete.SetActive(true);
		clearSketchbook.SetActive(true);
		
		// 차바퀴
		iTween.RotateBy(drawPan[0], iTween.Hash("y", -1f, "time", BusWheelCycleTime, "looptype", iTween.LoopType.loop));
		// iTween RotateBy counts in full turns, so -1 is one turn every BusWheelCycleTime seconds,
		// looped. Meanwhile the body swings 0.010 in z back and forth.
		iTween.RotateBy(drawPan[1], iTween.Hash("y", -1f, "time", BusWheelCycleTime, "looptype", iTween.LoopType.loop, "oncomplete", "EndMoveBus", "oncompletetarget", this.gameObject));
		
		// 진동...
		iTween.MoveTo(drawPan[2], iTween.Hash("z", drawPan[2].transform.position.z-0.010f, "time", BusBodyMoveTime, "looptype", iTween.LoopType.pingPong));
		
		sndCarEngine.Play();
		
		// After GameClearTime the GameEnd step stops these looping tweens and ends the game.
		ActiveDialog(SCENE_TYPE.GameEnd, GameClearTime);
	}
	
	/// <summary>
	/// Restarts the idle cycle from its first stage and shows or hides the current hand hint.
	/// </summary>
	public void IsActiveTouchWait(bool isAcitve)
	{
		// Wait는 isSwiperHint 여부에 따라 번갈아 돌아가므로,
		// 리셋...
		isSwiperHint = false;
		ResetWaitTime();
		
		if(isAcitve)
		{
			StartCoroutine(ActiveEffHand_Touch(0.01f));
		}
		else
		{
			DeActiveEffHand_Touch();
		}
	}
	
	private void ResetWaitTime()
	{
		waitTime = 0f;
	}
	
	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log("EffHandTouch Enable index=" + selectIndex);
		
		if(EffHandTouch[selectIndex] != null)
		{
			EffHandTouch[selectIndex].SetActive(true);
			// Only the dot stage turns on tap input here. The line stage is drawn through the
			// painter.
			if(selectIndex == 0)	isInputUser = true;
		}
	}
	
	/// <summary>
	/// Hides the current stage's hand hint if it is showing.
	/// </summary>
	public void DeActiveEffHand_Touch()
	{
		if(EffHandTouch[selectIndex] != null)
		{
			if(EffHandTouch[selectIndex].activeSelf == true)
			{
				Debug.Log("EffHandTouch Disable Index=" + selectIndex);
				EffHandTouch[selectIndex].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Delayed form of ActiveDialog: sceneType does not change until the delay has passed.
	/// </summary>
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}
	
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type=" + type);
		isStart_WaitTime = false;
		// Resets the idle countdown on every call. The flag is set again at the end, so timing
		// resumes under the new scene.
		waitTime = 0f;
		
		switch(type)
		{
		case SCENE_TYPE.Start02:
			isInputUser = false;
			DeActiveEffHand_Touch();
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start03:
		case SCENE_TYPE.Start04:
			// 기본 Baloon 처리...
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Success01:
			this.DialogData[(int)type].SetActive(true);
			
			isActiveStart = false;
			sceneType = type;
			break;
		// Shows the Success03 dialog but sets sceneType to Question02, so drawing and its timer
		// carry on without a scene change.
		case SCENE_TYPE.Success03:
			this.DialogData[(int)type].SetActive(true);
			sceneType = SCENE_TYPE.Question02;
			break;
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success04:
			DeActiveEffHand_Touch();
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		// These cases show a dialog without changing sceneType.
		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
			this.DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.AutoWait01:
			DeActiveEffHand_Touch();
			isInputUser = false;
			// The brush is hidden before the demo. SwiperHintStart or HintLineStart shows it again
			// at the demo point; with no demo point left, Update shows it before the question.
			drawBrushes[selectIndex].SetActive(false);
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.AutoWait02:
			DeActiveEffHand_Touch();
			painter.SetPainterEnd();
			drawBrushes[selectIndex].SetActive(false);
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Clear:
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		// Stops the wheel and body loops, then moves on to TheEnd, which halts Update and
		// FixedUpdate.
		case SCENE_TYPE.GameEnd:
			for(int i = 0; i < drawPan.Length ; ++i)
			{
				iTween.Stop(drawPan[i]);
			}
			sceneType = SCENE_TYPE.TheEnd;
			this.DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.TheEnd:
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
		case SCENE_TYPE.Non:
			break;
		default:
			break;
		}
		
		isStart_WaitTime = true;
	}
}
