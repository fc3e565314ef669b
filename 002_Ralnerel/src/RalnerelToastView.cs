/*
 * Routes toast showing and closing through the popup manager's toast controller.
 */
using UnityEngine;

public class RalnerelToastView : RalnerelPopupView 
{
	public override void ShowView()
	{
		base.ShowView();
		
		PritevioPlatform.GetRalnerelPopupManager().GetRalnerelToastController().Show(this);
	}
	
	public override void CloseView()
	{
		// Unlike ShowView, this does not call the base method and only hands the view to the
		// controller.
		PritevioPlatform.GetRalnerelPopupManager().GetRalnerelToastController().Close( this );
	}
}
