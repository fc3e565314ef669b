/*
 * Asks the server to start a password reset for an email. On success it echoes that email into
 * ForgotPasswordResultData for the callback. A network failure closes alerts and shows the network
 * error popup.
 */
using SmartLocalization;

public class ApiRequestEmailForgotPassword : BaseApiRequest {

	private string email;
	
	public ApiRequestEmailForgotPassword(string email ,delegateCallBackEvent callback)
	{
		SetUrl("https://api.learnapp.example/slp.user.account.forgot.password");
		this.email = email;
		OnCallBackEvent += callback;
		AddParameter();
	}
	
	public override void AddParameter ()
	{
		base.AddParameter ();
		
		AddFieldData("email",email);
	}
	
	public override void Parsing ()
	{
		ForgotPasswordResultData data = new ForgotPasswordResultData();
		this.resultData = data;
		
		base.Parsing();
		
		if(resultData.res=="serverRequestFail")
		{
			PritevioPlatform.GetPopupManager().GetAlertController().AllClose();
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
			return;
		}
		
		// The email comes from the request, not the reply, and is set only when the result
		// succeeds.
		if(resultData.Success())
		{
			data.email = email;
		}
	}
}
