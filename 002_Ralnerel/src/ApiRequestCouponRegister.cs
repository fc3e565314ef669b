/*
 * Registers a coupon code against the signed-in account and reads success and MSG from the reply
 * into CouponRegisterResultData. The code is stored before AddParameter runs, because AddParameter
 * reads it into the form.
 */
using UnityEngine;
using SmartLocalization;

public class ApiRequestCouponRegister : BaseApiRequest {

	public ApiRequestCouponRegister(string couponCode, delegateCallBackEvent callback)
	{
		SetUrl("https://api.learnapp.example/slp.coupon.myCouponRegi");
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
		AddFieldData("coupon_code", couponCode);
	}
	
	public override void Parsing ()
	{
		// The subtype is assigned before base.Parsing, so res is written into it.
		CouponRegisterResultData data = new CouponRegisterResultData();
		this.resultData = data;
		base.Parsing();
		
		PDebug.TalrerenLog(nodeJ.ToString());
		
		string resultCode = nodeJ["res"].Value;
		resultData.res = resultCode;
		
		// success and MSG are read only when res is "0"; for any other code they stay unset.
		if(resultData.res!="0")
		{
			return;
		}
		
		data.successRegi = (string)nodeJ["success"];
		data.msg = (string)nodeJ["MSG"];
	}
}
