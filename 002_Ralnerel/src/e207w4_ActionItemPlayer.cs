/*
 * Relays game events to five action items by message, passing along a stored index and target
 * object, and runs an idle timer. A controller first sets selectIndex and targetObj with SetIndex
 * and SetObject, then calls GameStart, SuccessStep, FailStep or GameEnd, which forward those
 * values before sending ActionStart to the matching item. While the timer runs, waitActionItem is
 * started each time waitDelayTime passes with no TimerStop.
 */
using UnityEngine;

public class e207w4_ActionItemPlayer : MonoBehaviour {

    public GameObject           startActionItem;        // 게임 시작 아이템
    public GameObject           successActionItem;      // 성공 아이템
    public GameObject           failActionItem;         // 실패 아이템
    public GameObject           endActionItem;          // 게임 끝 아이템
    public GameObject           waitActionItem;         // 대기 아이템
    public float                waitDelayTime;          // Wait 대기 시간

    private GameObject           targetObj;
    private int                 selectIndex;

    private float               limitTime;
    private bool                bTimerStart;


	void Update () {

        // 대기 타이머
        if (bTimerStart)
        {
            limitTime -= Time.deltaTime;
            // After firing, the timer reloads waitDelayTime, so the wait item fires again every
            // waitDelayTime seconds until TimerStop.
            if (limitTime < 0)
            {
                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                TimerReset();
            }
        }
	}

    void SuccessStep()
    {
        // SetIndex and SetObject go before ActionStart so the receiver already holds its index and
        // object when it starts.
        successActionItem.SendMessage("SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver);
        successActionItem.SendMessage("SetObject", targetObj, SendMessageOptions.DontRequireReceiver);
        successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void FailStep()
    {
        failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void GameStart()
    {
        startActionItem.SendMessage("SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver);
        startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void GameEnd()
    {
        endActionItem.SendMessage("SetIndex", selectIndex, SendMessageOptions.DontRequireReceiver);
        endActionItem.SendMessage("SetObject", targetObj, SendMessageOptions.DontRequireReceiver);
        endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

    }

    void SetIndex(int index)
    {
        selectIndex = index;
    }

    void SetObject(GameObject obj)
    {
        targetObj = obj;
    }

    /// <summary>
    /// Resetting here makes every start count a full waitDelayTime from now.
    /// </summary>
    void TimerStart()
    {
        bTimerStart = true;
        TimerReset();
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
