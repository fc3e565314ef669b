/*
 * Sends the current account id together with an email, password and signup path to the
 * new.email.pwd endpoint, and parses res and account_id into CreateAccountResultData. A network
 * failure closes alerts and shows the network error popup.
 */
using UnityEngine;
using SmartLocalization;

public class ApiRequestGuestJoin : BaseApiRequest {
	
	private string email;
	private string password;
	private string signupPath;
	
	public ApiRequestGuestJoin(string email, string password, string signupPath)
	{
		SetUrl("https://api.learnapp.example/slp.user.account.new.email.pwd");
		this.email = email;
		this.password = password;
		this.signupPath = signupPath;
		AddParameter();
	}
	
	public ApiRequestGuestJoin(string email, string password, string signupPath, delegateCallBackEvent callBack)
	{
		SetUrl("https://api.learnapp.example/slp.user.account.new.email.pwd");
		this.email = email;
		this.password = password;
		this.signupPath = signupPath;
		OnCallBackEvent += callBack; 
		AddParameter();
	}
	
	public override void AddParameter ()
	{
		base.AddParameter ();
		
		// The account id comes from AccountManager when the request is built, not from the
		// constructor arguments.
		AddFieldData("account_id",PritevioPlatform.GetAccountManager().GetAccountId());
		AddFieldData("email",email);
		AddFieldData("password",password);
		AddFieldData("signup_path",signupPath);
	}
	
	public override void Parsing ()
	{
		CreateAccountResultData data = new CreateAccountResultData();
		this.resultData = data;
		
		base.Parsing();
		
		if(resultData.res=="serverRequestFail")
		{
			PritevioPlatform.GetPopupManager().GetAlertController().AllClose();
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
			return;
		}
		
		string resultCode = nodeJ["res"].Value;
		data.res = resultCode;
		
		// account_id is copied even when res is not "0", whereas the account-create request stops
		// on any non-zero code.
		string accountId = nodeJ["account_id"].Value;
		data.accountId  = accountId;
	}
}
