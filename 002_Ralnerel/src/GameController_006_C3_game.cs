/*
 * Runs a dress-up sequence as a state machine on sceneType. ActiveDialog shows the DialogData
 * entry whose index is the state's enum value and usually makes that state current, and Update
 * waits for that dialog object to turn inactive before it moves on. In Select states touch is
 * enabled, and a touch on a listed dress starts iTween moves. Their completion callbacks,
 * EndZoomIn and then EndZoomOut, pick a Success state from dressIndex, selectIndex and
 * selectBackIndex. When a Success dialog closes, dressIndex advances to the next Select state or
 * to Clear01 or Clear02, and Clear02 leads to GameEnd. FixedUpdate counts idle time in Select
 * states, raises a hint dialog, then raises an auto-wait dialog that withdraws touch input.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Tutorial scene where the player picks outfits for two actors in turn: actorIndex 0 uses
/// pritevioDresses, 1 uses bootsDresses, and dressIndex walks each array one step at a time.
/// </summary>
public class GameController_006_C3_game : MonoBehaviour
{
	private const int SUCCESS_MAX = 8;
	private const float SCALE_RATE = 1.1f;

	public GameObject[] DialogData;
	public Camera GameCamera;
	public GameObject moveCameraObject;
	public GameObject EffHandTouch;

	public AudioSource sndFail;
	public AudioSource sndClick;
	public AudioSource sndZoomOut;
	public AudioSource sndZoomIn;

	public SecondStepArray[] pritevioDresses;
	public SecondStepArray[] bootsDresses;

	public GameObject touchWait;
	public GameObject effectSelect;
	public Transform[] zoomPoint_Dresses;

	/// <summary>
	/// Values double as indices into DialogData, so the inspector array must follow this exact
	/// order. The Select and Success groups must also stay contiguous, because later code reaches
	/// their members by adding an offset to the first one.
	/// </summary>
	public enum SCENE_TYPE
	{
		Start01,      // 인사

		Select01_01,  // 도라짱옷 고르기
		Select01_02,  // 도라짱옷 고르기
		Select01_03,  // 도라짱옷 고르기
		Select01_04,  // 도라짱옷 고르기

		Select02_01,  // 부츠옷 고르기
		Select02_02,  // 부츠옷 고르기
		Select02_03,  // 부츠옷 고르기
		Select02_04,  // 부츠옷 고르기

		Success01_01,  // 도라짱옷 1
		Success01_02,  // 도라짱옷 2

		Success01_03,  // 도라짱옷 1
		Success01_04,  // 도라짱옷 2

		Success01_05,  // 도라짱옷 1
		Success01_06,  // 도라짱옷 2

		Success01_07,  // 도라짱옷 1
		Success01_08,  // 도라짱옷 2

		Success01_09, // 도라짱옷 1
		Success01_10, // 도라짱옷 2

		Success02_01, // 부츠옷 1
		Success02_02, // 부츠옷 2

		Success02_03, // 부츠옷 1
		Success02_04, // 부츠옷 2

		Success02_05, // 부츠옷 1
		Success02_06, // 부츠옷 2

		Success02_07, // 부츠옷 1
		Success02_08, // 부츠옷 2

		Success02_09, // 부츠옷 1
		Success02_10, // 부츠옷 2

		Success02_11, // 부츠옷 1
		Success02_12, // 부츠옷 2

		Clear01,
		Clear02,

		Wait01,
		Wait02,

		AutoWait01,
		AutoWait02,

		GameEnd,
		TheEnd,
		Non,
	}

	/// <summary>
	/// Delay before the chosen dress starts rotating and moving, and before the zoom-in sound
	/// plays.
	/// </summary>
	public float zoomIn_DelayTime = 1.0f;
	public float zoomOut_DelayTime = 0.5f;
	/// <summary>
	/// Distance added to the dress's y, or to its z when dressIndex is 2, as it moves away after
	/// the zoom-in.
	/// </summary>
	public float zoomOutValue = 1.0f;

	public float DecoDelayTime = 1.0f;

	/// <summary>
	/// Idle seconds in a Select state. Only FixedUpdate grows it; ActiveDialog, ResetWaitTime and
	/// each hint step clear it.
	/// </summary>
	float waitTime;
	public float NEXT_WAITTIME = 10.0f;
	/// <summary>
	/// Second idle stage, counted after the Wait hint; with the defaults, Wait appears after 10 s
	/// and AutoWait 5 s later.
	/// </summary>
	public float HINT2_WAITTIME = 5.0f;
	/// <summary>
	/// Gates the idle timer. ActiveDialog clears it while switching and sets it again at its end,
	/// and the end states clear it every frame.
	/// </summary>
	bool isStart_WaitTime;
	/// <summary>
	/// True once the first hint is shown, so the threshold checked next is HINT2_WAITTIME instead
	/// of NEXT_WAITTIME.
	/// </summary>
	bool isActiveHint2;
	/// <summary>
	/// CheckTouchInput reads touches only while this is true. It is set when a Select dialog closes
	/// and cleared by a TargetPoint hit or by AutoWait.
	/// </summary>
	bool isInputUser;

	int SuccessCount;

	/// <summary>
	/// False while the current dialog is on screen; Update sets it true when it reacts to the
	/// dialog closing, so each transition fires once.
	/// </summary>
	bool isActiveStart;
	RaycastHit hit;
	RaycastHit hit2;

	private bool isMove;
	private int actorIndex;
	private int dressIndex;
	/// <summary>
	/// Position of the chosen dress within Obj, used as the offset from the first member of a
	/// Success pair.
	/// </summary>
	private int selectIndex = -1;
	/// <summary>
	/// Earlier choice (step 2 for the first actor; steps 0 and 2 for the second) that decides which
	/// Success pair the following step uses.
	/// </summary>
	private int selectBackIndex = -1;
	private GameObject selectDress;

	public SCENE_TYPE sceneType = SCENE_TYPE.Non;

	private Ray ray;

	/// <summary>
	/// Start01 is raised by a coroutine after a short delay, so sceneType stays Non for the first
	/// frames and Update's switch does nothing until then.
	/// </summary>
	void Start()
	{
		isActiveStart = true;
		isStart_WaitTime = true;
		isActiveHint2 = false;

		SuccessCount = 0;

		actorIndex = 0;
		dressIndex = 0;

		// 인사
		ActiveDialog(SCENE_TYPE.Start01, 0.1f);
	}

	void Update()
	{
		// Once the final dialog is up, no state changes or touches are processed and the idle
		// timer stays off.
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		switch (sceneType)
		{
			case SCENE_TYPE.Start01:
				if (isActiveStart == false)
				{
					if (DialogData[(int)sceneType].activeSelf == false)
					{
						ResetWaitTime();
						ActiveDialog(SCENE_TYPE.Select01_01);
					}
				}
				break;

			case SCENE_TYPE.Select01_01:
			case SCENE_TYPE.Select01_02:
			case SCENE_TYPE.Select01_03:
			case SCENE_TYPE.Select01_04:
			case SCENE_TYPE.Select02_01:
			case SCENE_TYPE.Select02_02:
			case SCENE_TYPE.Select02_03:
			case SCENE_TYPE.Select02_04:
				// When the Select prompt closes, the current choices show their touch hint and
				// touches are accepted.
				if (isActiveStart == false)
				{
					if (DialogData[(int)sceneType].activeSelf == false)
					{
						ResetWaitTime();

						isActiveStart = true;
						IsActiveTouchWait(true);
						isInputUser = true;
					}
				}
				break;

			case SCENE_TYPE.Success01_01:
			case SCENE_TYPE.Success01_02:
			case SCENE_TYPE.Success01_03:
			case SCENE_TYPE.Success01_04:
			case SCENE_TYPE.Success01_05:
			case SCENE_TYPE.Success01_06:
			case SCENE_TYPE.Success01_07:
			case SCENE_TYPE.Success01_08:
			case SCENE_TYPE.Success01_09:
			case SCENE_TYPE.Success01_10:
				// Runs once after the result dialog closes: it counts the success and steps to the
				// next dress.
				if (isActiveStart == false)
				{
					if (DialogData[(int)sceneType].activeSelf == false)
					{
						isActiveStart = true;
						SuccessCount++;

						dressIndex++;
						// Moving past the last pritevio dress switches to the second actor and resets
						// dressIndex, so bootsDresses is walked from 0 afterwards.
						if (dressIndex == pritevioDresses.Length)
						{
							actorIndex++;
							dressIndex = 0;

							ActiveDialog(SCENE_TYPE.Clear01);
						}
						else
						{
							// Select01_01..04 are consecutive, so dressIndex 2 gives Select01_03;
							// pritevioDresses must not hold more than four entries.
							ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Select01_01 + dressIndex));

						}
					}
				}
				break;

			case SCENE_TYPE.Success02_01:
			case SCENE_TYPE.Success02_02:
			case SCENE_TYPE.Success02_03:
			case SCENE_TYPE.Success02_04:
			case SCENE_TYPE.Success02_05:
			case SCENE_TYPE.Success02_06:
			case SCENE_TYPE.Success02_07:
			case SCENE_TYPE.Success02_08:
			case SCENE_TYPE.Success02_09:
			case SCENE_TYPE.Success02_10:
			case SCENE_TYPE.Success02_11:
			case SCENE_TYPE.Success02_12:
				if (isActiveStart == false)
				{
					if (DialogData[(int)sceneType].activeSelf == false)
					{
						isActiveStart = true;
						SuccessCount++;

						dressIndex++;
						// No further actor follows, so finishing bootsDresses ends with Clear02;
						// this array must also hold at most four entries.
						if (dressIndex == bootsDresses.Length)
						{
							ActiveDialog(SCENE_TYPE.Clear02);
						}
						else
						{
							// Same offset scheme as the pritevio branch: dressIndex 1 gives
							// Select02_02.
							ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Select02_01 + dressIndex));

						}
					}
				}
				break;

			// Clear01 hands over to the second actor's first choice; actorIndex was already
			// bumped, so the touch code now reads bootsDresses.
			case SCENE_TYPE.Clear01:
				if (isActiveStart == false)
				{
					if (DialogData[(int)sceneType].activeSelf == false)
					{
						isActiveStart = true;
						ActiveDialog(SCENE_TYPE.Select02_01, 0.1f);
					}
				}
				break;
			case SCENE_TYPE.Clear02:
				if (isActiveStart == false)
				{
					if (DialogData[(int)sceneType].activeSelf == false)
					{
						isActiveStart = true;
						ActiveDialog(SCENE_TYPE.GameEnd, 0.1f);
					}
				}
				break;

			// Only the flag is set here; sceneType stays on the AutoWait state.
			case SCENE_TYPE.AutoWait01:
			case SCENE_TYPE.AutoWait02:
				if (isActiveStart == false)
				{
					if (DialogData[(int)sceneType].activeSelf == false)
					{
						isActiveStart = true;
					}
				}
				break;
		}

		// Called every frame, but it returns at once unless a Select dialog has closed and no
		// choice has been made yet.
		CheckTouchInput();
	}
	void FixedUpdate()
	{
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		if (isStart_WaitTime == true)
		{
			switch (sceneType)
			{
				// Only Select states add time; in other states waitTime keeps its value.
				case SCENE_TYPE.Select01_01:
				case SCENE_TYPE.Select01_02:
				case SCENE_TYPE.Select01_03:
				case SCENE_TYPE.Select01_04:
				case SCENE_TYPE.Select02_01:
				case SCENE_TYPE.Select02_02:
				case SCENE_TYPE.Select02_03:
				case SCENE_TYPE.Select02_04:
					waitTime += Time.fixedDeltaTime;
					break;
			}

			if (isActiveHint2 == false)
			{
				if (waitTime >= NEXT_WAITTIME)
				{
					// First stage: the Wait overlay is shown without changing sceneType, so the
					// Select state and touch input stay active.
					switch (sceneType)
					{
						case SCENE_TYPE.Select01_01:
						case SCENE_TYPE.Select01_02:
						case SCENE_TYPE.Select01_03:
						case SCENE_TYPE.Select01_04:
							ActiveDialog(SCENE_TYPE.Wait01);
							isActiveHint2 = true;
							break;

						case SCENE_TYPE.Select02_01:
						case SCENE_TYPE.Select02_02:
						case SCENE_TYPE.Select02_03:
						case SCENE_TYPE.Select02_04:
							ActiveDialog(SCENE_TYPE.Wait02);
							isActiveHint2 = true;
							break;
					}
					// The second stage is measured from this reset; with the defaults, AutoWait
					// fires 15 s after the prompt closed.
					waitTime = 0.0f;
				}
			}
			else
			{
				if (waitTime >= HINT2_WAITTIME)
				{
					// AutoWait replaces the Select state and blocks input. The flag returns to
					// false so a later Select starts again from the first stage.
					switch (sceneType)
					{
						case SCENE_TYPE.Select01_01:
						case SCENE_TYPE.Select01_02:
						case SCENE_TYPE.Select01_03:
						case SCENE_TYPE.Select01_04:
							ActiveDialog(SCENE_TYPE.AutoWait01);
							isActiveHint2 = false;
							break;

						case SCENE_TYPE.Select02_01:
						case SCENE_TYPE.Select02_02:
						case SCENE_TYPE.Select02_03:
						case SCENE_TYPE.Select02_04:
							ActiveDialog(SCENE_TYPE.AutoWait02);
							isActiveHint2 = false;
							break;
					}

					waitTime = 0.0f;
				}
			}
		}
	}

	void CheckTouchInput()
	{
		if (isInputUser == false)
			return;

		// SHGameBase.GetTouch supplies a ray from GameCamera; only a ray that hits a collider goes
		// further.
		if (SHGameBase.GetTouch(GameCamera, out ray) && Physics.Raycast(ray, out hit))
		{
			// Touches made while the game is paused are ignored, and input stays enabled.
			if (Time.timeScale == 0.0f)
				return;

			Debug.Log("CheckTouchInput :: Ray hit object=" + hit.transform.gameObject);

			// A TargetPoint hit ends the waiting before the dress is looked up: timers reset,
			// hints hide and input closes.
			if (hit.transform.gameObject.tag == "TargetPoint")
			{
				isActiveHint2 = false;
				ResetWaitTime();
				IsActiveTouchWait(false);
				isInputUser = false;

				// Object identity gives the index i within the current dress set, and that index
				// later picks the member of the Success pair.
				if (actorIndex == 0)
				{
					for (int i = 0; i < pritevioDresses[dressIndex].Obj.Length; ++i)
					{
						if (hit.transform.gameObject == pritevioDresses[dressIndex].Obj[i])
						{
							SelectObject(i, pritevioDresses[dressIndex].Obj[i]);
						}
					}
				}
				else
				{
					for (int i = 0; i < bootsDresses[dressIndex].Obj.Length; ++i)
					{
						if (hit.transform.gameObject == bootsDresses[dressIndex].Obj[i])
						{
							SelectObject(i, bootsDresses[dressIndex].Obj[i]);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Marks the chosen dress, shows its eff_starstamp_small child, which must exist, and tweens it
	/// to zoomPoint_Dresses[dressIndex], so that array needs one point per step. Both tweens start
	/// after zoomIn_DelayTime. The 0.8 s move outlasts the 0.5 s rotation, so iTween calls
	/// EndZoomIn on this controller after both have finished.
	/// </summary>
	void SelectObject(int index, GameObject selectObj)
	{
		selectIndex = index;
		selectDress = selectObj;

		GameObject select = selectObj.transform.FindChild("eff_starstamp_small").gameObject;
		select.SetActive(true);

		if( null != sndZoomIn )
			sndZoomIn.PlayDelayed(zoomIn_DelayTime);

		iTween.RotateTo(selectDress, iTween.Hash(
				"rotation", zoomPoint_Dresses[dressIndex].eulerAngles,
				"time", 0.5f,
				"delay", zoomIn_DelayTime,
				"looptype", iTween.LoopType.none,
				"easetype", iTween.EaseType.easeOutQuad));

		iTween.MoveTo(selectDress, iTween.Hash(
				"position", zoomPoint_Dresses[dressIndex].position,
				"time", 0.8f,
				"delay", zoomIn_DelayTime,
				"looptype", iTween.LoopType.none,
				"easetype", iTween.EaseType.easeOutQuad,
				"oncomplete", "EndZoomIn",
				"oncompletetarget", gameObject));
	}

	/// <summary>
	/// Random.Range with int bounds excludes the upper one, so the index is 0 or 1 and each dress
	/// set needs at least two objects.
	/// </summary>
	private void AutoSelected()
	{
		int selcetIndex = Random.Range(0, 2);

		if (actorIndex == 0)
		{
			SelectObject(selcetIndex, pritevioDresses[dressIndex].Obj[selcetIndex]);
		}
		else
		{
			SelectObject(selcetIndex, bootsDresses[dressIndex].Obj[selcetIndex]);
		}
	}

	/// <summary>
	/// iTween callback after the zoom-in: it moves the dress away by zoomOutValue and then calls
	/// EndZoomOut.
	/// </summary>
	private void EndZoomIn()
	{
		sndZoomOut.PlayDelayed(0.5f);
		// 줌인된 이후에 바로 줌이웃되며 사라진다.
		if (dressIndex == 2)
		{
			// The third step leaves along z; every other step moves the dress along y.
			iTween.MoveTo(selectDress, iTween.Hash(
					"z", selectDress.transform.position.z + zoomOutValue,
					"time", 1.0f,
					"delay", zoomOut_DelayTime,
					"looptype", iTween.LoopType.none,
					"easetype", iTween.EaseType.easeOutQuad,
					"oncomplete", "EndZoomOut",
					"oncompletetarget", gameObject));
		}
		else
		{
			iTween.MoveTo(selectDress, iTween.Hash(
					"y", selectDress.transform.position.y + zoomOutValue,
					"time", 1.0f,
					"delay", zoomOut_DelayTime,
					"looptype", iTween.LoopType.none,
					"easetype", iTween.EaseType.easeOutQuad,
					"oncomplete", "EndZoomOut",
					"oncompletetarget", gameObject));
		}

	}

	/// <summary>
	/// Hides the chosen dress and maps the step and choice to a Success state. Each step owns a
	/// pair of consecutive values, and selectIndex picks within the pair; for example, the first
	/// actor at dressIndex 1 with selectIndex 1 gives Success01_03 + 1 = Success01_04.
	/// </summary>
	private void EndZoomOut()
	{
		selectDress.SetActive(false);

		SCENE_TYPE type = SCENE_TYPE.Non;

		if (actorIndex == 0)
		{
			switch (dressIndex)
			{
				case 0:
					type = (SCENE_TYPE)((int)SCENE_TYPE.Success01_01 + selectIndex);
					break;
				case 1:
					type = (SCENE_TYPE)((int)SCENE_TYPE.Success01_03 + selectIndex);
					break;
				case 2:
					type = (SCENE_TYPE)((int)SCENE_TYPE.Success01_05 + selectIndex);
					selectBackIndex = selectIndex;
					break;
				// Pair 07/08 follows choice 0 at the third step, and pair 09/10 follows any other
				// choice; selectIndex 1 after an earlier 0 gives Success01_08.
				case 3:
					if (selectBackIndex == 0)
					{
						type = (SCENE_TYPE)((int)SCENE_TYPE.Success01_07 + selectIndex);
					}
					else
					{
						type = (SCENE_TYPE)((int)SCENE_TYPE.Success01_09 + selectIndex);
					}
					break;
			}
		}
		else
		{
			// The second actor branches twice: step 1 depends on step 0's choice, and step 3 on
			// step 2's.
			switch (dressIndex)
			{
				case 0:
					type = (SCENE_TYPE)((int)SCENE_TYPE.Success02_01 + selectIndex);
					selectBackIndex = selectIndex;
					break;
				case 1:
					if (selectBackIndex == 0)
					{
						type = (SCENE_TYPE)((int)SCENE_TYPE.Success02_03 + selectIndex);
					}
					else
					{
						type = (SCENE_TYPE)((int)SCENE_TYPE.Success02_05 + selectIndex);
					}
					break;
				case 2:
					type = (SCENE_TYPE)((int)SCENE_TYPE.Success02_07 + selectIndex);
					selectBackIndex = selectIndex;
					break;
				case 3:
					if (selectBackIndex == 0)
					{
						type = (SCENE_TYPE)((int)SCENE_TYPE.Success02_09 + selectIndex);
					}
					else
					{
						type = (SCENE_TYPE)((int)SCENE_TYPE.Success02_11 + selectIndex);
					}
					break;
			}
		}

		ActiveDialog(type, 0.1f);
	}

	/// <summary>
	/// Each choice object must have a child named "Pritevio_Touch_Wait_eff". This also plays the click
	/// sound and shows the hand hint when enabling.
	/// </summary>
	void IsActiveTouchWait(bool isAcitve)
	{
		if (actorIndex == 0)
		{
			for (int i = 0; i < pritevioDresses[dressIndex].Obj.Length; ++i)
			{
				pritevioDresses[dressIndex].Obj[i].transform.FindChild("Pritevio_Touch_Wait_eff").gameObject.SetActive(isAcitve);
			}
		}
		else
		{
			for (int i = 0; i < bootsDresses[dressIndex].Obj.Length; ++i)
			{
				bootsDresses[dressIndex].Obj[i].transform.FindChild("Pritevio_Touch_Wait_eff").gameObject.SetActive(isAcitve);
			}
		}

		if (isAcitve == true)
		{
			sndClick.Play();

			// The hand hint appears after a short coroutine delay, not in the same frame.
			StartCoroutine(ActiveEffHand_Touch(0.01f));
		}
		else
		{
			DeActiveEffHand_Touch();
		}
	}

	void ResetWaitTime()
	{
		waitTime = 0.0f;
	}

	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);

		Debug.Log("EffHandTouch Enable");
		if (null != EffHandTouch)
		{
			EffHandTouch.SetActive(true);
		}
	}
	public void DeActiveEffHand_Touch()
	{
		if (null != EffHandTouch && EffHandTouch.activeSelf == true)
		{
			Debug.Log("EffHandTouch Disable");
			EffHandTouch.SetActive(false);
		}
	}

	/// <summary>
	/// Deferred form: the switch runs inside a coroutine after delayTime, so the caller's frame
	/// keeps the old sceneType.
	/// </summary>
	void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}

	IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);

		ActiveDialog(type);
	}

	/// <summary>
	/// Shows the dialog for type, and for most types makes it the current state with isActiveStart
	/// false, so Update waits for that dialog to close. Idle timing pauses during the switch and
	/// restarts at the end for every type.
	/// </summary>
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type=" + type);
		isStart_WaitTime = false;
		waitTime = 0.0f;

		switch (type)
		{
			case SCENE_TYPE.Start01:
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				sceneType = type;
				break;

			case SCENE_TYPE.Select01_01:
			case SCENE_TYPE.Select01_02:
			case SCENE_TYPE.Select01_03:
			case SCENE_TYPE.Select01_04:
			case SCENE_TYPE.Select02_01:
			case SCENE_TYPE.Select02_02:
			case SCENE_TYPE.Select02_03:
			case SCENE_TYPE.Select02_04:
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				sceneType = type;
				break;

			case SCENE_TYPE.Success01_01:
			case SCENE_TYPE.Success01_02:
			case SCENE_TYPE.Success01_03:
			case SCENE_TYPE.Success01_04:
			case SCENE_TYPE.Success01_05:
			case SCENE_TYPE.Success01_06:
			case SCENE_TYPE.Success01_07:
			case SCENE_TYPE.Success01_08:
			case SCENE_TYPE.Success01_09:
			case SCENE_TYPE.Success01_10:
			case SCENE_TYPE.Success02_01:
			case SCENE_TYPE.Success02_02:
			case SCENE_TYPE.Success02_03:
			case SCENE_TYPE.Success02_04:
			case SCENE_TYPE.Success02_05:
			case SCENE_TYPE.Success02_06:
			case SCENE_TYPE.Success02_07:
			case SCENE_TYPE.Success02_08:
			case SCENE_TYPE.Success02_09:
			case SCENE_TYPE.Success02_10:
			case SCENE_TYPE.Success02_11:
			case SCENE_TYPE.Success02_12:
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				sceneType = type;
				break;

			case SCENE_TYPE.Clear01:
			case SCENE_TYPE.Clear02:
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				sceneType = type;
				break;

			// Wait dialogs are overlays that leave sceneType and isActiveStart as they are.
			case SCENE_TYPE.Wait01:
			case SCENE_TYPE.Wait02:
				DialogData[(int)type].SetActive(true);
				break;

			case SCENE_TYPE.AutoWait01:
			case SCENE_TYPE.AutoWait02:
				IsActiveTouchWait(false);
				isInputUser = false;
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				sceneType = type;
				break;

			// The GameEnd dialog is shown while the state becomes TheEnd, so Update and
			// FixedUpdate return early from then on.
			case SCENE_TYPE.GameEnd:
				sceneType = SCENE_TYPE.TheEnd;
				DialogData[(int)type].SetActive(true);
				break;
			case SCENE_TYPE.TheEnd:
				Debug.Log("Game End~~~~~~~~~~~~~~~");
				break;
		}

		isStart_WaitTime = true;
	}
}
