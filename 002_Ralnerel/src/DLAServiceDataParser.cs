/*
 * Reads the downloaded service XML document given at construction and writes each section into
 * caller-supplied ref variables or into static client state. Each method queries a fixed path
 * under the data root, and the client calls them one after another on the same document. Most
 * methods leave their ref argument as it was when the matching node is absent, so callers keep
 * earlier or default values.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using Ralnerel;
using Ralnerel.Util;
using Ralnerel.Remote;

public class DLAServiceDataParser
{
	private XmlDocument xmlDoc;

	public DLAServiceDataParser(XmlDocument xmlDoc)
	{
		this.xmlDoc = xmlDoc;
	}
	
	/// <summary>
	/// Reads a comma-separated list of device ids and sets the static test flag only if this
	/// device's UDID matches one of them exactly; for example, with "A1,B2" and UDID "B2" the flag
	/// becomes true. The parts are not trimmed, so a space after a comma becomes part of the next
	/// id. A missing or empty node leaves the flag untouched.
	/// </summary>
	public void SetTestUser()
	{
		XmlNode testUser = xmlDoc.SelectSingleNode("data/test");
		
		if (testUser != null && String.IsNullOrEmpty(testUser.InnerText) == false)
		{
			DLAServiceClient.isTestUser = false;
			string[] udidArray = testUser.InnerText.Split(',');
			string myUDID = RalnerelApplicationContext.GetConext().GetAccountManager().GetUDID();
			
			for (int i = 0; i < udidArray.Length; i++)
			{
				if (udidArray[i].Equals(myUDID))
				{
					DLAServiceClient.isTestUser = true;
					PDebug.Log("Test User : " + udidArray[i]);
					break;
				}
			}
		}
	}
	
	public void SetPromotionData(ref DateTime startDate, ref DateTime endDate, ref string[] products)
	{
		XmlNode promotionNode = xmlDoc.SelectSingleNode("data/promotion");
		
		if (promotionNode == null) return;
		
		// When a date fails to parse, TryParse writes DateTime.MinValue into the ref field instead
		// of keeping its previous value.
		DateTime.TryParse(promotionNode.SelectSingleNode("start_date").InnerText, out startDate);
		DateTime.TryParse(promotionNode.SelectSingleNode("end_date").InnerText, out endDate);
		
		XmlNodeList productNodeList = promotionNode.SelectNodes("product");
		// The product array is always replaced here, so it becomes empty when the promotion node
		// has no product children.
		products = new string[productNodeList.Count];
		
		for (int i = 0; i < productNodeList.Count; i++)
		{
			products[i] = productNodeList[i].InnerText.Trim();
		}
	}
	
	public void SetDefaultLangAndResourcesData(ref string defaultLang)
	{
		if(xmlDoc.SelectSingleNode("data/default_lang") != null)
		{
			defaultLang = xmlDoc.SelectSingleNode("data/default_lang").InnerText;
		}
		
		if(xmlDoc.SelectSingleNode("data/resources_list") != null)
		{
			// Only the android child is passed on. If it is absent, the null node leaves the
			// current resource list unchanged.
			DLAServiceClient.Patch.SetResourceList(xmlDoc.SelectSingleNode("data/resources_list/android"));
		}
	}

	public void ParsingFreeEpAndBlockEp(ref string[] freeEpArr, ref string[] blockEpArr)
	{
		XmlNode epNode = xmlDoc.SelectSingleNode("data/episode_content");
		XmlNode freeNode = epNode.SelectSingleNode("free");
		
		// The free and block lists are each replaced only when their node exists; otherwise the
		// caller's array stays as it was.
		if (freeNode != null)
		{
			XmlNodeList freeNodeList = freeNode.SelectNodes("episode");
			
			freeEpArr = new string[freeNodeList.Count];
			
			for (int i = 0; i < freeNodeList.Count; i++)
			{
				freeEpArr[i] = freeNodeList[i].InnerText.ToString().Trim();
			}
		}

		XmlNode blockNode = epNode.SelectSingleNode("block");
		
		if (blockNode != null)
		{
			XmlNodeList blockNodeList = blockNode.SelectNodes("episode");
			blockEpArr = new string[blockNodeList.Count];
			
			for (int i = 0; i < blockNodeList.Count; i++)
			{
				blockEpArr[i] = blockNodeList[i].InnerText.ToString().Trim();
			}
		}
	}

	public void ParsingSingleEpPoint(ref string point)
	{
		XmlNode pointNode = xmlDoc.SelectSingleNode("data/single_episode_point");
		
		if (pointNode != null)
		{
			point = pointNode.InnerText.Trim();
		}
	}

	public void  ParsingMoreAppsService(ref List<MoreAppsServiceData> moreappsList)
	{
		XmlNodeList moreAppsNodes = xmlDoc.SelectNodes("data/isvisible_contents/moreapps_service/moreapps");
		// The list is always recreated, so it is empty when no moreapps nodes exist.
		moreappsList = new List<MoreAppsServiceData>();

		for (int i = 0; i < moreAppsNodes.Count; i++)
		{
			XmlNode moreAppNode = moreAppsNodes[i];

			MoreAppsServiceData moreAppServiceData = new MoreAppsServiceData();
			string runtimePlatform = moreAppNode.SelectSingleNode("os").InnerText;
			// Matching lowercases the os text and checks for a substring, so "Android,iOS" matches
			// a runtime platform of "android".
			if (runtimePlatform.ToLower().Contains(RalnerelApplicationContext.GetConext().GetServiceEnvironments().runtimePlatform) == false ) continue; // 서비스와 다른 플랫폼은 contine
			
			moreAppServiceData.appId = moreAppNode.SelectSingleNode("app_id").InnerText;
			// Only the exact lowercase text "true" enables the entry; "True" or " true" disable
			// it.
			moreAppServiceData.isMoreappsEnable = moreAppNode.SelectSingleNode("moreapps_enable").InnerText.CompareTo("true") == 0 ? true : false;

			moreappsList.Add(moreAppServiceData);
		}
	}
	
	public void ParsingCouponService(ref bool isCouponEnable)
	{
		XmlNodeList couponNodes = xmlDoc.SelectNodes("data/isvisible_contents/coupon_service/coupon");
		
		for (int i = 0; i < couponNodes.Count; i++)
		{
			XmlNode moreAppNode = couponNodes[i];
			string os = moreAppNode.SelectSingleNode("os").InnerText;

			// Only nodes whose os is exactly "android" count. If several match, the last one wins;
			// if none match, the flag keeps its prior value.
			if (os == "android")
			{
				isCouponEnable = moreAppNode.SelectSingleNode("coupon_enable").InnerText.CompareTo("true") == 0 ? true : false;
			}
		}
	}
}
