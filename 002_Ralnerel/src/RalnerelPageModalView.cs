/*
 * Routes a page modal's show and close through the page modal controller, which stacks, orders and
 * animates it.
 */
using UnityEngine;

public class RalnerelPageModalView : RalnerelPopupView{
	public override void ShowView()
	{			
		PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPageModalController().Show(this);
		
		base.ShowView();
	}
	
	public override void CloseView()
	{
		// base is not called; the controller deactivates the popup when its hide animation
		// completes.
		PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPageModalController().Close(this);
	}
}
