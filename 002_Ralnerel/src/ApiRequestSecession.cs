/// <summary>
/// Sends an account secession request with the given reason plus the signed-in account id and
/// access token. Parsing only reacts to a failed request, closing open alerts and showing a network
/// error popup; any other reply gets no handling here.
/// </summary>
public class ApiRequestSecession : BaseApiRequest
{
	private string reason;
	public ApiRequestSecession(string reason,BaseApiRequest.delegateCallBackEvent callback)
	{
		SetUrl("https://api.learning-service.example/slp.user.account.secession");
		this.reason = reason;
		OnCallBackEvent += callback;
		AddParameter();
	}

	public override void AddParameter  ()
	{
		base.AddParameter  ();
		AddFieldData("account_id", PritevioPlatform.AccountManager.GetAccountId());
		AddFieldData("access_token", PritevioPlatform.AccountManager.GetAccessToken());
		AddFieldData("reason",reason);
	}

	public override void Parsing ()
	{
		base.Parsing ();
		if (resultData.res == "serverRequestFail") {
			PritevioPlatform.GetPopupManager ().GetAlertController ().AllClose();
			PritevioPlatform.GetPopupManager ().GetAlertController ().NetworkErrorAlertPopup ();
			return ;
		}
	}
}
