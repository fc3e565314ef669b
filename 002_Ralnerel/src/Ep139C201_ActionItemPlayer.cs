/*
 * Relays game events from a controller to separate action objects by SendMessage and runs an idle
 * timer between them. GameStart, SuccessStep, FailStep and GameEnd each wake one configured
 * object. Before that, GameStart and SuccessStep pass on the index or target stored earlier by
 * SetIndex and SetTarget, so those setters must be sent before the event they feed. While
 * TimerStart is in effect, Update counts waitDelayTime down and fires waitActionItem each time it
 * runs out.
 */
using UnityEngine;

public class Ep139C201_ActionItemPlayer : MonoBehaviour {

	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;

	public float waitDelayTime = 0f;				//	동작 시작후 다음 동작까지의 지연 시간.

	/// <summary>
	/// Set by SetTarget and passed on as SetObject only in SuccessStep.
	/// </summary>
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
			
			// Fires once per elapsed delay: with waitDelayTime 3, ActionStart goes out after about
			// 3 s and again every 3 s while the timer keeps running.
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

	void GameEnd()
	{
		endActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
	}

	void SuccessStep()
	{
		successActionItem.SendMessage( "SetObject", target, SendMessageOptions.DontRequireReceiver );
		successActionItem.SendMessage( "SetIndex", selectedIndex, SendMessageOptions.DontRequireReceiver );
		successActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
	}

	/// <summary>
	/// failIndex comes from the controller: 0 when the tapped item's index is above the target
	/// index, 1 when it is below.
	/// </summary>
	void FailStep( int failIndex )
	{
		failActionItem.SendMessage( "SetIndex", failIndex, SendMessageOptions.DontRequireReceiver );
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

	/// <summary>
	/// Resetting here makes the next TimerStart count the full delay again instead of resuming.
	/// </summary>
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
