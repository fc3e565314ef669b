/*
 * On entering the main scene, frees unused assets and downloaded content, starts background music,
 * hides the menu object if it is shown, and hands control to the next flow step; OnDestroy clears
 * the popup manager.
 */
using UnityEngine;

public class MainSceneStarter : MonoBehaviour
{
    void Awake()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        PritevioPlatform.GetContentResourceController().ReleaseDownloadedResource();

        RALNERELSoundPlayer.StartPlayBGM();

        if (PritevioPlatform.GetContentResourceController().iMenuObj.activeInHierarchy)
        {
            PritevioPlatform.GetContentResourceController().iMenuObj.SetActive(false);
        }

        // First landing and the final fallback both go to point; actionLog_Check runs only on a
        // later landing when IsSession1Day is true.
        if (SystemGlobal.firstMainLanding)
        {
            PritevioPlatform.FlowController.NextFlow(FlowName.point);
        }
        else if (PritevioPlatform.FlowController.IsSession1Day())
        {
            PritevioPlatform.FlowController.NextFlow(FlowName.actionLog_Check);
        }
        else
        {
            PritevioPlatform.FlowController.NextFlow(FlowName.point);
        }
    }

    void OnDestroy()
    {
        PritevioPlatform.GetPopupManager().Clear();
    }
}
