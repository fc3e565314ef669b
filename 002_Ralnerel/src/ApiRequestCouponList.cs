/*
 * Targets the coupon-list endpoint and registers the callback. Parsing is left entirely to the
 * base, so the callback sees only the result code.
 */
using UnityEngine;
using SmartLocalization;

public class ApiRequestCouponList : BaseApiRequest {

	public ApiRequestCouponList(delegateCallBackEvent callback)
	{
		SetUrl("https://api.learnapp.example/slp.coupon.list");
		OnCallBackEvent += callback;
	}
	
	/// <summary>
	/// Adds the account id and token on top of the common fields from the base.
	/// </summary>
	public override void AddParameter ()
	{
		base.AddParameter ();
		
		AddFieldData("account_id", PritevioPlatform.GetAccountManager().GetAccountId());
		AddFieldData("access_token", PritevioPlatform.GetAccountManager().GetAccessToken());
	}
	
	public override void Parsing ()
	{
		base.Parsing();
	}
}
