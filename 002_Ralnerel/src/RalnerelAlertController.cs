/*
 * Convenience entry points that open the shared pooled alert through AlertController.Show and fill
 * it with the ResetView overload that matches the arguments. Every overload defaults bOverLap to
 * true, so the popup already showing is hidden but kept on the stack, and it returns when the new
 * alert closes.
 */
using UnityEngine;



public class RalnerelAlertController : ViewController 
{
	public AlertPopup Show (string bodyText, string leftButtonTitle, string rightButtonTitle
	                            , AlertPopup.OnSubmitCallback onLeftButtonSubmit, AlertPopup.OnSubmitCallback onRightButtonSubmit, bool bOverLap = true)
	{
		// All of these overloads use the same pooled instance. Calling any of them while that
		// instance is on top refills it in place rather than stacking a second alert.
		return PritevioPlatform.GetPopupManager().GetAlertController().Show(bOverLap).ResetView (bodyText, leftButtonTitle, rightButtonTitle
		                                                                           , onLeftButtonSubmit, onRightButtonSubmit);
	}

	public AlertPopup Show ( string bodyText, bool bOverLap = true )
	{
		// The body-only form keeps the popup's existing callbacks and shows a localized confirm
		// button.
		return PritevioPlatform.GetPopupManager().GetAlertController().Show( bOverLap ).ResetView( bodyText );
	}

	public AlertPopup Show ( string bodyText, string centerButtonTitle, AlertPopup.OnSubmitCallback onButtonSubmit, bool bOverLap = true )
	{
		return PritevioPlatform.GetPopupManager().GetAlertController().Show(bOverLap).ResetView (bodyText, centerButtonTitle, onButtonSubmit);
	}

	public AlertPopup Show ( string titleText, string bodyText, string centerButtonTitle, AlertPopup.OnSubmitCallback onButtonSubmit, bool bOverLap = true )
	{
		return PritevioPlatform.GetPopupManager().GetAlertController().Show(bOverLap).ResetView (titleText, bodyText, centerButtonTitle, onButtonSubmit);
	}

	public AlertPopup Show (string titleText, string bodyText, string leftButtonTitle, string rightButtonTitle
	                            , AlertPopup.OnSubmitCallback onLeftButtonSubmit, AlertPopup.OnSubmitCallback onRightButtonSubmit, bool bOverLap = true )
	{
		return PritevioPlatform.GetPopupManager().GetAlertController().Show(bOverLap).ResetView (titleText, bodyText, leftButtonTitle, rightButtonTitle
		                                                                                                          , onLeftButtonSubmit, onRightButtonSubmit);
	}
}
