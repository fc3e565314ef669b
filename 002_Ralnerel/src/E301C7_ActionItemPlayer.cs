/*
 * Relays game events to scene objects by sending each one a named message, mostly "ActionStart",
 * and runs a repeating idle timer. While the timer runs, Update counts limitTime down from
 * waitDelayTime. Each time it drops below zero, Update refills it and triggers waitActionItem, so
 * the wait action repeats every waitDelayTime seconds until TimerStop is called.
 */
using UnityEngine;

public class E301C7_ActionItemPlayer : MonoBehaviour
{
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;

	public GameObject waitActionItem;

	public float waitDelayTime;
	private bool bTimerStart;
	private float limitTime;
	private int curIndex;
	private int successIndex;

	// Use this for initialization
	void Start ()
	{
		TimerReset ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(bTimerStart)
		{
			limitTime = limitTime - Time.deltaTime;
			
			if(limitTime < 0)
			{
				TimerReset();

				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void SetSuccessStep()
	{
		successActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	void SetFailStep()
	{
		failActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void GameStart()
	{
		startActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	void GameEnd()
	{
		endActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	void SetIndex(int index)
	{
		curIndex = index;
		// Only the start and success items receive the step index; the fail, end and wait items
		// are never told which step is current.
		startActionItem.SendMessage ("SetIndex", curIndex, SendMessageOptions.DontRequireReceiver);
		successActionItem.SendMessage ("SetIndex", curIndex, SendMessageOptions.DontRequireReceiver);
	}

	void TimerStart()
	{
		bTimerStart = true;
	}
	
	void TimerStop()
	{
		bTimerStart = false;
		// Stopping also refills limitTime, so a later TimerStart waits a full waitDelayTime before
		// the first wait action.
		TimerReset ();
	}

	void TimerReset()
	{
		limitTime = waitDelayTime;
	}
}
