/*
 * Reports a purchase to the server with the product, reciept and pay method for a profile, and
 * parses the reply into BuyProductResultData. On success, MSG may carry a START_POINT value, which
 * is handed to PurchaseManager as the platform point.
 */
using UnityEngine;
using SmartLocalization;
using System;
	
public class ApiRequestBuyProduct : BaseApiRequest {
	
	private string profileId;
	private string productId;
	private string reciept;
	private string payMethod;
	private string usingUnit;

	public ApiRequestBuyProduct(string profileId, string productId, string reciept, string payMethod, delegateCallBackEvent callBack)
	{
		SetUrl("https://api.learnapp.example/sdla/buy/buyProduct");
		this.profileId = profileId;
		this.productId = productId;
		this.reciept = reciept;
		this.payMethod = payMethod;

		OnCallBackEvent += callBack;
		AddParameter();
	}

	/// <summary>
	/// This overload takes the profile from the current selection at construction time.
	/// </summary>
	public ApiRequestBuyProduct(string productId, string reciept, string payMethod, delegateCallBackEvent callBack)
	{
		SetUrl("https://api.learnapp.example/sdla/buy/buyProduct");
		this.profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		this.productId = productId;
		this.reciept = reciept;
		this.payMethod = payMethod;

		OnCallBackEvent += callBack;
		AddParameter();
	}

	public override void AddParameter ()
	{
		base.AddParameter();
		
		AddFieldData("account_id",PritevioPlatform.GetAccountManager().GetAccountId());
		AddFieldData("access_token",PritevioPlatform.GetAccountManager().GetAccessToken()); 
		AddFieldData("profile_id", this.profileId); 
		AddFieldData("product_id", this.productId); 
		AddFieldData("reciept", this.reciept); 
		AddFieldData("pay_method", this.payMethod); 
	}

	public override void Parsing ()
	{
		BuyProductResultData data = new BuyProductResultData();
		this.resultData = data;

		base.Parsing();
		
		if(resultData.res=="serverRequestFail")
		{
			PritevioPlatform.GetPopupManager().GetAlertController().AllClose();
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
			return;
		}
		
		// An unsuccessful result returns before any reply field is read, leaving accountId and msg
		// unset.
		if(!resultData.Success())
		{		
			return;
		}
		PDebug.Log(nodeJ.ToString());
		
		// These reply keys are upper case, unlike the lower-case res that the base reads.
		data.accountId = nodeJ["ACCOUNT_ID"].Value; 
		data.msg = (string)nodeJ["MSG"]; 
		
		
		// For a message "START_POINT:120", the prefix is removed and int.Parse sets the platform
		// point to 120. A remainder that is not a number makes int.Parse throw a FormatException.
		if(data.msg.Contains("START_POINT:"))
		{
			string rep = data.msg.Replace("START_POINT:",string.Empty); 
			PritevioPlatform.PurchaseManager.SetPlatformPoint(int.Parse(rep));
		}
	}
}
