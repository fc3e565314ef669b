public class DLAPopup
{
	// The names of the popups' prefabs under Prefabs/Popup.
	public enum PopupName
	{
		Popup_GotoPlay,
		Popup_Question,
	}
}
