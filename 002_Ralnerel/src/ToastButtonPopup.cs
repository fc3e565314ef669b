/*
 * Toast popup with a content label and up to two button labels. Each SetMessage overload blanks
 * all three labels before filling the ones it is given, so an unused button shows no leftover
 * text. OnOkButton runs the button handler and closes. ClosePopup clears the handler so it cannot
 * fire for a later message.
 */
using UnityEngine;

public class ToastButtonPopup : ToastPopupComponent
{
    public UILabel contentText;
    public UILabel leftButtonText;
    public UILabel rightButtonText;

    /// <summary>
    /// The single handler invoked by OnOkButton.
    /// </summary>
    public delegateButtonEvet OnEelegateButtonEvent;
    public delegate void delegateButtonEvet();

    public void SetMessage(string pContentStr)
    {
        contentText.text = string.Empty;
        leftButtonText.text = string.Empty;
        rightButtonText.text = string.Empty;

        contentText.text = pContentStr;
    }

    public void SetMessage(string pContentStr, string pLeftButtonStr)
    {
        contentText.text = string.Empty;
        leftButtonText.text = string.Empty;
        rightButtonText.text = string.Empty;

        contentText.text = pContentStr;
        leftButtonText.text = pLeftButtonStr;
    }

    public void SetMessage(string pContentStr, string pLeftButtonStr, string pRightButtonStr)
    {
        contentText.text = string.Empty;
        leftButtonText.text = string.Empty;
        rightButtonText.text = string.Empty;

        contentText.text = pContentStr;
        leftButtonText.text = pLeftButtonStr;
        rightButtonText.text = pRightButtonStr;
    }

    public void OnOkButton()
    {
        if (OnEelegateButtonEvent != null)
            OnEelegateButtonEvent();
        // The handler runs before closing, since closing clears it.
        ClosePopup();
    }

    public override void ShowPopup()
    {
        base.ShowPopup();
    }

    public override void ClosePopup()
    {
        // Clears the handler each time the popup closes, so it must be set again for the next
        // message.
        OnEelegateButtonEvent = null;
        base.ClosePopup();
    }

}
