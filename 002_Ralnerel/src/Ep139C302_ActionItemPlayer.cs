/*
 * Relays game events to separate action objects by SendMessage and runs a repeating idle timer.
 * SuccessStep first sends the index stored by SetIndex to the success object, so SetIndex must
 * arrive before it. While TimerStart is in effect, Update counts waitDelayTime down and fires
 * waitActionItem each time it expires, then restarts the count. TimerStop halts the count and
 * restores the full delay.
 */
using UnityEngine;

public class Ep139C302_ActionItemPlayer : MonoBehaviour {

	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;

	public float waitDelayTime = 0f;				//	동작 시작후 다음 동작까지의 지연 시간.

	int selectedIndex;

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
		successActionItem.SendMessage( "SetIndex", selectedIndex, SendMessageOptions.DontRequireReceiver );
		successActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
	}
	
	void FailStep()
	{
		failActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
	}
	
	void SetIndex( int index )
	{
		selectedIndex = index;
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
}
