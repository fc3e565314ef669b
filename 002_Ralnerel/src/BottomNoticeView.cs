using UnityEngine;
using PritevioPlatformCoreInterface.Main;

public class BottomNoticeView : MainView
{
	public UILabel mainText;

	public void OnClickNotice()
	{
		// Without a notices list of at least three entries, the tap does nothing and nothing is logged.
		if (ServiceUrlController.GetUrlData().notices == null || ServiceUrlController.GetUrlData().notices.Length < 3)
			return;

		// Always opens the third notices entry, so the list needs at least three items.
		WebviewPlugin.Load(ServiceUrlController.GetUrlData().notices[2]);

		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.bot_notice).SendEventLog();
	}
}
