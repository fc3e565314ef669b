/*
 * Opens the FAQ address in the web view and logs the matching analytics event.
 */
using UnityEngine;

public class BottomFaqView : MainView
{
	public UILabel mainText;

	public void OnClickFAQ()
	{
		WebviewPlugin.Load(ServiceUrlController.GetUrlData().faq);
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.bot_faq).SendEventLog();
	}
}
