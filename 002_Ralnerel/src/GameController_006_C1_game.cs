/*
 * Runs a tap-to-pick game in which the player taps one of the active laundry objects tagged
 * "TargetPoint". The chosen object is turned and moved to its zoom point with iTween, pushed back
 * along z, hidden, and then the matching success dialog opens. Update waits for that dialog to
 * close, counts the success, and either returns to Question01 or shows GameEnd after the fourth.
 * While in Question01, FixedUpdate runs an idle timer that shows Wait01 and then AutoWait. The
 * calls run in this order: SelectObject, EndZoomIn, EndZoomOut, ActiveDialog, Update,
 * ActiveNextTouch.
 */
using UnityEngine;
using System.Collections;

public class GameController_006_C1_game : MonoBehaviour {
	/// <summary>
	/// Enum values double as DialogData indices, so Success01 opens DialogData[1], Wait01
	/// DialogData[5] and GameEnd DialogData[7].
	/// </summary>
	public enum SCENE_TYPE
	{
		Question01 = 0,
		Success01,
		Success02,
		Success03,
		Success04,
		Wait01,
		AutoWait,
		GameEnd,
		TheEnd,
		Non,
	}
	
	public SCENE_TYPE sceneType = SCENE_TYPE.Non; 
	
	public GameObject[] DialogData;
	public Camera GameCamera;
	public GameObject[] moveCameraObject;
	public GameObject EffHandTouch;
	public AudioSource sndFail;
	public AudioSource sndClick;
	
	public AudioSource sndZoomOut;
	public AudioSource sndZoomIn;
	/// <summary>
	/// Delays in seconds before the zoom-in and zoom-out tweens start; zoomOutZ is how far the
	/// object moves along world z after zooming in.
	/// </summary>
	public float zoomIn_DelayTime = 1;
	public float zoomOut_DelayTime = 0.5f;
	public float zoomOutZ = 2;
	
	public GameObject[] Laundrys;
	public GameObject[] Laundrys_Deco;
	public float DecoDelayTime = 1;
	
	/// <summary>
	/// Idle seconds in Question01 before Wait01 opens; HINT2_WAITTIME is the further idle time
	/// before AutoWait.
	/// </summary>
	public float NEXT_WAITTIME = 10f;
	public float HINT2_WAITTIME = 5f;
	
	public GameObject touchWait;
	
	public GameObject[] effectSelect;
	
	public Transform[] zoomPoint_Laundrys;
	
	
	private float waitTime = 0;
	private bool isStart_WaitTime = false;
	private bool isActiveHint2 = false;
	
	private bool isInputUser = false;
	
	private int SuccessCount;
	/// <summary>
	/// False while a success dialog is open and not yet handled; Update sets it back to true so
	/// each closing is counted once.
	/// </summary>
	private bool isActiveStart;
	
	private const int SUCCESS_MAX = 4;
	// 선택된 세탁물 index
	private int selectIndex = -1;
	private RaycastHit hit;
	
	private RaycastHit hit2;
	private bool isMove = false;
	
	private const float SCALE_RATE = 1.1f;
	private Ray ray;

	void Start ()
	{
		isActiveStart = true;
		isStart_WaitTime = true;
		isActiveHint2 = false;
		SuccessCount = 0;
		ResetWaitTime();
		sceneType = SCENE_TYPE.Question01;
		IsActiveTouchWait(true);
		isInputUser = true;
	}
	
	void Update ()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		switch(sceneType)
		{
			case SCENE_TYPE.Success01:
			case SCENE_TYPE.Success02:
			case SCENE_TYPE.Success03:
			case SCENE_TYPE.Success04:
				// The dialog is waited on by polling activeSelf, so this branch fires in the first
				// frame after the dialog object is deactivated.
				if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
				{
					isActiveStart = true;
					SuccessCount++;
					
					// After the fourth success SuccessCount reaches 4, which is not below
					// SUCCESS_MAX, so GameEnd opens instead of the next round.
					if(SuccessCount < SUCCESS_MAX)
					{
						StartCoroutine(ActiveNextTouch(DecoDelayTime));
					}
					else
					{
						// 게임 종료
						ActiveDialog(SCENE_TYPE.GameEnd, DecoDelayTime);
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
		
		if(isStart_WaitTime)
		{
			// The timer advances only while sceneType is Question01, so idle time is not counted
			// during zooms or dialogs.
			if((int)sceneType >= (int)SCENE_TYPE.Question01 && (int)sceneType <= (int)SCENE_TYPE.Question01)
				waitTime += Time.fixedDeltaTime;
			
			if(isActiveHint2 == false)
			{
				if(waitTime >= NEXT_WAITTIME)
				{
					switch(sceneType)
					{
					case SCENE_TYPE.Question01:
							// Auto wait
							ActiveDialog(SCENE_TYPE.Wait01);
							isActiveHint2 = true;
						break;
					}
					// Clearing waitTime here makes the HINT2_WAITTIME countdown start fresh once
					// Wait01 has opened.
					waitTime = 0;
				}
			}
			else
			{
				if(waitTime >= HINT2_WAITTIME)
				{
					switch(sceneType)
					{
						case SCENE_TYPE.Question01:
							ActiveDialog(SCENE_TYPE.AutoWait);
							isActiveHint2 = false;
						break;
					}
					waitTime = 0;
				}
			}
		}
	}
	
	void CheckTouchInput()
	{
		if(isInputUser == false)
			return;
		
		if(SHGameBase.GetTouch(GameCamera, out ray))
		{
			if (Physics.Raycast(ray, out hit))
			{
				// Touches are ignored while the game is paused through timeScale.
				if(Time.timeScale == 0)
					return;
				
				if(hit.transform.gameObject.CompareTag("TargetPoint"))
				{
					// A tap on any TargetPoint turns off input and the touch prompt before the
					// laundry match; the loop then selects only an active laundry that is the hit
					// object.
					isActiveHint2 = false;
					
					ResetWaitTime();
					IsActiveTouchWait(false);
					isInputUser = false;
					for(int i = 0 ; i < Laundrys.Length ; i++)
					{
						if(Laundrys[i].activeSelf)
						{
							if(hit.transform.gameObject == Laundrys[i])
							{
								SelectObject(i, hit.point);
							}
						}
					}
				}
			}
		}
	}
	
	void SelectObject(int index, Vector3 posEffect)
	{
		selectIndex = index;
		
		effectSelect[selectIndex].SetActive(true);
		
		if(sndZoomIn != null)
			sndZoomIn.PlayDelayed(zoomIn_DelayTime);
		
		// iTween calls EndZoomIn by name on this gameObject when the move finishes, so that method
		// must keep its name.
		iTween.RotateTo(Laundrys[selectIndex], iTween.Hash("rotation", zoomPoint_Laundrys[selectIndex].eulerAngles, 
				"time", 0.5f, "delay", zoomIn_DelayTime,	"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInOutSine));
		
		iTween.MoveTo(Laundrys[selectIndex], iTween.Hash("position", zoomPoint_Laundrys[selectIndex].position, 
				"time", 0.8f, "delay", zoomIn_DelayTime,	"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInOutSine,
			"oncomplete", "EndZoomIn", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Picks a laundry for the player. For the first three successes it retries random indices
	/// until it finds an active one; for the last it takes the first active one.
	/// </summary>
	void AutoSelected()
	{
		ResetWaitTime();
		
		bool found = false;
		int index = -1;
		
		if(SuccessCount < SUCCESS_MAX-1)
		{
			do
			{
				index = UnityEngine.Random.Range(0,Laundrys.Length);
				
				if(Laundrys[index].activeSelf)
				{
					found = true;
				}
			}while(found == false);
		}
		else
		{
			for(int i = 0;i < Laundrys.Length; i++)
			{
				if(Laundrys[i].activeSelf)
				{
					index = i;
					break;
				}
			}
		}
		if(index < 0)
		{
			Debug.Log ("AutoSelected :: Not Selected...................");
			return;
		}
		
		SelectObject(index, Laundrys[index].transform.position);
	}
	
	void EndZoomIn()
	{
		// The push back along z takes 1 second and then calls EndZoomOut by name.
		sndZoomOut.PlayDelayed(0.5f);
		
		iTween.MoveTo(Laundrys[selectIndex], iTween.Hash("z", Laundrys[selectIndex].transform.position.z + zoomOutZ, 
				"time", 1.0f, "delay", zoomOut_DelayTime,	"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInOutSine,
				"oncomplete", "EndZoomOut", "oncompletetarget", gameObject));
	}
	
	void EndZoomOut()
	{
		Laundrys[selectIndex].SetActive(false);
		
		moveCameraObject[0].SetActive(false);
		moveCameraObject[1].SetActive(true);
		
		// Maps the laundry index to a dialog. For example, selectIndex 2 gives Success01 + 2 =
		// Success03, which opens DialogData[3].
		ActiveDialog(SCENE_TYPE.Success01 + selectIndex, 0.1f);
	}
	
	IEnumerator ActiveNextTouch(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		moveCameraObject[1].SetActive(false);
		moveCameraObject[0].SetActive(true);
		
		// Hides the decoration paired with the laundry just removed, then returns to Question01
		// with input and the prompt enabled again.
		Laundrys_Deco[selectIndex].SetActive(false);
		
		ResetWaitTime();
		
		sceneType = SCENE_TYPE.Question01;
		IsActiveTouchWait(true);
		isInputUser = true;
	}

	
	void IsActiveTouchWait(bool isAcitve)
	{
		// If touchWait is null, the hand effect is left unchanged as well.
		if(touchWait == null)
		{
			Debug.Log("IsActiveTouchWait :: touchWait is Null...........");
			return;
		}
		
		touchWait.SetActive(isAcitve);
		
		if(isAcitve)
		{
			StartCoroutine(ActiveEffHand_Touch(0.01f));
		}
		else
		{
			DeActiveEffHand_Touch();
		}
	}
	
	void ResetWaitTime()
	{
		waitTime = 0;
	}
	
	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log("EffHandTouch Enable");
		
		if(EffHandTouch != null)
		{
			EffHandTouch.SetActive(true);	
		}
	}
	
	public void DeActiveEffHand_Touch()
	{
		if(EffHandTouch != null && EffHandTouch.activeSelf)
		{
			Debug.Log("EffHandTouch Disable");
			EffHandTouch.SetActive(false);	
		}
	}
	
	void ActiveDialog(SCENE_TYPE type, float delayTime)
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
		
		// Stops the idle timer and clears it while the state changes, then restarts it at the end,
		// whichever dialog opened.
		isStart_WaitTime = false;
		waitTime = 0;
		switch(type)
		{
			case SCENE_TYPE.Success01:
			case SCENE_TYPE.Success02:
			case SCENE_TYPE.Success03:
			case SCENE_TYPE.Success04:
				DialogData[(int)type].SetActive(true);
				
				isActiveStart = false;
				sceneType = type;
				break;
			
			case SCENE_TYPE.Wait01:
				DialogData[(int)type].SetActive(true);
				break;
				
			
			case SCENE_TYPE.AutoWait:
				// Auto Wait
				IsActiveTouchWait(false);
				isInputUser = false;
				DialogData[(int)type].SetActive(true);
				
				isActiveStart = false;
				sceneType = type;
				break;
			
			// Moves the state to TheEnd, so Update and FixedUpdate return early from now on.
			case SCENE_TYPE.GameEnd:
					sceneType = SCENE_TYPE.TheEnd;
					DialogData[(int)type].SetActive(true);
				break;
			
			case SCENE_TYPE.TheEnd:
					Debug.Log("Game End~~~~~~~~~~~~~~~");
				break;
						
			default:
				break;
		}
		
		isStart_WaitTime = true;
	}
}
