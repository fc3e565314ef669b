/*
 * Relays game events to five linked objects through SendMessage. Most events send a "SetIndex"
 * followed by an "ActionStart", so the target plays its action for the current choice. The
 * selection and fail indices arrive by message, and they must be set before GameStart,
 * SetSuccessStep or SetFailStep sends them on. A countdown started by TimerStart replays the wait
 * item each time waitDelayTime runs out, until TimerStop.
 */
using UnityEngine;

public class ReviewE202C1_ActionItemPlayer : MonoBehaviour {

    public GameObject startActionItem;
    public GameObject successActionItem;
    public GameObject failActionItem;
    public GameObject endActionItem;
    public GameObject waitActionItem;
    
    /// <summary>
    /// Seconds between wait-item replays; TimerReset copies it into limitTime, both on TimerStart
    /// and after each expiry.
    /// </summary>
    public float waitDelayTime;

    private int selectIndex;
    private int failIndex;
    private float limitTime;
    private bool bTimerStart;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (bTimerStart)
        {
            limitTime -= Time.deltaTime;
            // The timer is reloaded before the messages go out, so the next countdown starts at
            // once. For example, with waitDelayTime 3 the wait item fires about every 3 s until
            // TimerStop clears bTimerStart.
            if(limitTime < 0)
            {
                TimerReset();
                waitActionItem.SendMessage("SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver);
                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            }
        }
	}

    void GameStart()
    {
        startActionItem.SendMessage("SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver);
        startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void GameEnd()
    {
        // GameEnd sends no index first, so the end item acts on whatever index it already holds.
        endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void SetSuccessStep()
    {
        successActionItem.SendMessage("SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver);
        successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void SetFailStep()
    {
        // The fail item gets failIndex, the wrongly picked item, rather than the round's own
        // selectIndex.
        failActionItem.SendMessage("SetIndex", failIndex, SendMessageOptions.DontRequireReceiver);
        failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void SetFailIndex(int index)
    {
        failIndex = index;
    }

    void SetIndex(int index)
    {
        selectIndex = index;
    }
    
    void TimerStart()
    {
        TimerReset();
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
}
