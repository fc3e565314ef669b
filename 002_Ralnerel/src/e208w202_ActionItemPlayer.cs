/*
 * Plays start, success, fail and end action items on game events, and runs an idle countdown
 * between them. GameStart starts the countdown. When it runs out, the wait item is triggered and
 * the timer is refilled while it keeps running, so the wait item repeats every waitDelayTime
 * seconds. This continues until GameEnd or SuccessStep stops the timer.
 */
using UnityEngine;

public class e208w202_ActionItemPlayer : MonoBehaviour
{
	public GameObject	startActionItem;
	public GameObject[]	successActionItem;
	public GameObject	failActionItem;
	public GameObject	endActionItem;
	public GameObject	waitActionItem;
	public float		waitDelayTime;

	float	limitTime;

	bool	bTimerStart;

	int		successIndex;

	void Start()
	{
		TimerReset();
	}

	void Update()
	{
		if( bTimerStart )
		{
			limitTime -= Time.deltaTime;

			if( limitTime < 0.0f )
			{
				TimerReset();
				waitActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
			}
		}
	}

	void GameStart()
	{
		startActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
		TimerStart();
	}

	void GameEnd()
	{
		endActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
		TimerStop();
	}

	void SuccessStep()
	{
		// SetIndex must arrive before this call, because successIndex picks which success item
		// plays.
		successActionItem[ successIndex].SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
		TimerStop();
	}
	
	void FailStep()
	{
		failActionItem.SendMessage( "ActionStart", SendMessageOptions.RequireReceiver );
	}

	void TimerStart()
	{
		bTimerStart = true;
	}

	void TimerStop()
	{
		bTimerStart = false;
	}

	void TimerReset()
	{
		limitTime = waitDelayTime;
	}

	void SetIndex( int index )
	{
		successIndex = index;
	}
}
