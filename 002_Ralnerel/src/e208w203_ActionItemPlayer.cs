/*
 * Triggers start, success, fail and end action items on game events, and plays a wait item each
 * time an idle countdown of waitDelayTime seconds runs out. The index set by SetIndex is passed to
 * the start and wait items before each ActionStart. The countdown runs only between TimerStart and
 * TimerStop. TimerStop also refills it, so a restart begins from the full time.
 */
using UnityEngine;

public class e208w203_ActionItemPlayer : MonoBehaviour
{
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public float	waitDelayTime;
	public GameObject waitActionItem;

	int	selectIndex;

	bool	bTimerStart;
	float	limitTime;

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
				waitActionItem.SendMessage( "SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver );
				waitActionItem.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );

				TimerReset();
			}
		}
	}

	void GameStart()
	{
		startActionItem.SendMessage( "SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver );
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

	void SetIndex( int index )
	{
		selectIndex = index;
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
