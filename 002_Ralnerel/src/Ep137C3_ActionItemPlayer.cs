/*
 * Relays game events to separate action objects by SendMessage and runs an idle timer. While the
 * timer is on, every waitDelayTime seconds it sends ActionStart to waitActionItem, until
 * TimerStop. SetIndex stores an index that GameStart and SuccessStep pass on before they trigger.
 */
using UnityEngine;

public class Ep137C3_ActionItemPlayer : MonoBehaviour {

	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;

	public float waitDelayTime;

	
	private int selectedIndex;
	private float limitTime;
	private bool bTimerStart;


	// Use this for initialization
	void 	Start () {
		TimerReset();
	}
	
	// Update is called once per frame
	void 	Update () {
		if(bTimerStart)
		{
			limitTime -= Time.deltaTime;
			if( limitTime < 0)
			{	
				// The timer resets before sending, so with waitDelayTime 5 the wait action repeats
				// about every 5 seconds.
				TimerReset();
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	//게임 시작시의 callback 콜백을 처리. startActionObject로 전송.
	void 	GameStart()
	{
		startActionItem.SendMessage("SetIndex", selectedIndex, SendMessageOptions.DontRequireReceiver);
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	//게임 종료시 callback 콜백 처리. endActionObject로 전송.
	void 	GameEnd()
	{
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	//정답을 선택하였을때 다음 씬으로 이동
	void 	SuccessStep()
	{
		successActionItem.SendMessage("SetIndex", selectedIndex, SendMessageOptions.DontRequireReceiver);
		successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
	}
	
	void FailStep()
	{
		// Without DontRequireReceiver, Unity logs an error if no script on failActionItem has
		// ActionStart.
		failActionItem.SendMessage("ActionStart");
	}
	
	void TimerStart()
	{
		bTimerStart = true;
	}
	
	void TimerStop()
	{
		TimerReset();
		bTimerStart = false;
	}
	
	void TimerReset()
	{
		limitTime = waitDelayTime;
	}
	
	void SetIndex(int index)
	{
		selectedIndex = index;
	}
}
