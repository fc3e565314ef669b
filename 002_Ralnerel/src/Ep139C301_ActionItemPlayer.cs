/*
 * Relays game events to separate action objects by SendMessage and runs a repeating idle timer.
 * GameStart and SuccessStep first send the index stored by SetIndex to their object. GameEnd picks
 * one of several end objects by the step number the controller passes. The timer counts
 * waitDelayTime down while started and fires waitActionItem each time it expires.
 */
using UnityEngine;

public class Ep139C301_ActionItemPlayer : MonoBehaviour {

	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject[] endActionItem;
	public GameObject waitActionItem;

	public float waitDelayTime = 0f;				//	동작 시작후 다음 동작까지의 지연 시간.

	GameObject target;
	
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
		startActionItem.SendMessage( "SetIndex", selectedIndex, SendMessageOptions.DontRequireReceiver );
		startActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
	}
	
	/// <summary>
	/// curStep selects the end action. The controller sends 0 for the first completed set, then 1
	/// and so on, so the array needs one entry per set that can be finished.
	/// </summary>
	void GameEnd( int curStep )
	{
		endActionItem[ curStep ].SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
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
	
	void SetTarget( GameObject obj )
	{
		target = obj;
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
