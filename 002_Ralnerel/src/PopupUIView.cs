/*
 * Closing goes through the popup controller, which removes only the topmost popup.
 */
using UnityEngine;

public class PopupUIView : PopupView {

    public override void CloseView()
    {
        PritevioPlatform.GetPopupManager().GetPopupController().Close(this);
    }
}
