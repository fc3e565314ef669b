/*
 * Runs a sequence of steps driven by SendMessage. Start triggers startActionItem, and this
 * object's own ActionStart either plays endActionItem once every step is done or starts the idle
 * timer and the current check item. Check items send TimerReset on progress and SetSuccessStep
 * when finished. Idle timeouts replay the current wait item.
 */
using UnityEngine;

public class Ep103C3_ControllerGame : MonoBehaviour 
{
	public GameObject startActionItem;
	public GameObject[] successActionItem;
	public GameObject endActionItem;
	public GameObject[] waitActionItem;
	public GameObject[] checkItem;

	/// <summary>
	/// Index shared by successActionItem, checkItem and waitActionItem; it equals
	/// successActionItem.Length after the last step.
	/// </summary>
	private int curSuccessStep = 0;
	public float waitDelayTime = 10.0f;
	private float limitTime;
	
	private bool bTimerStart = false;

	// Use this for initialization
	void Start () 
	{
		TimerReset();
		startActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(bTimerStart == false)
		{
			return;
		}
		
		limitTime -= Time.deltaTime;
		
		if(limitTime < 0)
		{
			TimerReset();
			// The timer resets first, so with the default 10 s the wait item repeats at 10 s, 20 s
			// and so on until SetSuccessStep stops the timer.
			waitActionItem[curSuccessStep].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);

		}		
	}

	void ActionStart()
	{
		if(curSuccessStep == successActionItem.Length)
		{
		 	endActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			TimerStart();
			checkItem[curSuccessStep].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
	}
	

	void SetSuccessStep()
	{
		TimerStop();
		successActionItem[curSuccessStep].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		checkItem[curSuccessStep].SendMessage("ActionStop",SendMessageOptions.DontRequireReceiver);

		// Advanced last so the messages above target the finished step.
		curSuccessStep++;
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
