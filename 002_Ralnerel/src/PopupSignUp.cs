/*
 * Runs account sign-up by email form, Facebook or Google. Each route stores an email, a password
 * or provider uid, and signupPath, then asks the server how that email is registered. An
 * unregistered email leads to a join request, then an immediate login with the same credentials,
 * after which the flow moves on to account info. A registered email shows an alert offering to go
 * to the login popup. The start button is enabled only when both agreements are checked and both
 * fields are filled.
 */
using System;
using UnityEngine;

public class PopupSignUp : PopupUIView {

    public UIInput inputEmail;
    public UIInput inputPassWord;

    public CheckBoxComponent cbTermsAgreeObj;
    public CheckBoxComponent cbPersonalAgreeObj;

    public ButtonComponent btnStart;

    /// <summary>
    /// The method that started the current attempt ("slp", "facebook" or "google"). It is set
    /// before the path check and read by the callbacks to pick the join and login requests.
    /// </summary>
    public string signupPath;

    public float fTime = 2.0f;
    public string strEmail = string.Empty;
	/// <summary>
	/// For social sign-up this holds the provider uid, not a typed password.
	/// </summary>
	public string strPassWord = string.Empty;

    public override void SendPopupLog()
    {
        base.SendPopupLog();

        var builder = GASendLog.CreateBuilder();
        builder.SetScreenName("signup_form").SendScreenLog();
    }

    public override void ShowView()
    {
        base.ShowView();
        SendPopupLog();
        // Refreshing after show makes the reused view open with empty fields, unchecked boxes and
        // a disabled button.
        RefreshView();
    }

    public override void CloseView()
    {
        base.CloseView();
    }
    
    public override void RefreshView()
    {
        strEmail = string.Empty;
		strPassWord = string.Empty;
        
    	cbTermsAgreeObj.DeselectCheck();
    	cbPersonalAgreeObj.DeselectCheck();
        
        inputEmail.value = string.Empty;
        inputPassWord.value = string.Empty;
        
        btnStart.ButtonDisable();
    }

    public override void ResetView()
    {
        RefreshView();
    }

	public void OnClickEmailText()
    {
        strEmail = inputEmail.value;
        CheckStartButton();
    }

	public void OnClickPassWordText()
    {
        strPassWord = inputPassWord.value;
        CheckStartButton();
    }

	public void OnClickCheckBox(GameObject checkObj)
    {
    	// The object passed in is compared with the checkbox fields' objects. Anything else only
    	// re-evaluates the start button.
    	if (checkObj.Equals (cbTermsAgreeObj.gameObject))
        {
            cbTermsAgreeObj.ChangeCheckBox();
        }
        else if (checkObj.Equals (cbPersonalAgreeObj.gameObject))
        {
            cbPersonalAgreeObj.ChangeCheckBox();
        }
        
        CheckStartButton();
    }

    public void OnClickUserAgreement()
    {
        WebviewPlugin.Load(ServiceUrlController.GetUrlData().term);
    }

    public void OnClickProtectivePolicy()
    {
        WebviewPlugin.Load(ServiceUrlController.GetUrlData().privacy);
    }
    
    public void OnClickSignUpButton()
    {
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.signup_slp).SendEventLog();

        bool email = CheckAccountParameterForm.IsCheckEmail(strEmail);
        // The email check comes first, so when both values are invalid only the email alert
        // appears.
        bool password = CheckAccountParameterForm.IsCheckPassword(strPassWord);

        if(email == false)
        {
            PritevioPlatform.GetPopupManager().GetAlertController().EmailFormErrorAlertPopup();
            return;
        }

        if(password == false)
        {
            PritevioPlatform.GetPopupManager().GetAlertController().PasswordFormErrorAlertPopup();
            return;
        }

        // Both checks have passed when this line is reached, because each failure returned above.
        if (email == true && password == true)
        {
            GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.signup_slp_complete).SendEventLog();
            signupPath = "slp";
            ApiSignUpPath(strEmail);
        }
        else
        {
            return;
        }
    }

    public void OnClickFacebookButton()
    {
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.signup_fb).SendEventLog();
        // The form is cleared before the provider login, so typed values do not mix with provider
        // data.
        ResetView();
        ProgressIndicatorController.Instance.ShowProgressIndicator();

        // The callback removes the progress indicator whatever the result. On success the
        // account's email and uid replace the form values and go through the same path check.
        FacebookLoginHelper.Login(res => {
            ProgressIndicatorController.Instance.DestroyProgressIndicator();
            if (res.success)
            {
                strEmail = res.email;
                strPassWord = res.uid;
                signupPath = "facebook";
                ApiSignUpPath(strEmail);
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.signup_fb_complete).SendEventLog();
            }
            else
            {
                PritevioPlatform.GetPopupManager().AlertController.LoginFailAlertPopup();
            }
            DisableSoftKey.DisableNavUI();
        });
    }

    public void OnClickGoogleButton()
    {
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.signup_google).SendEventLog();
        ResetView();
        ProgressIndicatorController.Instance.ShowProgressIndicator();

        GoogleLoginHelper.Login(res => {
            ProgressIndicatorController.Instance.DestroyProgressIndicator();
            // Unlike the Facebook branch, this one disables the navigation UI before it handles
            // the result.
            DisableSoftKey.DisableNavUI();
            if (res.success)
            {
                strEmail = res.email;
                strPassWord = res.uid;
                signupPath = "google";
                ApiSignUpPath(strEmail);
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.signup_google_complete).SendEventLog();
            }
            else
            {
                PritevioPlatform.GetPopupManager().AlertController.LoginFailAlertPopup();
            }
        });
    }

    public void OnClickLoginButton()
    {
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.signup_login).SendEventLog();
        // Show in the default non-overlap mode pops this popup when it is on top and hides it. The
        // CloseView that follows then finds it no longer on top and does nothing.
        PritevioPlatform.PopupManager.PopupController.Show("Popup_Login");

        CloseView();
    }

    private void CheckStartButton()
    {
        // Example: with both boxes checked, email "a" and an empty password, the button stays
        // disabled. It is enabled only when all four conditions hold.
        if(cbTermsAgreeObj.GetIsChecked() == true && cbPersonalAgreeObj.GetIsChecked() == true)
        {
            if (strEmail.Length > 0 && strPassWord.Length > 0)
            {
                btnStart.ButtonEnable();
            }
            else
            {
                btnStart.ButtonDisable();
            }
        }
        else
        {
            btnStart.ButtonDisable();
        }
    }

    //!@ SignUp Success Event
    void SignUpSuccess()
    {
        CloseView();
        Debug.Log("SignUp Success");
    }
    
    //!@ SignUp Fail Event
    void SignUpFail()
    {
        Debug.Log("SignUp Fail");
    }

    void FuncCallbackdummy()
    {

    }


    //!@ 계정 연동 로그인 유도
    void LinkUser()
    {
        // Login button handler of the already-registered alerts.
        OnClickLoginButton();
    }


	void ApiSignUpPath(string email)
	{
		// The server reports how the email is registered, if at all; CallBackSignupPathCheck
		// decides what happens next.
		ApiRequestSignupPathCheck api = new ApiRequestSignupPathCheck(email, new BaseApiRequest.delegateCallBackEvent(CallBackSignupPathCheck));
		PritevioPlatform.ApiRequestController.PostRequest (api);
	}

	void CallBackSignupPathCheck(ApiResultData aRd)
	{
		SignupPathCheckResultData data = aRd as SignupPathCheckResultData;
		if (data.Success ())
		{
            if (data.secession == "Y")
            {
                string strAlert = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_breakacount");
                string strBtnConfirm = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
                PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(strAlert, strBtnConfirm, new AlertPopup.OnSubmitCallback(FuncCallbackdummy));
                return;
            }
            
            // An empty path means the email is free, so the join request follows signupPath. Email
            // sign-up uses the guest join and both social methods use the account create request;
            // any other signupPath value does nothing.
            if(data.signup_path == string.Empty)
            {
                if (signupPath == "slp")
                {
                    SlpAccountJoin();
                }
                else if(signupPath == "google")
                {
                    NonSlpAccountJoin();
                }
                else if (signupPath == "facebook")
                {   
                    NonSlpAccountJoin();
                }
                return;
            }
            
            
            
            // Already registered: each known path gets its own message with cancel and go-to-login
            // buttons.
            if (data.signup_path == "slp")
			{
                string strAlert = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_already_email");
                string strBtnCancel = PritevioPlatform.GetLocalizeManager().ReturnId("btn_cancel");
                string strBtnLogin = PritevioPlatform.GetLocalizeManager().ReturnId("btn_gotologin");
                PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(strAlert, strBtnCancel, strBtnLogin, new AlertPopup.OnSubmitCallback(FuncCallbackdummy), new AlertPopup.OnSubmitCallback(LinkUser));
            }
			else if(data.signup_path == "facebook")
			{
				string strAlert = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_already_fb");
                string strBtnCancel = PritevioPlatform.GetLocalizeManager().ReturnId("btn_cancel");
                string strBtnLogin = PritevioPlatform.GetLocalizeManager().ReturnId("btn_gotologin");
                PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(strAlert, strBtnCancel, strBtnLogin, new AlertPopup.OnSubmitCallback(FuncCallbackdummy), new AlertPopup.OnSubmitCallback(LinkUser));
			}
            else if(data.signup_path == "google")
            {
				string strAlert = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_already_google");
                string strBtnCancel = PritevioPlatform.GetLocalizeManager().ReturnId("btn_cancel");
                string strBtnLogin = PritevioPlatform.GetLocalizeManager().ReturnId("btn_gotologin");
                PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(strAlert, strBtnCancel, strBtnLogin, new AlertPopup.OnSubmitCallback(FuncCallbackdummy), new AlertPopup.OnSubmitCallback(LinkUser));
            }
            else
            {
                // A registered path that is not recognized shows the login failure alert.
                PritevioPlatform.GetPopupManager().GetAlertController().LoginFailAlertPopup();
            }
		}
		else
		{
			
		}
	}




	void SlpAccountJoin()
	{
		// Both values are checked again before the request; invalid input sends nothing.
		bool email = CheckAccountParameterForm.IsCheckEmail (strEmail);
		bool password = CheckAccountParameterForm.IsCheckPassword (strPassWord);

		if (email == true && password == true) 
		{
			ApiRequestGuestJoin api = new ApiRequestGuestJoin (strEmail, strPassWord, signupPath, new BaseApiRequest.delegateCallBackEvent(CallBackAccountJoin));
			PritevioPlatform.ApiRequestController.PostRequest (api);
			// Account creation is logged when the request is sent, not when it succeeds.
			TapjoyLog.AccountCreate(signupPath);
		}
		else 
		{
			return;
		}
	}
	


	void NonSlpAccountJoin()
	{
		ApiRequestAccountCreate api = new ApiRequestAccountCreate (strEmail, strPassWord, signupPath, new BaseApiRequest.delegateCallBackEvent (CallBackAccountJoin));
		PritevioPlatform.ApiRequestController.PostRequest (api);
		TapjoyLog.AccountCreate(signupPath);
    }
	
	
	
	
	
	
	public void CallBackAccountJoin(ApiResultData aRd)
	{
		// After a successful join, the same credentials log in at once: email accounts use
		// AccountLogin and social ones use NonSlpAccountLogin. A failed join does nothing further.
		if (aRd.Success ())
		{
			if (signupPath == "slp") 
			{
			    print ("strEmail : " + strEmail);
                print ("signupPath : " + signupPath);
				PritevioPlatform.AccountManager.AccountController.AccountLogin (strEmail, strPassWord, signupPath, new BaseApiRequest.delegateCallBackEvent( (ApiResultData arc) => {
					CallBackAccountLogin(arc);
				}));
			} 
			else 
			{
				PritevioPlatform.AccountManager.AccountController.NonSlpAccountLogin (strEmail, strPassWord, signupPath, new BaseApiRequest.delegateCallBackEvent( (ApiResultData arc) => {
					CallBackAccountLogin(arc);
				}));
			}		
		}
		else
		{
			
		}
	}  
    
    

    public void CallBackAccountLogin(ApiResultData aRd)
    {
        // Only a successful login moves the flow to account info; the popup closes either way.
        if (aRd.Success ())
		{
			print ("로그인 성공 : " + signupPath);
			PritevioPlatform.FlowController.NextFlow (FlowName.account_info);
		}
        CloseView();
    }  
}
