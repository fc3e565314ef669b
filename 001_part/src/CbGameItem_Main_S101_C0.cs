/*
 * Acts as the top-level game item. It looks up the scene's CbMiniGameMgr by tag and reports each
 * success or failure to it. Awake zeroes the count, disables the items and calls StartAction.
 * TimeCheck_GameItem polls the base-class flags once per frame and runs each stage with its
 * configured delay: start, success (optionally broadcasting an end action), failure and next step.
 * It also re-broadcasts a hint to waitingActionItem whenever the player stays idle too long.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CbGameItem_Main_S101_C0 : CbGameItemBase
{
    public CbMiniGameMgr miniGameMgr;

    //===============================================
    //  GameItem_Main
    //  준비, 시작 처리
    //===============================================

    //===============================================
    //  private
    //===============================================
    float startWaitingTime_fixed = 0.0f;

    //===================================================
    public override void Awake()
    {
        // If no object has the tag, miniGameMgr keeps its inspector value, and the Send methods
        // skip reporting when that is null.
        GameObject searchedGameObject = GameObject.FindWithTag("MiniGameMgr");
        if(searchedGameObject != null)
            miniGameMgr = searchedGameObject.GetComponent<CbMiniGameMgr>();
        CurrentCount = 0;

        bProcessNextStep = false;

        EnableItems(false);

        StartAction();

    }


    //************************************************************************************
    //	성공 결과를 처리
    //************************************************************************************

    public override void SendSuccessStep()
    {
        base.SendSuccessStep();

        if (miniGameMgr != null)
        {
        	Debug.Log("GameItem Success " + gameObject);
            miniGameMgr.SuccessMiniGameItem();
        }
    }

    //************************************************************************************
    //	실패 결과를 처리
    //************************************************************************************

    public override void SendFailStep()
    {
        base.SendFailStep();

        if (miniGameMgr != null)
        {
        	Debug.Log("GameItem Fail " + gameObject);
            miniGameMgr.FailMiniGameItem();

            // Replay on failure happens only when a manager was found, since this sits inside the
            // null check.
            if (bReplayModeOnFailure)
                ResetData();
        }
    }


    //================================================================
    //  시작 코루틴
    //================================================================
    public override IEnumerator TimeCheck_GameItem()
    {  
        // The loop never exits; the trailing yield return null makes it one pass per frame, and
        // each branch suspends the whole loop during its delays.
        while (true)
        {
            //  각 단계의 지연시킴
            if (bStartAction == true)
            {
                // Order: wait startDelayTime, clear the flag, ResetData, wait
                // processStartDelayTime, then ProcessStart.
                yield return new WaitForSeconds(startDelayTime);

                bStartAction = false;

                ResetData();

                yield return new WaitForSeconds(processStartDelayTime);

                ProcessStart();

                // The idle hint is armed only when a waitingActionItem is assigned.
                if (waitingActionItem != null)
                {
                    bWaitingAction = true;
                    startWaitingTime_fixed = Time.time;
                }
            }

            if (bSuccessStep == true)
            {

                // Success stops the idle-hint cycle.
                bWaitingAction = false;
                Debug.Log("bSuccessStep " + gameObject);
                yield return new WaitForSeconds(successStepDelayTime);

                if (bEndAction == true)
                {
                    Debug.Log("GameItem EndAction " + gameObject);
                    // DontRequireReceiver lets children without an ActionStart method be skipped
                    // silently.
                    endActionItem.BroadcastMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	                yield return new WaitForSeconds(endDelayTime);

                    bEndAction = false;
                }

                SendSuccessStep();

                bSuccessStep = false;
            }

            if (bFailStep == true)
            {
                yield return new WaitForSeconds(failStepDelayTime);

                SendFailStep();

                bFailStep = false;

                // Restarting the timer keeps a hint from firing right after a failure.
                startWaitingTime_fixed = Time.time;
            }

            if (bProcessNextStep == true)
            {
                Debug.Log("bProcessNextStep " + gameObject);
                yield return new WaitForSeconds(nextCountDelayTime);

                bProcessNextStep = false;

                startWaitingTime_fixed = Time.time;
            }

            // Fires once Time.time passes both nextStepWaitingTime + startWaitingTime_fixed +
            // waitingDelayTime and waitingDelayTime alone. Example: started at 10 with values 5
            // and 2, the first hint comes after 17 s, then every 5 s.
            if (bWaitingAction == true && !(Time.time <= nextStepWaitingTime + startWaitingTime_fixed + waitingDelayTime)
                && !(Time.time <= waitingDelayTime) && waitingActionItem != null)
            {
                Debug.Log("bWaitingAction " + gameObject);
                waitingActionItem.BroadcastMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                startWaitingTime_fixed = Time.time;
                // Zeroing the extra delay means only the first hint waits longer.
                waitingDelayTime = 0;
            }

            yield return null;
        }
    }
}
