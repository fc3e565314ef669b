/*
 * Toasts close through the toast controller's stack instead of the base view, so Close(this)
 * handles hiding and re-showing the next toast.
 */
using UnityEngine;

public class ToastView : PopupView {

	public override void CloseView()
	{
		PritevioPlatform.GetPopupManager().GetToastController().Close( this );
	}
}
