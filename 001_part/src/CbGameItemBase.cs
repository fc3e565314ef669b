// Base of the mini-game items: counts the successes of its check items, in order when asked, and raises the step flags its subclass's coroutine handles.
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CbGameItemBase : MonoBehaviour
{
    public CbCheckItemBase[] checkItems = new CbCheckItemBase[0];
    public bool bOrderMode = false;
    public bool bReplayModeOnFailure = false;

    public GameObject waitingActionItem;
    public GameObject endActionItem;

    public float startDelayTime = 0.0f;
    public float processStartDelayTime = 0.0f;
    public float successStepDelayTime = 0.0f;
    public float failStepDelayTime = 0.0f;
    public float endDelayTime = 0.0f;
    public float nextCountDelayTime = 0.0f;
    public float nextStepWaitingTime = 5.0f;
    public float waitingDelayTime = 0.0f;

    public int CurrentCount = 0;

    protected bool bStartAction = false;
    protected bool bSuccessStep = false;
    protected bool bFailStep = false;
    protected bool bProcessNextStep = false;
    protected bool bEndAction = false;
    protected bool bWaitingAction = false;

    public virtual void Awake()
    {
        CurrentCount = 0;
        EnableItems(false);
        StartAction();
    }

    public virtual void Start()
    {
        StartCoroutine(TimeCheck_GameItem());
    }

    public virtual void StartAction()
    {
        bStartAction = true;
    }

    public virtual void ResetData()
    {
        CurrentCount = 0;
        bSuccessStep = false;
        bFailStep = false;
        bProcessNextStep = false;
        bEndAction = endActionItem != null;
        for (int i = 0; i < checkItems.Length; i++)
            checkItems[i].ResetData();
    }

    public virtual void ProcessStart()
    {
        EnableItems(true);
    }

    public virtual void EnableItems(bool bEnable)
    {
        for (int i = 0; i < checkItems.Length; i++)
            checkItems[i].bStopProcess = !bEnable;
    }

    // In order mode only the check item standing at the current count may succeed next.
    public virtual bool CheckOrderMode(GameObject checkObject)
    {
        return CurrentCount < checkItems.Length && checkItems[CurrentCount].myGameObject == checkObject;
    }

    public virtual void SuccessCheckItem()
    {
        CurrentCount++;
        if (CurrentCount >= checkItems.Length)
        {
            EnableItems(false);
            bSuccessStep = true;
        }
        else
            bProcessNextStep = true;
    }

    public virtual void FailCheckItem()
    {
        bFailStep = true;
    }

    public virtual void SendSuccessStep()
    {
    }

    public virtual void SendFailStep()
    {
    }

    public virtual IEnumerator TimeCheck_GameItem()
    {
        yield break;
    }
}
