/*
 * Sends an email login and parses the account id, token, is_allow_app, email and signup path into
 * AccountLoginResultData. AccountController.CallBackAccountLogin is registered as the first
 * callback, so it handles the result before the caller's callback, which is attached as the
 * second.
 */
using SmartLocalization;
using UnityEngine;
public class ApiRequestAccountLogin : BaseApiRequest {

	private string email;
	private string password;
	private string signupPath;

	public ApiRequestAccountLogin (string email, string password, string signupPath, delegateCallBackEvent callBack)
	{
		SetUrl("https://api.learnapp.example/slp.user.account.login");
		this.email = email;
		this.password = password;
		this.signupPath = signupPath;
		OnCallBackEvent += PritevioPlatform.AccountManager.AccountController.CallBackAccountLogin;
		OnCallBackEvent2 += callBack;
		AddParameter();
	}
	
	public override void AddParameter ()
	{
		base.AddParameter ();
		
		AddFieldData("email",email);
		AddFieldData("password",password);
		AddFieldData("signup_path",signupPath);
	}
	

	public override void Parsing ()
	{
		AccountLoginResultData data = new AccountLoginResultData();
		this.resultData = data;
		
		base.Parsing();
		
		if(resultData.res =="serverRequestFail")
		{
			// Open alerts are closed first, so the network error popup is the only one left
			// showing.
			PritevioPlatform.GetPopupManager().GetAlertController().AllClose();
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
			return;
		}
		
		PDebug.Log(nodeJ.ToString());
		string resultCode = nodeJ["res"].Value;
		data.res = resultCode;
		if(data.res!="0")
		{
			return;
		}

		string accountId = nodeJ["account_id"].Value;
		data.accountId = accountId;

		string accessToken = nodeJ["access_token"].Value;
		data.accessToken = accessToken;

		string isAllowApp = nodeJ["is_allow_app"].Value;
		data.isAllowApp = isAllowApp;

		string email = nodeJ["email"].Value;
		data.email = email;

		// This reply key is signUpPath in camel case, unlike the snake-case keys above.
		string signupPath = nodeJ["signUpPath"].Value;
		data.signupPath = signupPath;

		// The reply has no password, so the one that was sent is copied into the result for the
		// callbacks.
		data.password = password;
	}
}
