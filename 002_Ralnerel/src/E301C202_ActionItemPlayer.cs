/*
 * Turns game events into actions by sending "ActionStart" to the matching target object, and for
 * start and success it first sends "SetIndex". It also runs a repeating countdown that triggers
 * the wait object. The private handlers take no outside calls except by name, as SendMessage does.
 */
using UnityEngine;

public class E301C202_ActionItemPlayer : MonoBehaviour {

	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;

	public float waitDelayTime;
	bool bTimerStart;
	float limitTime;
	int curIndex;
	int successIndex;

	// Use this for initialization
	void Start () {
	
		TimerReset();
	}
	
	// Update is called once per frame
	void Update () {

		// While the timer runs it refills and fires again each time it expires. For example, a
		// waitDelayTime of 5 triggers the wait object about every 5 seconds until TimerStop.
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

	void SetSuccessStep()
	{
		// curIndex counts successes and is only read by GameStart. The success object gets
		// successIndex, so SetIndex must arrive before this message.
		curIndex++;
		successActionItem.SendMessage("SetIndex", successIndex, SendMessageOptions.DontRequireReceiver);
		successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void SetFailStep()
	{
		failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void GameStart()
	{
		startActionItem.SendMessage("SetIndex", curIndex, SendMessageOptions.DontRequireReceiver);
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void GameEnd()
	{
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void SetIndex(int index)
	{
		successIndex = index;
	}

	void TimerStart()
	{
		bTimerStart = true;
	}

	void TimerStop()
	{
		bTimerStart = false;
		// TimerStop refills the countdown so the next TimerStart waits the full delay.
		TimerReset();
	}

	void TimerReset()
	{
		limitTime = waitDelayTime;
	}
}
