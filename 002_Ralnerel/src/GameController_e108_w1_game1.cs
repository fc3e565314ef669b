/*
 * Runs a five-round touch game as a state machine over SCENE_TYPE, where each state shows the
 * DialogData entry at the same index. ActiveDialog shows a dialog and sets sceneType, usually
 * after a short delay through a coroutine. Update waits until that dialog object is inactive, then
 * moves on: Start, then Action, then Appear, then a random Question. During a Question,
 * CheckTouchInput raycasts clicks, and the target chosen by ActionOrders[SuccessCount] leads to
 * Success, otherwise to Fail, which asks a random question again. FixedUpdate shows a random Wait
 * dialog after ten idle seconds, and SUCCESS_MAX successes end the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GameController_e108_w1_game1 : MonoBehaviour {
	// 각종 Script Enum
	public enum SCENE_TYPE{ Start01=0, Question01, Question02, Question03, Action01, Action02, Action03, Appear01, Appear02, Appear03, SuccessUp, SuccessDown, Success01, Success02, Success03, FailOops, Fail01, Fail02, Fail03, Wait01, Wait02, Wait03, GameEnd, TheEnd, Non};
	/// <summary>
	/// Only ActiveDialog changes this; while it is Non, the Update switch does nothing until
	/// Start01 is shown after 0.1 s.
	/// </summary>
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	
	
	// 각종 Script 참조 변수
	public GameObject[] DialogData;
	public Camera GameCarema;
	public GameObject EffHandTouch;
	public GameObject effectTouchWaitUp;
	public GameObject effectTouchWaitDown;
	public AudioSource sndFail;	// 실패음
	public AudioSource sndClick;	// 클릭.
	
	
	
	// 각종 Script 값
	private const float NEXT_WAITTIME = 10f;
	/// <summary>
	/// This equals the length of ActionOrders, so a fifth success goes to GameEnd before
	/// SuccessCount can index past the array.
	/// </summary>
	private const int SUCCESS_MAX = 5;
	private const float SCALE_RATE = 1.1f;
	private float waitTime;
	private bool isStart_WaitTime;
	private bool isInputUser;
	private int SuccessCount;
	/// <summary>
	/// False while the current state's dialog is showing and not yet handled; Update sets it true
	/// when it advances, so each transition fires once.
	/// </summary>
	private bool isActiveStart;
	
	RaycastHit hit;
	RaycastHit hit2;
	/// <summary>
	/// Gives the variant offset for each round and the correct target: 0 or 2 means
	/// effectTouchWaitUp, 1 means effectTouchWaitDown. For example, SuccessCount 1 picks Action02,
	/// Appear02 and the down target.
	/// </summary>
	private int[] ActionOrders = {0,1,2,1,0};
	private bool isMove = false;
	
	void Start ()
	{
		isInputUser = false;
		// Starts true so Update stays idle until ActiveDialog(Start01) clears it.
		isActiveStart = true;
		isStart_WaitTime = true;
		SuccessCount = 0;
		ActiveDialog(SCENE_TYPE.Start01, 0.1f);
	}
	
	void Update ()
	{
		// After the end, the idle timer stops and touches are no longer checked.
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		switch(sceneType)
		{
		case SCENE_TYPE.Start01:
			if(!isActiveStart)
			{
				if(!DialogData[(int)sceneType].activeSelf)
				{
					isActiveStart = true;
					ActiveDialog(SCENE_TYPE.Action01+ActionOrders[SuccessCount], 0.1f);
				}
			}
			break;
		case SCENE_TYPE.Action01: case SCENE_TYPE.Action02: case SCENE_TYPE.Action03:
			if(!isActiveStart)
			{
				if(!DialogData[(int)sceneType].activeSelf)
				{
					isActiveStart = true;
					ActiveDialog(SCENE_TYPE.Appear01+ActionOrders[SuccessCount], 0.1f);
				}
			}
			break;
		case SCENE_TYPE.Appear01: case SCENE_TYPE.Appear02: case SCENE_TYPE.Appear03:
			if(!isActiveStart)
			{
				if(!DialogData[(int)sceneType].activeSelf)
				{
					isActiveStart = true;
					// The int Random.Range excludes its upper bound, hence the +1 so Question03
					// can be chosen.
					ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Question01, (int)SCENE_TYPE.Question03 + 1), 0.1f);
				}
			}
			break;
		case SCENE_TYPE.Question01: case SCENE_TYPE.Question02: case SCENE_TYPE.Question03:
			if(!isActiveStart)
			{
				if(!DialogData[(int)sceneType].activeSelf)
				{
					// Once the question dialog has closed, the targets and the hand hint appear
					// after 0.1 s and clicks are accepted.
					StartCoroutine(ActiveEffWait_Touch(0.1f));
					StartCoroutine(ActiveEffHand_Touch(0.1f));
					isActiveStart = true;
					isInputUser = true;
				}
			}
			break;
		case SCENE_TYPE.Success01: case SCENE_TYPE.Success02: case SCENE_TYPE.Success03:
			if(!isActiveStart)
			{
				if(!DialogData[(int)sceneType].activeSelf)
				{
					isActiveStart = true;
					// The count goes up before the next round is picked; at 4 it becomes 5 and
					// GameEnd is shown.
					SuccessCount++;
					if(SuccessCount < SUCCESS_MAX)
					{
						ActiveDialog(SCENE_TYPE.Action01+ActionOrders[SuccessCount], 0.1f);
					} else
					{
						ActiveDialog(SCENE_TYPE.GameEnd, 0.1f);
					}
				}
			}
			break;
		case SCENE_TYPE.Fail01: case SCENE_TYPE.Fail02:
			if(!isActiveStart)
			{
				if(!DialogData[(int)sceneType].activeSelf)
				{
					isActiveStart = true;
					// After Fail01 or Fail02 a new question comes after 2 s; Fail03 waits only 0.5
					// s.
					ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Question01, (int)SCENE_TYPE.Question03 + 1), 2f);
				}
			}
			break;
		case SCENE_TYPE.Fail03:
			if(!isActiveStart)
			{
				if(!DialogData[(int)sceneType].activeSelf)
				{
					isActiveStart = true;
					ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Question01, (int)SCENE_TYPE.Question03 + 1), 0.5f);
				}
			}
			break;
		}
		CheckTouchInput();
	}
	
	void FixedUpdate()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		// 10초의 시간을 잰다.
		if(isStart_WaitTime)
		{
			waitTime += Time.fixedDeltaTime;
			if(waitTime >= NEXT_WAITTIME)
			{
				switch(sceneType)
				{
				case SCENE_TYPE.Question01: case SCENE_TYPE.Question02: case SCENE_TYPE.Question03:
					// Wait dialogs leave sceneType unchanged, and ActiveDialog resets waitTime, so
					// this repeats every 10 s while the question is unanswered.
					ActiveDialog ((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Wait01, (int)SCENE_TYPE.Wait03 +1));
					break;
				}
				waitTime = 0f;
			}
		}
	}
	
	// 터치(클릭)되었는지 체크한다.
	void CheckTouchInput()
	{
		if(!isInputUser)
			return;
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = GameCarema.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				// Clicks are ignored while time is paused.
				if(Time.timeScale == 0f)
					return;

				if(hit.transform.gameObject.CompareTag("TargetPoint"))
                {
					DeActiveEffWait_Touch();
					DeActiveEffHand_Touch();
					// Clearing input here allows only one answer per question.
					isInputUser = false;
					switch(ActionOrders[SuccessCount])
					{
					case 0: case 2:
						if(hit.transform.gameObject == effectTouchWaitUp)
						{
							// The overlay shows at once; the Success or Fail state follows after a
							// delay and changes sceneType.
							ActiveDialog(SCENE_TYPE.SuccessUp);
							ActiveDialog (SCENE_TYPE.Success01+ActionOrders[SuccessCount], 0.1f);
						}
						else
						{
							ActiveDialog(SCENE_TYPE.FailOops);
							ActiveDialog (SCENE_TYPE.Fail01+ActionOrders[SuccessCount], 0.5f);
						}
						break;
					case 1:
						if(hit.transform.gameObject == effectTouchWaitDown)
						{
							ActiveDialog(SCENE_TYPE.SuccessDown);
							ActiveDialog (SCENE_TYPE.Success01+ActionOrders[SuccessCount], 0.1f);
						}
						else
						{
							ActiveDialog(SCENE_TYPE.FailOops);
							ActiveDialog (SCENE_TYPE.Fail01+ActionOrders[SuccessCount], 0.5f);
						}
						break; }
				} else
				{
				}
			}
		}
	}
	
	#region Controll Function
	// 대기 시간을 0으로 초기화한다.
	void ResetWaitTime()
	{
		waitTime = 0f;
	}
	
	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds (delay);
		Debug.Log("EffHandTouch Enable");
		if(EffHandTouch != null)
		{
			EffHandTouch.SetActive(true);
		}
	}
	
	public void DeActiveEffHand_Touch()
	{
		if(EffHandTouch != null)
		{
			if(EffHandTouch.activeSelf)
			{
				Debug.Log("EffHandTouch Disable");
				EffHandTouch.SetActive(false);
			}
		}
	}
	
	IEnumerator ActiveEffWait_Touch(float delay)
	{
		yield return new WaitForSeconds (delay);
		Debug.Log("effectTouchWaitUp&Down Enable");
		if(effectTouchWaitUp != null)
		{
			effectTouchWaitUp.SetActive(true);
		}
		if(effectTouchWaitDown != null)
		{
			effectTouchWaitDown.SetActive(true);
		}
	}
	
	public void DeActiveEffWait_Touch()
	{
		if(effectTouchWaitUp != null)
		{
			if(effectTouchWaitUp.activeSelf)
			{
				Debug.Log("effectTouchWaitUp Disable");
				effectTouchWaitUp.SetActive(false);
			}
		}
		if(effectTouchWaitDown != null)
		{
			if(effectTouchWaitDown.activeSelf)
			{
				Debug.Log("effectTouchWaitDown Disable");
				effectTouchWaitDown.SetActive(false);
			}
		}
	}
	
	void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		// Each call starts its own coroutine, so several pending dialogs can overlap and are
		// applied in order of their delays.
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		ActiveDialog(type);
	}
	
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type="+type.ToString());
		// The idle timer pauses and resets while the dialog changes, then restarts at the end.
		isStart_WaitTime = false;
		waitTime = 0f;
		switch(type)
		{
		case SCENE_TYPE.Start01:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Action01: case SCENE_TYPE.Action02: case SCENE_TYPE.Action03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Appear01: case SCENE_TYPE.Appear02: case SCENE_TYPE.Appear03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Question01: case SCENE_TYPE.Question02: case SCENE_TYPE.Question03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Success01: case SCENE_TYPE.Success02: case SCENE_TYPE.Success03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Fail01: case SCENE_TYPE.Fail02: case SCENE_TYPE.Fail03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		// Overlay and Wait dialogs change neither sceneType nor isActiveStart, so the state
		// machine goes on unaffected.
		case SCENE_TYPE.SuccessUp: case SCENE_TYPE.SuccessDown: case SCENE_TYPE.FailOops:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.Wait01: case SCENE_TYPE.Wait02: case SCENE_TYPE.Wait03:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.GameEnd:
			// sceneType jumps straight to TheEnd, which makes Update and FixedUpdate return early
			// from then on.
			sceneType = SCENE_TYPE.TheEnd;
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.TheEnd:
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
		case SCENE_TYPE.Non:
			break;
		}
		isStart_WaitTime = true;
	}
	#endregion
}
