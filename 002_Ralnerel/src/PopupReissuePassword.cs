/*
 * Password reissue form: any non-empty typed email enables the button. A click checks the email's
 * format, then asks the server how that email signed up. Only email-registered accounts get a
 * password email request; withdrawn, unregistered and social-login accounts get an alert instead.
 * A successful send shows an alert whose confirm closes this popup.
 */
using UnityEngine;

public class PopupReissuePassword : PopupUIView {

    public UIInput inputEmail;
    public ButtonComponent btnLogin;

	/// <summary>
	/// Only GetEmailText updates this, so the input's change handler must call it for the button
	/// and the request to see the typed value.
	/// </summary>
	private string strEmail = string.Empty;
	
	void Start () {
	}

    public override void ShowView()
    {
        base.ShowView();

        // Refreshing on every show clears input left over from an earlier use of the reused view.
        RefreshView();
    }

    public override void CloseView()
    {
        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_BACK);
        base.CloseView();
    }

    public override void RefreshView()
    {
        strEmail = string.Empty;
        inputEmail.value = string.Empty;
        
        btnLogin.ButtonDisable();
    }

    public override void ResetView()
    {
        RefreshView();
    }

	public void OnClickPasswordReissue()
    {
    	print(strEmail);
		// The format is checked here because the button only requires a non-empty value.
		bool email = CheckAccountParameterForm.IsCheckEmail (strEmail);

		if (email == false) {
			PritevioPlatform.GetPopupManager().GetAlertController().EmailFormErrorAlertPopup();
			return;
		}

		RALNERELSoundPlayer.PlaySoundEff (RALNERELSoundPlayer.SoundName.ON_SOUND_CLICK);

        ApiRequestSignupPathCheck api = new ApiRequestSignupPathCheck(strEmail, new BaseApiRequest.delegateCallBackEvent(CallBackSignupPathCheck));
        PritevioPlatform.ApiRequestController.PostRequest(api);
    }

    public void GetEmailText()
    {
        strEmail = inputEmail.value;
        CheckReissueButton();
    }

	public void CheckReissueButton()
    {
        if (strEmail.Length > 0)
        {
            btnLogin.ButtonEnable();
        }
        else
        {
            btnLogin.ButtonDisable();
        }
    }

    /// <summary>
    /// No-op submit callback for alerts that only need dismissing.
    /// </summary>
    void FuncCallbackdummy()
    {

    }




	/// <summary>
	/// Confirm handler of the password-sent alert; closes this popup.
	/// </summary>
	void FuncCallbackSuccess()
    {
    	CloseView();

    }




	void SendEmailResultCallback(ApiResultData aRd)
	{
		ForgotPasswordResultData data = aRd as ForgotPasswordResultData;
		// Any failure to send shows the generic network error alert.
		if (data.Success ())
        {
			string strAlert = PritevioPlatform.GetLocalizeManager().ReturnId("Alert_pw_newpwsent");
            string strBtnConfirm = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
            
            PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(strAlert, strBtnConfirm, new AlertPopup.OnSubmitCallback(FuncCallbackSuccess));
        }
		else
		{
			PritevioPlatform.PopupManager.AlertController.NetworkErrorAlertPopup();
		}
    }
	


	void CallBackSignupPathCheck(ApiResultData aRd)
	{
		SignupPathCheckResultData data = aRd as SignupPathCheckResultData;
		if (data.Success ())
		{
            // An account marked as withdrawn ("Y") stops the flow with an alert.
            if (data.secession == "Y")
            {
                string strAlert = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_breakacount");
                string strBtnConfirm = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
                PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(strAlert, strBtnConfirm, new AlertPopup.OnSubmitCallback(FuncCallbackdummy));
                return;
            }
            
            // An empty signup path means the email is not registered.
            if(data.signup_path == string.Empty)
			{
                string strAlert = PritevioPlatform.GetLocalizeManager().ReturnId("error-200017");
                string strBtnConfirm = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
                PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(strAlert, strBtnConfirm, new AlertPopup.OnSubmitCallback(FuncCallbackdummy));
                return;
            }



			// SLP 계정인 경우
            if(data.signup_path == "slp")
            {
				// Email-registered accounts get a password email request. The later path checks
				// compare other strings, so none of them also runs. Signup paths other than the
				// listed ones get no response.
				ApiRequestEmailForgotPassword api = new ApiRequestEmailForgotPassword(strEmail, new BaseApiRequest.delegateCallBackEvent(SendEmailResultCallback));

				PritevioPlatform.PostRequest(api);
            }




            // Facebook 연동 계정인 경우
            if(data.signup_path == "facebook")
            {
                // Facebook and Google accounts get the same informational alert and no request.
                string strAlert = PritevioPlatform.GetLocalizeManager().ReturnId("Renew_info");
                string strBtnConfirm = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
                PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(strAlert, strBtnConfirm, new AlertPopup.OnSubmitCallback(FuncCallbackdummy));
                return;
            }



            // Google 연동 계정인 경우
            if(data.signup_path == "google")
            {
                string strAlert = PritevioPlatform.GetLocalizeManager().ReturnId("Renew_info");
                string strBtnConfirm = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
                PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(strAlert, strBtnConfirm, new AlertPopup.OnSubmitCallback(FuncCallbackdummy));
                return;
            }
		}
		else
		{
			// Failure code -200017 shows the same message as an empty signup path; other failures
			// show the network error alert.
			if(data.res == "-200017")
			{
				
				string strAlert = PritevioPlatform.GetLocalizeManager().ReturnId("error-200017");
                string strBtnConfirm = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
                PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(strAlert, strBtnConfirm, new AlertPopup.OnSubmitCallback(FuncCallbackdummy));
			}
			else
			{
				PritevioPlatform.PopupManager.AlertController.NetworkErrorAlertPopup();
			}
		}
	}
}
