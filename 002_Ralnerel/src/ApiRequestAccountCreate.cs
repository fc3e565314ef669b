/*
 * Sends a sign-up request with an email, password and signup path, then parses the JSON reply into
 * AccountCreateResultData for the callback. The constructors store the three values before calling
 * AddParameter, because AddParameter reads them into the form.
 */
using UnityEngine;

public class ApiRequestAccountCreate : BaseApiRequest {

	private string email;
	private string password;
	private string signupPath;

	public ApiRequestAccountCreate(string email, string password, string signupPath)
	{
		SetUrl("https://api.learnapp.example/slp.user.account.create");
		this.email = email;
		this.password = password;
		this.signupPath = signupPath;
		AddParameter();
	}
	
	/// <summary>
	/// The callback is attached to OnCallBackEvent, which Invoke fires with the parsed result once
	/// Parsing has run.
	/// </summary>
	public ApiRequestAccountCreate(string email, string password, string signupPath, delegateCallBackEvent callBack)
	{
		SetUrl("https://api.learnapp.example/slp.user.account.create");
		this.email = email;
		this.password = password;
		this.signupPath = signupPath;
		OnCallBackEvent += callBack;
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
		// The result object is assigned before base.Parsing, so the base writes res into this
		// subtype instance, and the callback receives that instance.
		AccountCreateResultData data = new AccountCreateResultData();
		this.resultData = data;
		
		base.Parsing();
		
		if(resultData.res=="serverRequestFail")
		{
			// The network-error popup opens only when no alert is already showing, so repeated
			// failures do not stack popups.
			if(PritevioPlatform.GetPopupManager().GetAlertController().GetCurrentPopup()==null)
			{
				PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
			}
			return;
		}
		
		string resultCode = nodeJ["res"].Value;
		data.res = resultCode;
			
		// account_id and access_token are read only when res is "0"; for any other code they stay
		// unset.
		if(data.res!="0")
		{
			return;
		}
		
		string accountId = nodeJ["account_id"].Value;
		data.accountId  = accountId;
		
		string accessToken = nodeJ["access_token"].Value;
		data.accessToken = accessToken;
	}
}
