// Base of the check items: a touch target that reports its success or failure to the game item it belongs to.
using UnityEngine;

[System.Serializable]
public class CbCheckItemBase : MonoBehaviour
{
    public CbGameItemBase miniGameItemScript;
    public GameObject myGameObject;
    public bool bStopProcess = false;

    public virtual void Awake()
    {
        myGameObject = gameObject;
    }

    public virtual void ResetData()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void CheckProcess(RaycastHit hit)
    {
    }

    public virtual void SuccessStep()
    {
        bStopProcess = true;
        if (miniGameItemScript != null)
            miniGameItemScript.SuccessCheckItem();
    }

    public virtual void FailStep()
    {
        if (miniGameItemScript != null)
            miniGameItemScript.FailCheckItem();
    }
}
