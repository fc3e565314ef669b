using UnityEngine;

/// <summary>
/// Push-notification consent popup for a more-apps entry. Setup must supply the MoreAppsData before
/// ShowView, because ShowView resets the view and RefreshView reads its title and id. Yes or No
/// stores the choice on the platform's app push controller and closes the popup. Closing shows a
/// toast whose text depends on the choice, and the toast's end callback advances the flow to
/// attendance.
/// </summary>
public class PopupAppPushAgree : PageModalView {
    private MoreAppsData moreAppData;

    public UISprite appIcon;
    public UILabel appName;
    

    private bool appPushAgree;

    public override void SendPopupLog() {
        base.SendPopupLog();
        GASendLog.CreateBuilder().SetScreenName("splash_terms").SendScreenLog();
    }

    public override void ShowView() {
        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_POPUP);

        base.ShowView();
		PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);
		SendPopupLog();
        ResetView();
    }

    public override void CloseView() {
        base.CloseView();
        OpenToastPopup();
    }

    public override void RefreshView() {
        // moreapps_linebreak fills the name label, and the id then picks the icon sprite.
        appName.text = moreAppData.moreapps_linebreak;

        if (moreAppData.moreapps_id == "1000000001") {
            appIcon.spriteName = "icon_heart_20";
        }
        else if (moreAppData.moreapps_id == "1000000003") {
            appIcon.spriteName = "icon_heart_17";
        }
        else if (moreAppData.moreapps_id == "1000000004") {
            appIcon.spriteName = "icon_heart_18";
        }
        else if (moreAppData.moreapps_id == "1000000005") {
            appIcon.spriteName = "icon_heart_19";
        }
        else {
            // Any id not matched above falls back to the same sprite as 1000000003.
            appIcon.spriteName = "icon_heart_17";
        }
    }

    public void Setup(MoreAppsData moreAppData) {
        this.moreAppData = moreAppData;
    }

    public override void ResetView() {
        RefreshView();
    }

    public void OnClickYes() {
        // The choice is kept in a field because CloseView, through OpenToastPopup, reads it after
        // the click to pick the toast message.
        appPushAgree = true;
        SetRecordUserSelect(appPushAgree);
        CloseView();
    }

    public void OnClickNo() {
        appPushAgree = false;
        SetRecordUserSelect(appPushAgree);
        CloseView();
    }

    /// <summary>
    /// PUSH 사용가부 체크
    /// </summary>
    /// <param name="agree">"예"이면 true, 아니면 false</param>
    private void SetRecordUserSelect(bool agree) {
        // The offline-mode allow state is saved first, then the native agreement is set to the
        // chosen value.
        PritevioPlatform.GetAppManager().GetAppPushController().SaveOffLineModePushAllow();
        PritevioPlatform.GetAppManager().GetAppPushController().SetNativeAppPushAgree(agree);
    }

    private void OpenToastPopup() {
        // Both branches build the same toast with the same end callback; only the message key
        // differs.
        if (appPushAgree) {
            ToastMessage popup = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message");
            RalnerelCallbackAdapter callback = new RalnerelCallbackAdapter(CallBackToastPopupEnd);
            popup.Setup(callback);
            popup.PushToastMessage("Toast_push_yes");
        }
        else {
            ToastMessage popup = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message");
            RalnerelCallbackAdapter callback = new RalnerelCallbackAdapter(CallBackToastPopupEnd);
            popup.Setup(callback);
            popup.PushToastMessage("Toast_push_no");
        }
    }

    private void CallBackToastPopupEnd() {
        PDebug.Log("CallBackToastPopupEnd");

        // Moving to the attendance flow waits until the toast reports that it has ended, so the
        // choice message is seen first.
        PritevioPlatform.FlowController.NextFlow(FlowName.attendance);
    }
}
