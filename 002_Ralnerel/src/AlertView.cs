/*
 * Closing any alert view goes through the alert controller's stack.
 */
using UnityEngine;

public class AlertView : PopupView
{
	public override void CloseView()
	{
		PritevioPlatform.GetPopupManager().GetAlertController().Close(this);	
	}
	
}
