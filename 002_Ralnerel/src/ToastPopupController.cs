/// <summary>
/// Looks up a named toast popup through the platform popup manager and shows its
/// ToastPopupComponent. Overloads can also set a message from an xml id and a display time. The
/// message and time are set before ShowPopup runs.
/// </summary>
public static class ToastPopupController {
    public static ToastPopupComponent Show(string pToastPopupName) {
        ToastPopupComponent toastPopup = PritevioPlatform.GetPopupManager().GetToastByName(pToastPopupName).GetComponent<ToastPopupComponent> ();

        // Only an exact 0 counts as unset, so any other stored fTime is kept.
        if (toastPopup.fTime == 0.0f) {
            //기본 1초 적용
            toastPopup.fTime = 1.0f;
        }
		
        toastPopup.ShowPopup ();
		
		return toastPopup;
    }
	
	public static void Show(string pToastPopupName, string xmlId) {
		ToastPopupComponent toastPopup = PritevioPlatform.GetPopupManager().GetToastByName(pToastPopupName).GetComponent<ToastPopupComponent> ();
		toastPopup.SetMessage (xmlId);

        if (toastPopup.fTime == 0.0f) {
            //기본 1초 적용
            toastPopup.fTime = 1.0f;
        }

        toastPopup.ShowPopup ();
    }
	public static void Show(string pToastPopupName, string xmlId, float sustainmentTime) {
		ToastPopupComponent toastPopup = PritevioPlatform.GetPopupManager().GetToastByName(pToastPopupName).GetComponent<ToastPopupComponent> ();
		toastPopup.SetMessage (xmlId);
        // No zero check here, so a sustainmentTime of 0 is applied as given.
        toastPopup.fTime = sustainmentTime;
		toastPopup.ShowPopup ();
    }

    public static ToastPopupComponent Show(string pToastPopupName, bool gateType)
    {
        ToastPopupComponent toastPopup = PritevioPlatform.GetPopupManager().GetToastByName(pToastPopupName).GetComponent<ToastPopupComponent>();
        // fTime is neither checked nor set, so whatever the component already holds is used.
        toastPopup.ShowPopup(gateType);
        return toastPopup;
    }
}
