/// <summary>
/// Popup view that sends its own show and close through the shared RalnerelPopupController: showing
/// pushes it onto the controller's stack before the base show runs, and closing asks the controller
/// to remove it.
/// </summary>
public class RalnerelPopupUIView : RalnerelPopupView
{
	public override void ShowView()
	{
		PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPopupController().Show(this);
		base.ShowView();
	}

	public override void CloseView()
	{
		PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPopupController().Close(this);
	}
}
