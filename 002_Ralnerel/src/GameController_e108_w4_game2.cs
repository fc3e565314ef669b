using UnityEngine;
using System.Collections;

/// <summary>
/// Drives a scripted two-stage vase-and-flower game: dialogs follow each other, taps on the water
/// pot and flower-panel results move the game on, and a new vase is brought in for each round until
/// SUCCESS_MAX rounds are done.
/// </summary>
public class GameController_e108_w4_game2 : MonoBehaviour {

	/// <summary>
	/// Each member's integer value is also its index into DialogData, so the inspector array must
	/// follow this order.
	/// </summary>
	public enum SCENE_TYPE
	{
		Start01,
		Start02,
		Question01_01,
		Question01_02,
		Success01,
		Question02,
		Success02_01,
		Success02_02,
		Success02_03,
		Fail01,
		Fail02,
		Wait01,
		Wait02,
		GameEnd,
		TheEnd,
		Non,
	};

	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	/// <summary>
	/// Indexed by (int)SCENE_TYPE; Update treats a scene as finished once its dialog object is no
	/// longer active.
	/// </summary>
	public GameObject[] DialogData;
	
	public Camera GameCamera;
	public GameObject EffHandTouch;
	
	public VaseController VaseController;
	public UIController_e108_w4_2 UIController;
	
	public GameObject WaterPot;
	public GameObject effTouchWait_WaterPot;
	public GameObject effWaterDown;
	
	public AudioSource sndFail;
	public AudioSource sndBkFail;
	public AudioSource sndSuccess;
	public AudioSource sndClick;
	public AudioSource sndMoveVase;
	public AudioSource sndWaterDown;
	
	/// <summary>
	/// Seconds of idle time in a question scene before a Wait dialog is shown.
	/// </summary>
	const float NEXT_WAITTIME = 10.0f;
	float waitTime;
	
	bool isStart_WaitTime;
	const float SCALE_RATE = 1.1f;
	public int SuccessCount;
	/// <summary>
	/// The success dialog is chosen as Success02_01 + SuccessCount, which covers only three
	/// dialogs, so SuccessCount must stay at or below 2 when IsSucceed runs.
	/// </summary>
	public int SUCCESS_MAX = 3;	//max:3
	
	bool isInputUser;
	/// <summary>
	/// Set false by ActiveDialog and back to true in Update, so each scene's follow-up step runs
	/// only once after its dialog closes.
	/// </summary>
	bool isActiveStart;
	RaycastHit hit;
	RaycastHit hit2;
	
	bool isMove;
	public GameObject cloneVase;
		
	// Use this for initialization
	void Start () {
		isInputUser = false;
		
		isActiveStart = true;
		isStart_WaitTime = true;
		
		SuccessCount = 0;
		// If no vase object is set, the vase never moves in, no dialog is shown and sceneType
		// stays Non.
		if (VaseController.SetVaseObject())
		{
			MoveVase();
		}
		else
		{
			Debug.Log ("VaseObject is Nothing.............Game is not begin.....");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		// Each case waits until the current scene's dialog has been hidden, then moves to the next
		// step.
		switch(sceneType)
		{
			case SCENE_TYPE.Start01:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				// Random.Range on ints excludes the upper bound, so this picks Question01_01 (2)
				// or Question01_02 (3), never Success01 (4).
				ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Question01_01, (int)SCENE_TYPE.Success01));
			}
			break;
			case SCENE_TYPE.Question01_01:
			case SCENE_TYPE.Question01_02:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				// Tap input opens here, and CheckTouchInput handles the water pot tap.
				StartCoroutine(ActiveEffHand_Touch(0.1f));
				
				effTouchWait_WaterPot.SetActive(true);
				isInputUser = true;
			}
			break;
			case SCENE_TYPE.Success01:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				WaterPot.SetActive(false);
				
				ActiveDialog(SCENE_TYPE.Start02, 0.1f);
			}
			break;
			case SCENE_TYPE.Start02:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Question02);
			}
			break;
			case SCENE_TYPE.Question02:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
			}
			break;
			case SCENE_TYPE.Success02_01:
			case SCENE_TYPE.Success02_02:
			case SCENE_TYPE.Success02_03:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				// The round counts as won only when the panel's clear count reaches its maximum;
				// otherwise the panel is opened again for another try.
				if (UIController.clearCount == UIController.MAX_CLEAR_FLOWER)
				{
					// Example with SUCCESS_MAX 3: after the third win SuccessCount becomes 3, so
					// ClearVase runs instead of MoveVase.
					SuccessCount++;
					if (SuccessCount < SUCCESS_MAX)
					{
						MoveVase();
					}
					else
					{
						ClearVase();
					}
				}
				else
				{
					UIController.ActiveUIPanel(true);
				}				
			}
			break;
			case SCENE_TYPE.Fail01:
			case SCENE_TYPE.Fail02:
			if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
			{
				isActiveStart = true;
				UIController.ActiveUIPanel(true);
			}
			break;
		}
		
		CheckTouchInput();
	}
	
	void FixedUpdate()
	{
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		if (isStart_WaitTime)
		{
			// waitTime is reset by every ActiveDialog call. Wait01 and Wait02 leave sceneType
			// unchanged, so the Wait dialog comes back every 10 seconds until the player acts.
			waitTime += Time.fixedDeltaTime;
			
			if (waitTime >= NEXT_WAITTIME)
			{
				switch (sceneType)
				{
					case SCENE_TYPE.Question01_01:
					case SCENE_TYPE.Question01_02:
					ActiveDialog(SCENE_TYPE.Wait01);
					break;
					
					case SCENE_TYPE.Question02:
					ActiveDialog(SCENE_TYPE.Wait02);
					break;
				}
				
				waitTime = 0.0f;
			}
		}
	}
	
	void CheckTouchInput()
	{
		if (!isInputUser)
		{
			return;
		}
		
		if (TouchAndDrag.IsTouchDown())
		{
			Ray ray = GameCamera.ScreenPointToRay(TouchAndDrag.GetScreenPoint());
			
			if(Physics.Raycast(ray, out hit))
			{
				// Taps are ignored while time is paused.
				if (Time.timeScale == 0.0f)
				{
					return;
				}
				
				if(hit.transform.gameObject.CompareTag("CollisionBox"))
				{
					DeActiveEffHand_Touch();
					
					sndClick.Play();
					effTouchWait_WaterPot.SetActive(false);
					// Input is turned off at once so one tap starts the watering sequence only
					// once.
					isInputUser = false;
					
					WaterPot.GetComponent<ActorChar>().Action(1, false, null);
					effWaterDown.SetActive(true);
										
					sndWaterDown.Play();
					// After 0.5 s the water effect is hidden, and Success01 follows 0.2 s later.
					StartCoroutine(StopWaterDown(0.5f));
				}
			}
		}
	}
	
	void MoveVase()
	{
		// At the start no vase is on screen yet, so a new one is spawned instead of the current
		// one being moved out.
		if (SuccessCount == 0)
		{
			
			MoveStartVase();
		}
		else
		{
			UIController.SetFlowerEfg();
			// iTween calls OnCompleteMoveEndVase by name on this object, so renaming that method
			// breaks the callback.
			iTween.MoveTo(cloneVase, iTween.Hash("position", VaseController.posVaseEnd, "time", 1.0f, 
			"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear, 
			"oncomplete", "OnCompleteMoveEndVase", "oncompletetarget", this.gameObject));
			sndMoveVase.Play();
		}
	}
	
	void ClearVase()
	{
		iTween.MoveTo(cloneVase, iTween.Hash("position", VaseController.posVaseEnd, "time", 1.0f, 
		"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear, 
		"oncomplete", "OnCompleteMoveEndVase", "oncompletetarget", this.gameObject));
		sndMoveVase.Play();
	}
	
	void MoveStartVase()
	{
		// Uses SuccessCount as the index, so VaseEFGs needs at least SUCCESS_MAX entries.
		cloneVase = Instantiate(VaseController.scriptVase.VaseEFGs[SuccessCount], 
		VaseController.scriptVase.VaseEFGs[SuccessCount].transform.position,
		Quaternion.identity) as GameObject;
		
		// The clone is created without a parent, so the template's world scale becomes its local
		// scale.
		cloneVase.transform.localScale = VaseController.scriptVase.VaseEFGs[SuccessCount].transform.lossyScale;
		iTween.MoveTo(cloneVase, iTween.Hash("position", VaseController.posVaseMovePoint, "time", 1.0f, 
		"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear, 
		"oncomplete", "OnCompleteMoveStartVase", "oncompletetarget", this.gameObject));
		sndMoveVase.PlayDelayed(0.3f);
		
		// The vase's starting scale is passed to UIController.
		UIController.scaleOrg_Vase = cloneVase.transform.localScale;
	}
	
	void OnCompleteMoveStartVase()
	{
		if (SuccessCount == 0)
		{
			// Only the first vase gets the Start01 intro. Later vases go straight to a random
			// first-stage question.
			ActiveDialog(SCENE_TYPE.Start01);
		}
		else
		{
			ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Question01_01, (int)SCENE_TYPE.Success01));
		}
		
		if (!WaterPot.activeSelf)
		{
			WaterPot.SetActive(true);
		}
	}
	
	void OnCompleteMoveEndVase()
	{
		DestroyObject(cloneVase);
		// Runs after the tween started by MoveVase or ClearVase ends. It spawns the next vase, or
		// on the final round shows the flowers, returns the main vase and ends the game 1.5 s
		// later.
		if (SuccessCount < SUCCESS_MAX)
		{
			MoveStartVase();
		}
		else
		{
			VaseController.scriptVase.ActiveFlowers(true);
			iTween.MoveTo(VaseController.VaseObject, iTween.Hash("position", VaseController.posVaseOrg, "time", 1.0f, 
			"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
			ActiveDialog(SCENE_TYPE.GameEnd, 1.5f);
		}
	}
	
	IEnumerator StopWaterDown(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		effWaterDown.SetActive(false);
		ActiveDialog(SCENE_TYPE.Success01, 0.2f);
	}
	
	/// <summary>
	/// Called from outside with the flower result. Example with SuccessCount 1 and a success:
	/// dialog 6 + 1 = Success02_02. A failure on the vase shows Fail01 or Fail02, and any other
	/// failure only plays a sound and reopens the panel.
	/// </summary>
	public void IsSucceed(bool isSuccess, bool isVase)
	{
		if (isSuccess)
		{
			ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Success02_01 + SuccessCount), 0.2f);
			sndSuccess.Play();
		}
		else if (isVase)
		{
			ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Fail01, (int)SCENE_TYPE.Wait01));
			sndFail.Play();
		}
		else
		{
			sndBkFail.Play();
			UIController.ActiveUIPanel(true);
		}
	}
	
	void ResetWaitTime()
	{
		waitTime = 0.0f;
	}
	
	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log ("EffHandTouch Enable");
		if (EffHandTouch != null)
		{
			EffHandTouch.SetActive(true);
		}
	}
	
	public void DeActiveEffHand_Touch()
	{
		if (EffHandTouch != null && 
		EffHandTouch.activeSelf)
		{
			Debug.Log ("EffHandTouch Disable");
			EffHandTouch.SetActive(false);
		}
	}
	
	/// <summary>
	/// Pending delayed dialogs are not cancelled, so several can be queued at the same time.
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
	
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log ("ActiveDialog type=" + type);
		
		// Stops and resets the idle timer. It is started again at the end for every dialog type.
		isStart_WaitTime = false;
		waitTime = 0.0f;
		
		switch(type)
		{
			case SCENE_TYPE.Start01:
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				
				sceneType = type;
			break;
			
			case SCENE_TYPE.Question01_01:
			case SCENE_TYPE.Question01_02:
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				
				sceneType = type;
			break;
			
			case SCENE_TYPE.Success01:
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				
				sceneType = type;
			break;
			
			case SCENE_TYPE.Start02:
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				
				sceneType = type;
			break;
			
			case SCENE_TYPE.Question02:
				DialogData[(int)type].SetActive(true);
				UIController.ActiveUIPanel(true);
				isActiveStart = false;
				
				sceneType = type;
				break;
			
			case SCENE_TYPE.Success02_01:
			case SCENE_TYPE.Success02_02:
			case SCENE_TYPE.Success02_03:
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				
				sceneType = type;
			break;
			
			case SCENE_TYPE.Fail01:
			case SCENE_TYPE.Fail02:
				DialogData[(int)type].SetActive(true);
				isActiveStart = false;
				
				sceneType = type;
			break;
			
			case SCENE_TYPE.Wait01:
			case SCENE_TYPE.Wait02:
				DialogData[(int)type].SetActive(true);
			break;
			
			case SCENE_TYPE.GameEnd:
				// sceneType becomes TheEnd rather than GameEnd. Either value makes Update and
				// FixedUpdate return early, which ends all play.
				sceneType = SCENE_TYPE.TheEnd;
				DialogData[(int)type].SetActive(true);
			break;
			
			case SCENE_TYPE.TheEnd:
				Debug.Log ("Game End~~~~~~~~~~~~~~~");
			break;
			
			case SCENE_TYPE.Non:
			break;
		}
		
		isStart_WaitTime = true;
	}
}
