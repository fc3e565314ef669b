/// <summary>
/// Asks which signup path an email address used and whether that account has seceded, filling a
/// SignupPathCheckResultData. One constructor attaches a callback and the other does not; both set
/// the URL and add the email field. Parsing installs the result object before base.Parsing, shows a
/// network error alert when the request fails, and reads signup_path and secession only when res is
/// "0".
/// </summary>
public class ApiRequestSignupPathCheck : BaseApiRequest
{
	private string email;

	public ApiRequestSignupPathCheck(string email)
	{
		SetUrl ("https://api.learning-service.example/slp.user.account.chk.signup.path");
		this.email = email;
		AddParameter ();
	}
	
	public ApiRequestSignupPathCheck(string email, BaseApiRequest.delegateCallBackEvent callBack) {
		SetUrl ("https://api.learning-service.example/slp.user.account.chk.signup.path");
		this.email = email;
		OnCallBackEvent += callBack;
		AddParameter ();
	}
	
	public override void AddParameter ()
	{
		base.AddParameter ();
		AddFieldData("email", email);
	}
	
	public override void Parsing ()
	{	
		SignupPathCheckResultData signupPathCheckResultData = new SignupPathCheckResultData();
		this.resultData = signupPathCheckResultData;
		base.Parsing ();
		
		if (resultData.res == "serverRequestFail") {
			PritevioPlatform.GetPopupManager ().GetAlertController ().AllClose();
			PritevioPlatform.GetPopupManager ().GetAlertController ().NetworkErrorAlertPopup ();
			return ;
		}
		
		string strResult = nodeJ ["res"].Value;
		signupPathCheckResultData.res = strResult;
		
		if (signupPathCheckResultData.res != "0")
			return;

		strResult = nodeJ ["signup_path"].Value;
		signupPathCheckResultData.signup_path = strResult;		
		
		strResult = nodeJ ["secession"].Value;
		signupPathCheckResultData.secession = strResult;
		
	}
}
