/*
 * Relays game events to separate action objects by SendMessage, forwarding no index or target, and
 * runs a repeating idle timer. While TimerStart is in effect, Update subtracts frame time from
 * limitTime. Each time limitTime drops below zero, Update restarts it and fires waitActionItem.
 * The controller sends TimerReset on drags to restart the countdown without stopping it.
 */
using UnityEngine;

public class Ep139C202_ActionItemPlayer : MonoBehaviour {

	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;

	public float waitDelayTime = 0f;				//	동작 시작후 다음 동작까지의 지연 시간.

	float limitTime;
	bool bTimerStart = false;

	void Start () {
		TimerReset ();
	}
	
	void Update () {
		if( bTimerStart )
		{
			limitTime -= Time.deltaTime;
			
			if( limitTime < 0f )
			{
				TimerReset ();
				waitActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
			}
		}
	}

	void TimerStart()
	{
		bTimerStart = true;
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

	void GameStart()
	{
		startActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
	}
	
	void GameEnd()
	{
		endActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
	}

	void SuccessStep()
	{
		successActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
	}

	void FailStep()
	{
		failActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
	}

}
