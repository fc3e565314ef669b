/*
 * Plays an action item for each game event and runs an idle timer. While the timer is started,
 * limitTime counts down from waitDelayTime. Each time it drops below zero it restarts and plays
 * the wait item. The other messages just send ActionStart to their item.
 */
using UnityEngine;

public class e208w102_ActionItemPlayer : MonoBehaviour {

	public GameObject	startActionItem;
	public GameObject	successActionItem;	
	public GameObject	failActionItem;
	public GameObject	endActionItem;
	public GameObject	waitActionItem;

	public float		waitDelayTime;

	private bool	bTimerStart;
	private float	limitTime;

	// Use this for initialization
	void Start () {
	
		limitTime = waitDelayTime;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!bTimerStart)	return;

		limitTime -= Time.deltaTime;
		
		if(limitTime < 0)
		{
			TimerReset();
			TimerStart();
			
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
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
		failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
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

	/// <summary>
	/// Unlike TimerStop, pausing keeps the remaining time, so TimerStart resumes from where it left
	/// off.
	/// </summary>
	void TimerPause()
	{
		bTimerStart = false;		
	}

	void TimerReset()
	{
		limitTime = waitDelayTime;
	}
}
