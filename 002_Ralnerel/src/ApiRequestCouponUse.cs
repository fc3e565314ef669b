/*
 * Redeems a coupon for the signed-in account, also sending the account's email, and reads RES,
 * CODE and MSG from the reply into CouponUseResultData. A network failure closes alerts and shows
 * the network error popup before returning.
 */
using UnityEngine;
using SmartLocalization;

public class ApiRequestCouponUse : BaseApiRequest {

	public ApiRequestCouponUse(string couponCode, delegateCallBackEvent callback)
	{
		SetUrl("https://api.learnapp.example/slp.coupon.use");
		OnCallBackEvent += callback;
		this.couponCode = couponCode;
		AddParameter();
	}

	private string couponCode;
	
	public override void AddParameter ()
	{
		base.AddParameter ();
		AddFieldData("account_id", PritevioPlatform.GetAccountManager().GetAccountId());
		AddFieldData("access_token", PritevioPlatform.GetAccountManager().GetAccessToken());
		// The email comes from AccountManager at construction time, like the account id and token.
		AddFieldData("email", PritevioPlatform.GetAccountManager().GetEmail());
		AddFieldData("coupon_code", couponCode);
	}
	
	public override void Parsing ()
	{
		CouponUseResultData data = new CouponUseResultData();
		this.resultData = data;
		base.Parsing();
		
		
		if(resultData.res=="serverRequestFail")
		{
			PritevioPlatform.GetPopupManager().GetAlertController().AllClose();
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
			return;
		}
		
		// An unsuccessful result returns before any reply field is read.
		if(!resultData.Success())
		{
			return;
		}
		
		base.Parsing();
		
		PDebug.TalrerenLog(nodeJ.ToString());
		
		string resultCode = nodeJ["res"].Value;
		resultData.res = resultCode;
		
		if(resultData.res!="0")
		{
			return;
		}

		// The reply has a lower-case res as well as upper-case RES and CODE; the upper-case pair
		// is copied as given.
		data.successUseRES = (string)nodeJ["RES"];
		data.successUseCODE = (string)nodeJ["CODE"];
		data.msg = (string)nodeJ["MSG"];
	}
}
