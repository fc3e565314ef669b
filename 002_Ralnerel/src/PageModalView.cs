/*
 * Closes through the page-modal controller so the popup leaves its stack.
 */
using UnityEngine;

public class PageModalView : PopupView
{
	public override void CloseView()
	{
		PritevioPlatform.GetPopupManager().GetPageModalController().Close(this);
	}
}
