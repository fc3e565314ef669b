/*
 * Builds the coupon list from a bundled XML resource, not from a server reply. Each root/coupons
 * element becomes a CouponData with six fields copied from its child elements, and the finished
 * list is handed to CouponManager. The same list object is kept here and passed on, so a later
 * CallCouponListApi clears and refills the list the manager holds. TestApiCall posts a coupon-list
 * request whose callback only writes a log line on success.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class CouponController 
{
	private List<CouponData> couponDataList = new List<CouponData>();
	
	public void TestApiCall()
	{
		ApiRequestMyCouponList apiRequestMyCouponList = new ApiRequestMyCouponList(ResultCallBack);
	
		PritevioPlatform.PostRequest(apiRequestMyCouponList);
	}
	
	public void ResultCallBack(ApiResultData aRd)
	{
		if(aRd.Success() == true)
		{
			PDebug.TalrerenLog("hihi");
		}
	}
	
	public void CallCouponListApi()
	{
		couponDataList.Clear();
		
		TextAsset textAsset = Resources.Load("XML/ralnerel_CouponServer", typeof(TextAsset)) as TextAsset;
		
		XmlDocument xmlDocument = new XmlDocument();
		
		// Trim removes whitespace before the XML declaration, which LoadXml would otherwise
		// reject.
		xmlDocument.LoadXml(textAsset.text.Trim());
		
		XmlNodeList nodeList = xmlDocument.SelectNodes("root/coupons");

		for(int i = 0; i < nodeList.Count; i++)
		{
			CouponData tempCouponData = new CouponData();
			
			// Every coupons element needs all six child elements, because SelectSingleNode returns
			// null for a missing one and reading InnerText on null throws.
			tempCouponData.couponTitle = nodeList[i].SelectSingleNode("coupon_title").InnerText;
			tempCouponData.productId = nodeList[i].SelectSingleNode("product_id").InnerText;
			tempCouponData.skinId = nodeList[i].SelectSingleNode("skin_id").InnerText;
			tempCouponData.startDate = nodeList[i].SelectSingleNode("start_date").InnerText;
			tempCouponData.endDate = nodeList[i].SelectSingleNode("end_date").InnerText;
			tempCouponData.appId = nodeList[i].SelectSingleNode("app_id").InnerText;
			
			couponDataList.Add(tempCouponData);
		}
		
		PritevioPlatform.GetCouponManager().SetCouponData(couponDataList);
	}
}

public struct CouponData
{
	public string couponTitle;
	public string productId;
	public string skinId;
	public string appId;
	public string startDate;
	public string endDate;
	public string regDate;
	public string specialCode;
	public string couponCode;
		
	/// <summary>
	/// Sets all nine fields to string.Empty. The parameterless new CouponData() used in
	/// CallCouponListApi leaves them null instead.
	/// </summary>
	public CouponData(string coupon)
	{
		couponTitle = string.Empty;
		productId = string.Empty;
		skinId = string.Empty;
		specialCode = string.Empty;
		appId = string.Empty;
		startDate = string.Empty;
		endDate = string.Empty;
		regDate = string.Empty;
		couponCode = string.Empty;
	}
}
