/*
 * Base view whose overridable CheckGoogleLog sends the popup-close analytics log.
 */
using UnityEngine;

public class ViewController : MonoBehaviour { 

    public virtual void CheckGoogleLog() {
        GASendLog.PopupCloseCallBackLog();
    }

}
