/*
 * Turns game events into messages for the matching action-item objects, passing along the selected
 * index where the item uses it. It also runs the idle countdown. Between TimerStart and TimerStop,
 * limitTime drops by the frame time. Once it falls below zero, it is refilled with waitDelayTime
 * and waitActionItem is told to ActionStart.
 */
using UnityEngine;

public class E301C6_ActionItemPlayer : MonoBehaviour {
    public GameObject startActionItem;
    public GameObject pressActionItem;
    public GameObject successActionItem;
    public GameObject failActionItem;
    public GameObject endActionItem;
    public GameObject waitActionItem;

    public float waitDelayTime;

    /// <summary>
    /// Set through SetIndex and passed on to the press and success items.
    /// </summary>
    int selectedIndex = 0;
    int stepIndex = 0;

    float limitTime = 0.0f;
    bool bTimerStart = false;

    void Start() {
        TimerReset();

        GameStart();
    }

    void Update() {
        if (bTimerStart) {
            limitTime -= Time.deltaTime;

            if (limitTime < 0.0f) {
                // bTimerStart stays true after the reset, so the wait item fires again every
                // waitDelayTime until TimerStop. For example, with waitDelayTime 5 it fires at
                // about 5, 10 and 15 seconds.
                TimerReset();

                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void SetPressStep() {
        pressActionItem.SendMessage("SetIndex", selectedIndex, SendMessageOptions.DontRequireReceiver);
        pressActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void SetSuccessStep() {
        successActionItem.SendMessage("SetIndex", selectedIndex, SendMessageOptions.DontRequireReceiver);
        successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void SetFailStep() {
        failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void GameStart() {
        startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void GameEnd() {
        // Post-increment, so the first GameEnd sends 0 and the next sends 1.
        endActionItem.SendMessage("SetIndex", stepIndex++, SendMessageOptions.DontRequireReceiver);
        endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void TimerStart() {
        bTimerStart = true;
    }

    void TimerStop() {
        bTimerStart = false;

        // Stopping also refills the timer, so the next TimerStart waits the full waitDelayTime.
        TimerReset();
    }

    void TimerReset() {
        limitTime = waitDelayTime;
    }

    void SetIndex(int index) {
        selectedIndex = index;
    }
}
