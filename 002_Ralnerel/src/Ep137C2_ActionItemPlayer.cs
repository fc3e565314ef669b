using UnityEngine;

/// <summary>
/// Relays game events to action objects and runs both an idle prompt timer and an overall play-time
/// limit.
/// </summary>
public class Ep137C2_ActionItemPlayer : MonoBehaviour {


	public GameObject startActionItem;
	public GameObject touchActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;

	public float waitDelayTime;
	public float gamePlayTime;
	
	private float limitTime;
	private bool bTimerStart;
	private bool bGamePlay;
	
	// Use this for initialization
	void Start () {
		TimerReset();
	}
	
	// Update is called once per frame
	void Update () {
		if(bGamePlay)
		{
			// gamePlayTime counts down the field itself, so the time limit cannot be restored
			// without reassigning it.
			gamePlayTime -= Time.deltaTime;
			
			if(gamePlayTime < 0)
			{
				bGamePlay = false;
				// bGamePlay is cleared first so GameEnd fires once; the return skips the idle
				// timer for that frame.
				GameEnd ();
				return;
			}
		}
		
		if(bTimerStart)
		{
			limitTime -= Time.deltaTime;
			if( limitTime < 0)
			{	
				// The wait action repeats every waitDelayTime until TimerStop.
				TimerReset();
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	//게임 시작시의 callback 콜백을 처리. startActionObject로 전송.
	void GameStart()
	{
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	//게임 종료시 callback 콜백 처리. endActionObject로 전송.
	void GameEnd()
	{
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	//아이템을 터치하였을때 touchActionObject로 전송.
	void SetTouchStep()
	{
		touchActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
	}
	
	//정답을 선택하였을때 다음 씬으로 이동
	void SetSuccessStep()
	{
		successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
	}
	
	//오답을 선택하였을때 다음 씬으로 이동
	void SetFailStep()
	{
		failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void TimerStart()
	{
		bTimerStart = true;
		// The play-time countdown starts together with the first idle timer and is not stopped by
		// TimerStop.
		bGamePlay = true;
	}
	
	void TimerStop()
	{
		bTimerStart = false;
		TimerReset();
	}
	
	void TimerReset()
	{
		limitTime = waitDelayTime;
	}
}
