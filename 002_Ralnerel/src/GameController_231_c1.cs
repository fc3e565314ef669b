/*
 * Runs a search game in which the player drags a lens object across the screen to find hidden
 * targets. ActiveDialog shows a dialog after a delay and sets sceneType. Update then waits for
 * that dialog object to deactivate itself before moving to the next state, and isActiveStart makes
 * each follow-up run once. While input is on, CheckTouchInput and MoveObject drag the lens and
 * raycast from the game camera through it; a hit on a target zooms the lens and leads to that
 * target's dialog. FixedUpdate counts idle time to show wait dialogs and hints, and SuccessCount
 * decides which question follows and when the game ends.
 */
using UnityEngine;
using System.Collections;

public class GameController_231_c1 : MonoBehaviour {

	private const float NEXT_WAITTIME = 10.0f;
	private const int SUCCESS_MAX = 7;
	private const float SCALE_RATE = 1.1f;
	
	/// <summary>
	/// Each value up to GameEnd is also the index of its object in DialogData, so the array must
	/// follow this order. Fail01 to Fail06 sit in target order, so Fail01 plus a target index picks
	/// that target's dialog.
	/// </summary>
	public enum SCENE_TYPE
	{
		Start01 = 0,
		Question01,
		Question02,
		Success01,
		Fail01,
		Fail02,
		Fail03,
		Fail04,
		Fail05,
		Fail06,
		Wait01,
		Wait02,
		GameEnd,
		TheEnd,
		Non
	}
	
	public GameObject[] DialogData;
	public GameObject MoveCamera;
	public Camera GameCamera;
	public Camera UiCamera;
	public GameObject EffHandTouch;
	public GameObject effFinded;
	public AudioSource sndHandTouch;
	public AudioSource sndFail;
	public AudioSource sndClick;
	
	public Transform[] cameraStartPoint;
	public Transform[] cameraZoomPoint;
	public GameObject[] targetObjects;
	public GameObject[] targetTrees;
	public GameObject rightStars;
	public GameObject findView;
	public Transform[] posGameCamera;
	
	/// <summary>
	/// Non is the starting value and no case handles it, so nothing advances until Start shows
	/// Start01.
	/// </summary>
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	
	private float waitTime = 0;
	private bool isStart_WaitTime;
	private bool isInputUser;
	private int SuccessCount;
	/// <summary>
	/// False while the current dialog is open and its follow-up is still pending; set true once
	/// Update has run that follow-up.
	/// </summary>
	private bool isActiveStart;
	private Vector3 lastMousePosition = Vector3.zero;
	private Vector3 currentMousePosition = Vector3.zero;
	/// <summary>
	/// Offset from the pointer to the lens at press time, added back while dragging so the lens
	/// keeps its place under the finger instead of jumping to it.
	/// </summary>
	private Vector3 gapPosition = Vector3.zero;
	private RaycastHit hit;
	private RaycastHit hit2;
	private bool isMove;
	private Vector3 posFindViewOrg = Vector3.zero;
	
	/// <summary>
	/// Lens scale at rest, and below it the scale while zoomed on a found target.
	/// </summary>
	private Vector3 scaleView_org = new Vector3(0.25f, 0.25f, 0.25f);
	private Vector3 scaleView_zoom = new Vector3(0.45f, 0.45f, 0.45f);
	
	private Vector3 posView = Vector3.zero;
	private Vector3 porView_Org = Vector3.zero;
	
	private float hintTime;
	public float HINTTIME_GAP = 4.0f;
	
	/// <summary>
	/// Index of the last found target, used for its zoom point and for following it during the last
	/// zoom.
	/// </summary>
	private int selectNpc;
	/// <summary>
	/// While true, Update keeps the lens over the selected target as the camera moves.
	/// </summary>
	private bool isLastFindView;

	void Start () {
		
		isInputUser = false;
		// Blocks the Start01 follow-up until ActiveDialog clears the flag when that dialog
		// appears.
		isActiveStart = true;
		
		isStart_WaitTime = true;
		
		SuccessCount = 0;

		findView.SetActive(true);
		
		posFindViewOrg = findView.transform.position;
		
		ActiveDialog(SCENE_TYPE.Start01, 0.1f);
	}

	void Update () {
		
		
		// In the end states, both timers stop and no input is read.
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		switch(sceneType)
		{
		case SCENE_TYPE.Start01:
			// Start01 has closed: return the lens to its start position and ask the first
			// question.
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				iTween.MoveTo(findView, iTween.Hash("position", posFindViewOrg
								, "time", 1f, "looptype", iTween.LoopType.none));
				ActiveDialog(SCENE_TYPE.Question01, 1.0f);
			}
			break;
		
		case SCENE_TYPE.Question01:
			
			// Question01 has closed: enable dragging, show the hand hint, and preload hintTime so
			// that with the default gap of 4 the first hint comes about one second later.
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				isInputUser = true;
				StartCoroutine(ActiveEffHand_Touch(0));
				hintTime = 3.0f;
			}
			break;
			
		case SCENE_TYPE.Question02:
			// Question02 has closed: move the camera to the second start point over 2 s, then ask
			// Question01 again.
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				iTween.MoveTo(MoveCamera, iTween.Hash("position", cameraStartPoint[1].position
								, "time", 2.0f, "looptype", iTween.LoopType.none));
				ActiveDialog(SCENE_TYPE.Question01, 2.0f);
			}
			break;
			
		case SCENE_TYPE.Success01:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				// ActiveDialog turns GameEnd into the TheEnd state, which stops Update at its
				// first check.
				ActiveDialog(SCENE_TYPE.GameEnd, 0.5f);
			}
			break;
			
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
		case SCENE_TYPE.Fail04:
		case SCENE_TYPE.Fail05:
		case SCENE_TYPE.Fail06:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				// Raised once each time a per-target dialog closes, after which the lens zooms
				// back out. Counts 1 to 3 and 5 ask Question01, and 4 shows Question02. Count 6
				// asks Question01 and turns on the last target object; the next find then takes
				// the LastZoomLens path.
				SuccessCount++;
				ZoomLens(false, -1);
				switch(SuccessCount)
				{
				case 1:
				case 2:
				case 3:
					ActiveDialog(SCENE_TYPE.Question01, 1.0f);
					break;
					
				case 4:
					ActiveDialog(SCENE_TYPE.Question02, 1.0f);
					break;
					
				case 5:
					ActiveDialog(SCENE_TYPE.Question01, 1.0f);
					break;
				
				case 6:
					ActiveDialog(SCENE_TYPE.Question01, 1.0f);
					targetObjects[targetObjects.Length-1].SetActive(true);
					break;
				}
			}
			break;			
			
		}
		
		CheckTouchInput();
		
		MoveObject();
		
		if(isLastFindView == true)
		{
			// Projects the target through the game camera to the screen and back into UI camera
			// space, so the lens tracks the target while the camera moves.
			findView.transform.position = UiCamera.ScreenToWorldPoint(GameCamera.WorldToScreenPoint(targetObjects[selectNpc].transform.position));	
			
		}

	}
	
	
	void FixedUpdate()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		if(isStart_WaitTime == true)
		{
			// Counts in fixed steps, so both timers measure seconds independently of frame rate.
			waitTime += Time.fixedDeltaTime;
			
			if(waitTime >= NEXT_WAITTIME)
			{
				switch(sceneType)
				{
				case SCENE_TYPE.Question01:
					// The integer Random.Range excludes its maximum, hence the +1 that allows
					// Wait02. A wait dialog does not change sceneType, so the game stays in
					// Question01.
					ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Wait01, (int)SCENE_TYPE.Wait02 + 1));
					break;
				}
				waitTime = 0;
			}
			
			hintTime += Time.fixedDeltaTime;
			if(hintTime >= HINTTIME_GAP)
			{
				switch(sceneType)
				{
				case SCENE_TYPE.Question01:
					// A negative index asks ActiveEffect to pick an active target itself; that
					// target's tree is shaken after 1 s.
					ActiveEffect(-1, 1.0f);
					break;
					
				}
				hintTime = 0;
			}
		}
	}

	private void CheckTouchInput()
	{
		if(isInputUser == false) return;
		
		if(Input.GetMouseButtonDown(0))
		{
			// A press while time is stopped is ignored entirely.
			if(Time.timeScale == 0)
				return;

			DeActiveEffHand_Touch();
			ResetWaitTime();
			
			lastMousePosition = Input.mousePosition;
			currentMousePosition = Input.mousePosition;
			gapPosition = findView.transform.position - UiCamera.ScreenToWorldPoint(currentMousePosition);
			
			isMove = true;
			
			Debug.Log("TouchDown :: mousePos=" + UiCamera.ScreenToWorldPoint(currentMousePosition) 
					+ " findViewPos=" + findView.transform.position + " gapPos=" + gapPosition);
			
		}
		if(Input.GetMouseButtonUp(0))
		{
			isMove = false;
			ResetWaitTime();
		}
		
	}
	
	
	
	private void MoveObject()
	{
		if(isInputUser == false) return;

		if(isMove)
		{
			// The new lens position is kept only while its viewport point stays within 0 to 1 on
			// both axes, so the lens cannot leave the UI camera's view.
			Vector3 movePos = UiCamera.ScreenToWorldPoint(Input.mousePosition) + gapPosition;
			Vector2 posWorld = UiCamera.WorldToViewportPoint(movePos);
			
			if(posWorld.x >= 0 && posWorld.x <= 1 && posWorld.y >= 0 && posWorld.y <= 1)
			{
				findView.transform.position = movePos;
			
				// Casts from the game camera through the screen point under the lens centre, so
				// what counts is the object behind the lens, not the one under the pointer.
				Ray ray = GameCamera.ScreenPointToRay(UiCamera.WorldToScreenPoint(findView.transform.position));
				if (Physics.Raycast(ray, out hit2))
				{ 
					if(hit2.transform.gameObject.CompareTag("TargetPoint"))
					{
						Debug.Log("MoveObject =" + hit2.transform.gameObject );
						
						DeActiveEffHand_Touch();
						ResetWaitTime();
						
						// The matching index also picks the tree, zoom point and per-target
						// dialog, so those arrays must share one order with targetObjects.
						for(int i = 0; i < targetObjects.Length; i++)
						{
							if(targetObjects[i] == hit2.transform.gameObject)
							{
								isMove = false;
								isInputUser = false;
								selectNpc = i;
								
								if(SuccessCount == 6) // 謝鳶 罷嬴班
								{
									LastZoomLens(i);
								}
								else
								{
									ZoomLens(true, i);
								}
								// DontRequireReceiver lets a tree without that method pass without
								// an error.
								targetTrees[i].SendMessage("ActionStartShakerAndLight", SendMessageOptions.DontRequireReceiver);
							}
						}
					}
				}
			}
		}
	}
	
	private void LastZoomLens(int selectIndex)
	{
		// During the 2 s camera move to the third start point, Update keeps the lens over the
		// target; the zoom only starts when the move completes.
		isLastFindView = true;
		iTween.MoveTo(MoveCamera, iTween.Hash("position", cameraStartPoint[2].position
						, "time", 2f, "looptype", iTween.LoopType.none, "oncomplete", "OnCompleteLastZoomLens"
						, "oncompleteparams", selectIndex, "oncompletetarget", gameObject));

	}
	
	private void OnCompleteLastZoomLens(int selectIndex)
	{
		// Stops the following, then zooms the same way ZoomLens does, ending in OnCompleteZoomIn.
		isLastFindView = false;
		iTween.ScaleTo(findView, iTween.Hash("scale", scaleView_zoom
						, "time", 1f
						, "easetype", iTween.EaseType.linear
						, "oncomplete", "OnCompleteZoomIn", "oncompleteparams", selectIndex, "oncompletetarget", gameObject));
		
		Vector3 pos = UiCamera.ScreenToWorldPoint(GameCamera.WorldToScreenPoint(targetObjects[selectIndex].transform.position));
		iTween.MoveTo(findView, iTween.Hash("position", pos
												, "time", 0.5f, "looptype", iTween.LoopType.none
												, "easetype", iTween.EaseType.linear));
	}
	
	private void ZoomLens(bool isZoomIn, int selectIndex)
	{
		if(isZoomIn)
		{
			// Zooming in scales the lens from 0.25 to 0.45 over 1 s while moving it onto the
			// target over 0.5 s; only the scale tween calls OnCompleteZoomIn.
			iTween.ScaleTo(findView, iTween.Hash("scale", scaleView_zoom
						, "time", 1f
						, "easetype", iTween.EaseType.linear
						, "oncomplete", "OnCompleteZoomIn", "oncompleteparams", selectIndex, "oncompletetarget", gameObject));
			
			Vector3 pos = UiCamera.ScreenToWorldPoint(GameCamera.WorldToScreenPoint(targetObjects[selectIndex].transform.position));
			iTween.MoveTo(findView, iTween.Hash("position", pos
													, "time", 0.5f, "looptype", iTween.LoopType.none
													, "easetype", iTween.EaseType.linear));
		}
		else
		{
			// Zooming out ignores selectIndex, which the caller passes as -1.
			iTween.ScaleTo(findView, iTween.Hash("scale", scaleView_org
						, "time", 1f
						, "easetype", iTween.EaseType.linear));
			
			iTween.MoveTo(findView, iTween.Hash("position", posFindViewOrg
													, "time", 1f, "looptype", iTween.LoopType.none));
		}
	}
	
	private void OnCompleteZoomIn(int selectIndex)
	{
		// Finds before the sixth play the Fail dialog that matches the target. Index 6 would map to
		// Wait01, so only indexes 0 to 5 reach a Fail dialog.
		if(SuccessCount < 6)
		{
			ActiveDialog(SCENE_TYPE.Fail01+selectIndex, 0.5f);
		}
		else
		{
			ActiveDialog(SCENE_TYPE.Success01, 0.5f);
		}
		
	}
	
	public void MoveNpc()
	{
		// Lifted 0.2 above the projected zoom point. The same position goes to
		// OnCompleteZoomInEnd, so the effect spawns where the lens stops.
		Vector3 posTarget = UiCamera.ScreenToWorldPoint(GameCamera.WorldToScreenPoint(cameraZoomPoint[selectNpc].position));
		posTarget.y += 0.2f;
		
		iTween.MoveTo(findView, iTween.Hash("position", posTarget
													, "time", 1.2f, "looptype", iTween.LoopType.none
													, "oncomplete", "OnCompleteZoomInEnd", "oncompleteparams", posTarget, "oncompletetarget", gameObject));
	}
	
	private void OnCompleteZoomInEnd(Vector3 pos)
	{
		GameObject eff = Instantiate(effFinded, pos, Quaternion.identity) as GameObject;
		eff.SetActive(true);
		
		sndClick.Play();	
	}
	
	
	private void ActiveMoveAndEffect01()
	{
		// Moves the lens to target 1 and shakes its tree; the next method does the same for target
		// 0.
		Vector3 pos = UiCamera.ScreenToWorldPoint(GameCamera.WorldToScreenPoint(targetObjects[1].transform.position));
			iTween.MoveTo(findView, iTween.Hash("position", pos, "time", 1f, "looptype", iTween.LoopType.none));
			targetTrees[1].SendMessage("ActionStartShakerAndLight", SendMessageOptions.DontRequireReceiver);
	}
	
	private void ActiveMoveAndEffect02()
	{
		Vector3 pos = UiCamera.ScreenToWorldPoint(GameCamera.WorldToScreenPoint(targetObjects[0].transform.position));
			iTween.MoveTo(findView, iTween.Hash("position", pos, "time", 1f, "looptype", iTween.LoopType.none));
			targetTrees[0].SendMessage("ActionStartShakerAndLight", SendMessageOptions.DontRequireReceiver);
	}
	
	
	private IEnumerator ZoomCameraLens(float delay, bool isZoomIn, float sizeGap)
	{
		bool isTrue = true;
		// Both copies start at the lens position: ZoomLens steps posView, and porView_Org is used
		// after the delay.
		porView_Org = posView = findView.transform.position;
		
		StartCoroutine(ZoomLens(delay, isZoomIn, sizeGap, isTrue));
		
		yield return new WaitForSeconds(delay);

		Debug.Log("ZoomCameraLens Size=" + UiCamera.orthographicSize);
		if(isZoomIn)
		{
			// After the delay, the size is set to exactly 0.6 or 0.9 and the lens x moves by half
			// of sizeGap from where it began; for example, a gap of 0.3 shifts it by 0.15.
			porView_Org.x -= sizeGap/2.0f;
			UiCamera.orthographicSize = 0.6f;
		}
		else
		{
			porView_Org.x += sizeGap/2.0f;
			UiCamera.orthographicSize = 0.9f;
		}
		findView.transform.position = porView_Org;
	}
	
	private IEnumerator ZoomLens(float delay, bool isZoom, float sizeGap, bool isTrue)
	{
		while(isTrue)
		{
			if(isZoom)
			{
				// Each pass changes the size by sizeGap times deltaTime divided by delay, so
				// delay/deltaTime passes cover the whole gap. The lens x moves half as much, and
				// the loop ends at the 0.6 or 0.9 limit.
				UiCamera.orthographicSize -= sizeGap/(delay/Time.deltaTime);
				posView.x -= (sizeGap/2.0f)/(delay/Time.deltaTime);
				findView.transform.position = posView;
				if(UiCamera.orthographicSize <= 0.6f)
				{
					isTrue = false;
				}
			}
			else
			{
				UiCamera.orthographicSize += sizeGap/(delay/Time.deltaTime);
				posView.x += (sizeGap/2.0f)/(delay/Time.deltaTime);
				findView.transform.position = posView;
				if(UiCamera.orthographicSize >= 0.9f)
				{
					isTrue = false;
				}
			}
			
			Debug.Log("ZoomLens Size=" + UiCamera.orthographicSize + " posView=" + findView.transform.position);
		}
	
		yield return null;
	}
	
	private void ResetWaitTime()
	{
		// Any press, release or find restarts both the wait dialog countdown and the hint
		// countdown.
		waitTime = 0;
		hintTime = 0;
	}
	
	private IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log("EffHandTouch Enable");
		if(EffHandTouch != null)
		{
			EffHandTouch.SetActive(true);
		}
		if(sndHandTouch != null)
		{
			sndHandTouch.Play();
		}
	}
	
	public void DeActiveEffHand_Touch()
	{
		if(EffHandTouch != null && EffHandTouch.activeSelf == true)
		{
			Debug.Log("EffHandTouch Disable");
			
			EffHandTouch.SetActive(false);
		}
		// Clears only the wait timer; hintTime keeps running.
		waitTime = 0;
	}
	
	private void ActiveEffect(int random, float delayTime)
	{
		// With a negative index, a target is chosen by SuccessCount. Fewer than 4 finds draw from
		// indexes 0 to 3, counts of 4 or 5 draw from 4 and 5, and 6 uses index 6. Draws repeat
		// until an active target comes up, so at least one target in the range must be active.
		if(random < 0)
		{
			int targetRandom;
			bool isTrue = false;
			
			if(SuccessCount < 4)
			{
				do
				{
					targetRandom = Random.Range(0, 4);
					if(targetObjects[targetRandom].activeSelf == true)
					{
						isTrue = true;
					}
				}while(isTrue != true);
				random = targetRandom;
			}
			else if(SuccessCount == 6)
			{
				Debug.Log("All NPCs Finded........");
				random = 6;
			}
			else
			{
				do
				{
					targetRandom = Random.Range(4, 6);
					if(targetObjects[targetRandom].activeSelf == true)
					{
						isTrue = true;
					}
				}while(isTrue != true);
				random = targetRandom;
			}
		}
		
		StartCoroutine(ActiveWaitEffect(delayTime, random));
	}
	
	private IEnumerator ActiveWaitEffect(float delay, int index)
	{
		yield return new WaitForSeconds(delay);
		targetTrees[index].SendMessage("ActionStartShakerAndLight", SendMessageOptions.DontRequireReceiver);
	}
	 
	 
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		// The idle timer stops at once, so no wait dialog or hint fires during the delay before
		// the dialog shows.
		isStart_WaitTime = false;
		waitTime = 0;
		
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		
		ActiveDialog(type);
	}
	
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type=" + type);
		isStart_WaitTime = false;
		waitTime = 0;
		hintTime = 0;
		
		// Main dialogs set sceneType and clear isActiveStart, so Update handles their closing.
		// Wait dialogs leave sceneType alone and show the hand hint. GameEnd shows its own dialog
		// but sets the state to TheEnd, which halts both Update and FixedUpdate.
		switch(type)
		{
		case SCENE_TYPE.Start01:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Success01:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
		case SCENE_TYPE.Fail04:
		case SCENE_TYPE.Fail05:
		case SCENE_TYPE.Fail06:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
			StartCoroutine(ActiveEffHand_Touch(0));
			
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.GameEnd:
			sceneType = SCENE_TYPE.TheEnd;
			
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.TheEnd:
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
		}
		// The idle timer restarts for every type, but FixedUpdate stops it again in the end
		// states.
		isStart_WaitTime = true;
	}
}
