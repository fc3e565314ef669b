using UnityEngine;

public class RalnerelToastView : RalnerelPopupView 
{
	public override void ShowView()
	{
		// Registers with the controller before the base show, so stacking and depth are set first.
		PritevioPlatform.GetRalnerelPopupManager().GetRalnerelToastController().Show(this);
		
		base.ShowView();
	}
	
	public override void CloseView()
	{
		// Does not call base. The controller hides the view through HideView.
		PritevioPlatform.GetRalnerelPopupManager().GetRalnerelToastController().Close( this );
	}
}
