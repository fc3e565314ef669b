// The mini-game manager (tagged MiniGameMgr) that its game items report their results to.
using UnityEngine;

[System.Serializable]
public class CbMiniGameMgr : MonoBehaviour
{
    public int successCount = 0;
    public int failCount = 0;

    public virtual void SuccessMiniGameItem()
    {
        successCount++;
    }

    public virtual void FailMiniGameItem()
    {
        failCount++;
    }
}
