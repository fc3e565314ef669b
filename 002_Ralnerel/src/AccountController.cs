public class AccountController
{
	public void AccountLogin(string email, string password, string signupPath, BaseApiRequest.delegateCallBackEvent callBack)
	{
		PritevioPlatform.PostRequest(new ApiRequestAccountLogin(email, password, signupPath, callBack));
	}

	public void NonSlpAccountLogin(string email, string password, string signupPath, BaseApiRequest.delegateCallBackEvent callBack)
	{
		PritevioPlatform.PostRequest(new ApiRequestAccountLogin(email, password, signupPath, callBack));
	}

	public void GuestAccountLogin(string email, string password, string signupPath, BaseApiRequest.delegateCallBackEvent callBack)
	{
		PritevioPlatform.PostRequest(new ApiRequestAccountLogin(email, password, signupPath, callBack));
	}

	public void AccountCreate(string email, string password, string signupPath, BaseApiRequest.delegateCallBackEvent callBack)
	{
		PritevioPlatform.PostRequest(new ApiRequestAccountCreate(email, password, signupPath, callBack));
	}

	public void CallBackAccountLogin(ApiResultData aRd)
	{
		AccountLoginResultData result = aRd as AccountLoginResultData;
		if (result.Success())
		{
			PritevioPlatform.GetAccountManager().SetAccountData(result.accountId, result.accessToken, result.email, result.password, result.signupPath);
			Ralnerel.RalnerelApplicationContext.GetConext().GetAccountManager().AddRalnerelAccount(result.email, result.password);
		}
	}
}
