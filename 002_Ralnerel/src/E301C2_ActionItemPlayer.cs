/*
 * Forwards game events to action objects with SendMessage ("ActionStart", plus "SetIndex" for
 * start and success). It also keeps a repeating countdown that starts the wait object each time it
 * runs out. Because the handlers are private, other objects can only reach them by name.
 */
using UnityEngine;

public class E301C2_ActionItemPlayer : MonoBehaviour {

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

		// The countdown restarts itself after firing. With waitDelayTime 3, the wait object plays
		// roughly every 3 seconds while the timer stays on.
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
		curIndex++;
		// successIndex comes from the last SetIndex call; the controller sends SetIndex just
		// before SetSuccessStep.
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
		// The countdown is refilled on stop, so a later TimerStart counts from the full
		// waitDelayTime.
		TimerReset();
	}

	void TimerReset()
	{
		limitTime = waitDelayTime;
	}
}
