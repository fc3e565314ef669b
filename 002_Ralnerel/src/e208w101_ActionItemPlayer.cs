/*
 * Forwards game phases to the start, success, fail and end items by sending ActionStart, and runs
 * an idle timer that plays waitActionItem each time waitDelayTime elapses. TimerStop halts and
 * reloads the countdown; TimerPause halts it but keeps the remaining time, so the next TimerStart
 * resumes where it stopped.
 */
using UnityEngine;

public class e208w101_ActionItemPlayer : MonoBehaviour {
    public GameObject               startActionItem;        // 기본 아이템
    public GameObject               successActionItem;      // 성공 아이템
    public GameObject               failActionItem;         // 실패 아이템
    public GameObject               endActionItem;          // 엔딩 아이템
    public GameObject               waitActionItem;         // 대기 아이템
    public float                    waitDelayTime;          // Wait 대기 시간

    private bool                    bTimerStart;
    private float                   limitTime;

    void Start()
    {
        limitTime = waitDelayTime;
    }

    void Update()
    {
        if (!bTimerStart)
            return;

        limitTime -= Time.deltaTime;
        if (limitTime < 0)
        {
            // Reloading before firing makes the wait item repeat every waitDelayTime while the
            // timer stays on.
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

    void TimerPause()
    {
        // E.g. with waitDelayTime 5 and a pause after 2 seconds, TimerStart continues with 3
        // seconds left.
        bTimerStart = false;
    }

    void TimerReset()
    {
        limitTime = waitDelayTime;
    }

}
