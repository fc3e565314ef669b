/*
 * Plays an action item for each game event and keeps an idle timer. While the timer is started,
 * the countdown from waitDelayTime restarts when it runs out, and the wait item plays each time.
 */
using UnityEngine;

public class e208w201_ActionItemPlayer : MonoBehaviour {

	public GameObject	startActionItem;
	public GameObject	successActionItem;	
	public GameObject	failActionItem;
	public GameObject	endActionItem;
	public GameObject	waitActionItem;
	
	public float		waitDelayTime;

	private float	limitTime;

	private bool	bTimerStart;

	// Use this for initialization
	void Start () {

		TimerReset();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(bTimerStart)
		{		
			limitTime -= Time.deltaTime;
			
			if(limitTime < 0)
			{                
				TimerReset();

				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}	
		}	

	}
	
	void GameStart()
	{
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void GameEnd()
	{		
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void SuccessStep()
	{
		successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void FailStep()
	{
		// Unlike the other messages, this one requires a receiver, so Unity reports an error if
		// the fail item has no ActionStart.
		failActionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
	}

	void TimerStart()
	{
		bTimerStart = true;
	}

	/// <summary>
	/// Stopping also resets the countdown, so the next TimerStart counts a full waitDelayTime.
	/// </summary>
	void TimerStop()
	{
        TimerReset();
		bTimerStart = false;
	}

	void TimerReset()
	{
		limitTime = waitDelayTime;
	}
}
