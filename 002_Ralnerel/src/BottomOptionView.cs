/*
 * Opens the option modal page from the bottom bar and logs the settings event.
 */
using UnityEngine;

public class BottomOptionView : MainView
{
	public UILabel mainText;
	
	public void OnClickOption()
	{
		PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_Option", false);
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.bot_settings).SendEventLog();
	}
}
