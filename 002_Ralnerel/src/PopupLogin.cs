/*
 * Runs a login popup for email, Facebook and Google accounts. The input handlers copy typed text
 * into strEmail and strPassWord and enable or disable the login button. The social logins fill the
 * same fields from the provider result, putting the provider uid in the password field. All three
 * paths first ask the server for the email's signup_path through ApiSignUpPath, and a callback for
 * each path chooses between an alert and the real login call. LoginResultCallback ends each login:
 * it moves to the account_info flow on success and closes the popup either way.
 */
using UnityEngine;
using Facebook.MiniJSON;
using Ralnerel;
using PritevioAccount;

public class PopupLogin : PopupUIView 
{
	public UIInput inputEmail;
	public UIInput inputPassWord;
	public ButtonComponent btnLogin;
	public GameObject btnFindPwd;
	
	public float fTime = 2.0f;
	/// <summary>
	/// These hold the last values read from the inputs or from a social login result. RefreshView
	/// empties them, and CheckLoginButton and the login calls in the signup-path callbacks read
	/// them.
	/// </summary>
	private string strEmail = string.Empty;
	private string strPassWord = string.Empty;
	/// <summary>
	/// The social flows set this to "facebook" or "google" and pass it as the path to
	/// NonSlpAccountLogin. The email flow leaves it untouched.
	/// </summary>
	public string signupPath = string.Empty;
	
	private void Start()
	{
		
	}
	public override void ShowView()
	{
		base.ShowView();
		RefreshView();
	}
	public override void CloseView()
	{
		base.CloseView();
	}
	public override void RefreshView() //최신화
	{
		// The password-finding button shows only when the app manager reports the platform scene.
		if( PritevioPlatform.GetAppManager().IsPlatformScene() )
			btnFindPwd.SetActive(true);
		else
			btnFindPwd.SetActive(false);
		
		// Both the stored strings and the input fields are cleared, so they stay in step and the
		// button stays disabled until new text comes in through GetEmailText or GetPassWordText.
		strEmail = string.Empty;
		strPassWord = string.Empty;
		//form input box
		inputEmail.value = string.Empty;
		inputPassWord.value = string.Empty;
		btnLogin.ButtonDisable();
	}
	public override void ResetView() //리셋
	{
		RefreshView();
	}
	/// <summary>
	/// These are the input change handlers. Each one copies one field and re-checks the button, so
	/// the button reflects both fields after either one changes.
	/// </summary>
	public void GetEmailText()
	{
		strEmail = inputEmail.value;
		CheckLoginButton();
	}
	public void GetPassWordText()
	{
		strPassWord = inputPassWord.value;
		CheckLoginButton();
	}
	/// <summary>
	/// Formats are checked only here, not in CheckLoginButton. The email is checked first, so when
	/// both are invalid only the email alert shows and no request is sent.
	/// </summary>
	public void OnClickEmailLogin()
	{
		//로그인 조건 : 이메일 포멧 통과 + 비밀번호 포멧 통과
		bool beIsEmail = CheckAccountParameterForm.IsCheckEmail(strEmail);
		bool beIsPassword = CheckAccountParameterForm.IsCheckPassword(strPassWord);
		
		if(beIsEmail == false)
		{
			PritevioPlatform.GetPopupManager().GetAlertController().EmailFormErrorAlertPopup();
			return;
		}
		if(beIsPassword == false)
		{
			PritevioPlatform.GetPopupManager().GetAlertController().PasswordFormErrorAlertPopup();
			return;
		}
		// Both formats passed. The server's signup_path for this email now decides, in
		// CallBackSignupPathCheck, whether the login goes ahead.
		ApiSignUpPath(strEmail, CallBackSignupPathCheck);
	}
	
	public void OnClickPasswordReissue()
	{
		PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_ReissuePassword", false);
		this.CloseView();
	}
	
	public void OnClickFacebookLogin()
	{
		// Resetting first drops any typed email and password before the provider result overwrites
		// the fields.
		ResetView();
		ProgressIndicatorController.Instance.ShowProgressIndicator();
		FacebookLoginHelper.Login((FBLoginResult res)=>{
			ProgressIndicatorController.Instance.DestroyImmediateProgressIndicator();
			if( res.success ) {
				this.strEmail = res.email;
				// The provider uid goes into the password field and later reaches
				// NonSlpAccountLogin as the credential.
				this.strPassWord = res.uid;
				this.signupPath = "facebook";
				// FacebookAccountSignupCheckResult judges the result and accepts only a facebook
				// signup_path.
				this.ApiSignUpPath(strEmail, FacebookAccountSignupCheckResult );
			} else {
					PritevioPlatform.GetPopupManager().AlertController.LoginFailAlertPopup();
			}
			ProgressIndicatorController.Instance.DestroyImmediateProgressIndicator();
			DisableSoftKey.DisableNavUI();
		});
	}
	public void OnClickGoogleLogin()
	{
		ResetView();
		ProgressIndicatorController.Instance.ShowProgressIndicator();
		// The flow matches the Facebook one, with GoogleAccountSignupCheckResult as the judge. The
		// progress indicator is removed after the branch, whichever way it went.
		GoogleLoginHelper.Login((GPLoginResult res)=>{
			DisableSoftKey.DisableNavUI();
			if( res.success ) {
				this.strEmail = res.email;
				this.strPassWord = res.uid;
				this.signupPath = "google";
				this.ApiSignUpPath(strEmail, GoogleAccountSignupCheckResult );	
			} else {
				PritevioPlatform.GetPopupManager().GetAlertController().LoginFailAlertPopup();
			}
			ProgressIndicatorController.Instance.DestroyImmediateProgressIndicator();
		});
	}
	
	private void ShowAnimation()
	{
		// This places the popup at its parent's origin. The page animation runs only in the
		// platform scene.
		transform.localPosition = Vector3.zero;
		if( PritevioPlatform.GetAppManager().IsPlatformScene() )
			PopupAnimationController.PageAnimation(this.gameObject, 0f);
	}
	
	//로그인 버튼 활성화 / 비활성화
	private void CheckLoginButton()
	{
		// Only emptiness is tested here. For example, "a" and "b" enable the button, and
		// OnClickEmailLogin then rejects them by format.
		if(strEmail.Length > 0 && strPassWord.Length > 0)
		{
			btnLogin.ButtonEnable();
		}
		else
		{
			btnLogin.ButtonDisable();
		}
	}
	
	//login 풀 / facebook / google :: email, signup_path 확인
	private void ApiSignUpPath(string email, BaseApiRequest.delegateCallBackEvent callback)
	{
		// This builds the signup-path request for the email and posts it. The chosen callback gets
		// the answer as ApiResultData.
		ApiRequestSignupPathCheck apiPath = new ApiRequestSignupPathCheck(email, callback);
		PritevioPlatform.ApiRequestController.PostRequest(apiPath);
	}
	
	
	/// <summary>
	/// This is a no-op handed to alerts as their confirm action, so dismissing an alert does
	/// nothing more.
	/// </summary>
	private void FuncCallbackdummy()
	{}
	
	private void CallBackSignupPathCheck(ApiResultData aRd)
	{
		// The result is cast so secession and signup_path can be read. When Success() is false no
		// branch runs and no alert shows.
		SignupPathCheckResultData checkDate = aRd as SignupPathCheckResultData;
		// signup_path :: slp , google , facebook
		// secession 'Y'혹은 'N'
		
		if( checkDate.Success() )
		{
			// Secession "Y" is checked before signup_path, so a withdrawn account gets the
			// withdrawal alert whatever its path.
			if(checkDate.secession == "Y")
			{
				string stringMsg = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_breakacount");
				string stringTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(stringMsg, stringTitle, FuncCallbackdummy);
				return;
			}
			//1 . 회원가입 되어있지않음
			if(checkDate.signup_path == string.Empty)
			{
				string stringMsg = PritevioPlatform.GetLocalizeManager().ReturnId("alert_id_noexist");
				string stringTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(stringMsg, stringTitle, FuncCallbackdummy);
			}
			//2 . 이메일가입한 유저
			else if(checkDate.signup_path == "slp")
			{	
				// Only an slp path leads to an email and password login. A facebook or google path
				// gets an alert naming that provider, and any other value gets the generic
				// login-fail alert.
				PritevioPlatform.AccountManager.AccountController.AccountLogin(strEmail, strPassWord, "slp" ,LoginResultCallback);
			}
			//3 . 페이스북가입한 유저 
			else if(checkDate.signup_path == "facebook")
			{
				string stringMsg = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_already_fb");
				string stringTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(stringMsg, stringTitle, FuncCallbackdummy);
			}
			//4 . 구글가입한 유저
			else if(checkDate.signup_path == "google")
			{
				string stringMsg = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_already_google");
				string stringTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(stringMsg, stringTitle, FuncCallbackdummy);
			}
			else{
				PritevioPlatform.GetPopupManager().GetAlertController().LoginFailAlertPopup();
			}
		}
	}
	/// <summary>
	/// All three login paths share this callback. The popup closes whether or not the login
	/// succeeded, and only success moves on to the account_info flow.
	/// </summary>
	private void LoginResultCallback(ApiResultData aRd)
	{
		if(aRd.Success())
		{
			// 로그인/가입성공
			PritevioPlatform.FlowController.NextFlow(FlowName.account_info);
		}
		this.CloseView();
	}
	
	private void GoogleAccountSignupCheckResult(ApiResultData aRd)
	{
		// The Google login is accepted only when the server's signup_path is google. Any other
		// path, an empty one included, shows the gmail-wrong alert instead.
		SignupPathCheckResultData checkDate = aRd as SignupPathCheckResultData;
		if( checkDate.Success() )
		{
			if(checkDate.secession == "Y")
			{
				string stringMsg = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_breakacount");
				string stringTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(stringMsg, stringTitle, FuncCallbackdummy);
				return;
			}
			else if(checkDate.signup_path == "google")
			{
				signupPath = "google";
				PritevioPlatform.GetAccountManager().GetAccountController().NonSlpAccountLogin(strEmail, strPassWord, signupPath ,LoginResultCallback);
			}
			else
			{	
				string stringMsg = PritevioPlatform.GetLocalizeManager().ReturnId("Alert_login_gmailwrong");
				string stringTitle = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(stringMsg, stringTitle, FuncCallbackdummy);
			}
		}
	}
	
	private void FacebookAccountSignupCheckResult(ApiResultData aRd)
	{
		// This mirrors the Google check for facebook: the withdrawal alert comes first, login
		// happens only for a facebook path, and otherwise the facebook-wrong alert shows.
		SignupPathCheckResultData checkDate = aRd as SignupPathCheckResultData;
		if( checkDate.Success() )
		{
			if(checkDate.secession == "Y")
			{
				string stringMsg = PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_breakacount");
				string stringTitle = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(stringMsg, stringTitle, FuncCallbackdummy);
				return;
			}
			else if(checkDate.signup_path == "facebook")
			{
				signupPath = "facebook";
				PritevioPlatform.GetAccountManager().GetAccountController().NonSlpAccountLogin(strEmail, strPassWord, signupPath ,LoginResultCallback);
			}
			else
			{	
				string stringMsg = PritevioPlatform.GetLocalizeManager().ReturnId("Alert_login_facebookwrong");
				string stringTitle = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(stringMsg, stringTitle, FuncCallbackdummy);
			}
		}
	}
}
