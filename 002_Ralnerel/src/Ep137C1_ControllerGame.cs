using UnityEngine;

/// <summary>
/// Quiz controller that checks taps against Ep137C1_GameItem.bCorrect and relays start, success,
/// fail, wait and end to separate action objects.
/// </summary>
public class Ep137C1_ControllerGame : MonoBehaviour {
	public Camera cam;
	
	public GameObject[] guideCutscene;
	
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;

	public float waitDelayTime;

	public GameObject changeColorManager;
	
	private float limitTime;
	private bool bTimerStart;
	
	private bool bActionStart;
	
	private GameObject hitObj;
	
	private int stepNum;
	
	// Use this for initialization
	void Start () {
		TimerReset();
	}
	// Update is called once per frame
	void Update () {
		if(!bActionStart)
			return;
		
		if( Input.touchCount > 0)
		{
			// Only the newest touch is considered, so a second finger landing takes over the
			// check.
			if(Input.GetTouch(Input.touchCount -1).phase == TouchPhase.Began)
			{			
				CheckProcess();
			}
		}
		
		if(bTimerStart)
		{
			limitTime -= Time.deltaTime;
			if( limitTime < 0)
			{	
				TimerReset();
				// Resetting before sending makes the wait prompt repeat every waitDelayTime while
				// no answer comes.
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// 터치 결과에따른 콜백 처리.
	/// </summary>
	void CheckProcess()
	{
		if( isItemClicked())
		{
			//정답일경우. 
			if( hitObj.GetComponent<Ep137C1_GameItem>().bCorrect )
			{
				SuccessStep();
				// Incremented after SuccessStep so the colour change uses the index of the step
				// just answered.
				stepNum++;
				
			}
			else
			{//오답일경우.
				FailStep();
			}
		}
	}

	/// <summary>
	/// 입력된 터치의 정보로, 충돌체 정보를 가져옴.
	/// </summary>
	bool isItemClicked()
	{
		Ray ray = cam.ScreenPointToRay(Input.GetTouch(Input.touchCount - 1).position);
		RaycastHit hit;
		
		if( Physics.Raycast( ray, out hit, 10000.0f))
		{
			// Only objects tagged CollisionBox count; other hits are ignored without a fail
			// reaction.
			if( hit.transform.gameObject.tag == "CollisionBox")
			{
				hitObj = hit.transform.gameObject;
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// 게임 시작시의 callback 콜백을 처리. startActionObject로 전송.
	/// </summary>
	void GameStart()
	{
		// Every action object receives the current step before the start action plays, so all of
		// them refer to the same question.
		startActionItem.SendMessage("SetIndex",stepNum,SendMessageOptions.DontRequireReceiver);
		successActionItem.SendMessage("SetIndex",stepNum,SendMessageOptions.DontRequireReceiver);
		failActionItem.SendMessage("SetIndex", stepNum,SendMessageOptions.DontRequireReceiver);
		waitActionItem.SendMessage("SetIndex", stepNum,SendMessageOptions.DontRequireReceiver);
		
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// 게임 종료시 callback 콜백 처리. endActionObject로 전송.
	/// </summary>
	void GameEnd()
	{
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// 정답을 선택하였을 경우.
	/// </summary>
	void SuccessStep()
	{
		changeColorManager.SendMessage("SetIndex", stepNum, SendMessageOptions.DontRequireReceiver);
		changeColorManager.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		
		successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// 오답을 선택 하였을 경우.
	/// </summary>
	void FailStep()
	{
		failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// 선택을 기다리는 타이머 시작.
	/// </summary>
	void TimerStart()
	{
		bTimerStart = true;
	}
	
	/// <summary>
	/// 선택을 기다리는 타이머 리셋.
	/// </summary>
	void TimerReset()
	{
		limitTime = waitDelayTime;
	}
	
	/// <summary>
	/// 선택을 기다리는 타이머 타이머 정지.
	/// </summary>
	void timerStop()
	{
		bTimerStart = false;
		TimerReset();
	}
	
	/// <summary>
	/// Callback message: 모든 동작 있는 물체를 실행함.
	/// </summary>
	void ActionStart()
	{
		bActionStart = true;
		TimerStart();
	}

	/// <summary>
	/// Callback message: 모든 동작 있는 물체를 실행을 중지함.
	/// </summary>
	void ActionStop()
	{
		bActionStart = false;
		timerStop();
	}
	
	/// <summary>
	/// 씬 시작 연출을 재생.
	/// </summary>
	void PlayStartScene()
	{
		// Once every guide cutscene has been used, the next start request ends the game.
		if(stepNum >= guideCutscene.Length)
		{
			GameEnd();
			return;
		}
		
		guideCutscene[stepNum].SetActive(true);
	}
}
