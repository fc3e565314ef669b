/*
 * Holds the service configuration fetched during the splash and answers promotion, free-episode,
 * blocked-episode and more-apps queries through static methods. LoadXml downloads the service XML.
 * On success the text is cached locally; on failure the cached copy is used instead. Either way,
 * the parser writes the values into the client fields before the splash UI is started. Static
 * queries read the single static instance, which GetService creates on demand and SetServiceClient
 * replaces with a fresh object. ServiceClientData is a snapshot of those fields for callers.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Ralnerel.Remote;
using Ralnerel.Util;
using Ralnerel.Common;

public class ServiceClientData
{
	public DateTime promotionStart;
	public DateTime promotionEnd;
	public bool forceUpdate;
	public string latestVersion;
	public bool submitMode;
	public string defaultLanguage;
	public string[] freeEp;
	public string[] blockEp;
	public string[] products;
	public string point;
	public List<MoreAppsServiceData> moreAppsServiceList;
	public bool isCouponEnable;
	
	public ServiceClientData(DateTime startData, DateTime endDate, string latestVersion, bool forceUpdate, bool submitMode, string defaultLang, string[] freeEpisode, string[] blockEpisode, string[] promotionProducts, string point, List<MoreAppsServiceData> moreappsList, bool isCouponServiceEnable)
	{
		promotionStart = startData;
		promotionEnd = endDate;
		this.latestVersion = latestVersion;
		this.forceUpdate = forceUpdate;
		this.submitMode = submitMode;
		defaultLanguage = defaultLang;
		freeEp = freeEpisode;
		blockEp = blockEpisode;
		products = promotionProducts;
		this.point = point;
		this.moreAppsServiceList = moreappsList;
		this.isCouponEnable = isCouponServiceEnable;
	}
}

public class DLAServiceClient
{
	public class Patch
	{
		public static string url = null;
		private static List<ResourceProperty> resList = new List<ResourceProperty>();
		public static List<ResourceProperty> GetPatchResList()
		{
			return resList;
		}
		
		public static void SetResourceList(XmlNode xmlDoc)
		{
			// A null node keeps the previous list. Otherwise the list is cleared and rebuilt, and
			// every resource must have id, filename and ver children.
			if(xmlDoc == null) return;
			resList.Clear();

			XmlNodeList nodeList = xmlDoc.SelectNodes("resource");
			for (int i = 0; i < nodeList.Count; i++)
			{
				ResourceProperty p = new ResourceProperty();
				XmlNode node = nodeList[i];

				p.id = node.SelectSingleNode("id").InnerText;
				p.name = node.SelectSingleNode("filename").InnerText;
				p.ver = node.SelectSingleNode("ver").InnerText;

				resList.Add(p);
			}
		}
	}

	private static ServiceClientData serviceClientData;
	private DLAServiceDataParser parser;

	private DateTime promotionStartDate;
	private DateTime promotionEndDate;
	
	private string latestVersion;
	private bool forceUpdate;
	private bool submitMode;
	/// <summary>
	/// Stays "kr" unless the XML supplies default_lang.
	/// </summary>
	private string defaultLanguage = "kr";
	
	private string[] promotionProducts;	
	private string[] freeEp;
	private string[] blockEp;
	private string singleEpPoint;

	private List<MoreAppsServiceData> moreAppsServiceList;
	private bool isCouponEnable;

	public static bool isTestUser = false;
	private DLASplashSceneController splashMono;
	
	static DLAServiceClient instance = null;
	/// <summary>
	/// Replaces the static instance and sets the version fields on the new instance.
	/// </summary>
	public void SetServiceClient(AppVersionCheckResultData result)
	{
		if (instance != null){
			instance = null;
		}

		instance = new DLAServiceClient();
		
		// On failure, latestVersion stays null on the new instance.
		if (result.Success())
		{
			instance.submitMode = false;
			// Any value other than the exact string "0" turns on a forced update.
			instance.forceUpdate = result.forceUpdate == "0" ? false : true;
			instance.latestVersion = result.ver;
		}
		else
		{
			instance.submitMode = false;
			instance.forceUpdate = false;
		}
	}
	
	public void LoadXml(MonoBehaviour mono)
	{
		// Null if the caller is not a splash controller.
		splashMono = mono as DLASplashSceneController;
		string url = "https://cdn.contentserver.example/dla/data/dla_service.xml";
		new HTTPXMLDataLoader().Load(mono, url, OnFinishLoadServiceXml);
	}
	
	private void OnFinishLoadServiceXml(HTTPXMLDataLoaderResult res)
	{
		if (res.complete) 
		{
			XmlDocument doc = new XmlDocument();
			string data = res.data;
			doc.LoadXml(data);
			
			// LoadXml above throws on malformed text before this point, so only text that parses
			// is cached.
			SaveData(data);
			SetData(doc);
			ServiceUrlController.GetServiceUrlController().SetController(data);
			PDebug.Log( "dla_service.xml 정상적으로 받아옴" );
			PDebug.Log( data );
		}
		else
		{
			XmlDocument doc = new XmlDocument();
			// If nothing was ever cached, the defaults stay and the splash goes on without it.
			string data = LoadData();
			if (string.IsNullOrEmpty(data) == false)
			{
				doc.LoadXml(data);
				SetData(doc);
				ServiceUrlController.GetServiceUrlController().SetController(data);
			}
			PDebug.Log( "dla_service.xml 비정상적으로 받아옴 - 로컬에 저장한 데이터 로드" );
		}

		// Runs on both the success and fallback paths, so the splash continues whether or not any
		// data was loaded.
		splashMono.InitiateSplashUI();
	}
	
	/// <summary>
	/// This fills the fields of this object, while the static queries read instance, so this must
	/// be the same object that GetService returns.
	/// </summary>
	public void SetData(XmlDocument xmlDoc)
	{
		if(xmlDoc == null) return;
		parser = new DLAServiceDataParser(xmlDoc);
		parser.SetTestUser();
		
		parser.SetPromotionData(ref promotionStartDate, ref promotionEndDate, ref promotionProducts);
		parser.SetDefaultLangAndResourcesData(ref defaultLanguage);
		parser.ParsingFreeEpAndBlockEp(ref freeEp, ref blockEp);
		parser.ParsingSingleEpPoint(ref singleEpPoint);
		parser.ParsingMoreAppsService(ref moreAppsServiceList);
		parser.ParsingCouponService(ref isCouponEnable);	
	}
	
	private static void SaveData(string xmlData)
	{
		LocalMemory.Save<string>("dla_service_xmldata", xmlData);
	}
	
	public static bool IsPromotionPeriod()
	{
		// Offline mode always reports no promotion.
		if(SystemGlobal.offlineMode == true)
			return false;

		DateTime datetime = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();
		
		// Both bounds are inclusive. When no promotion node was parsed, both dates are
		// DateTime.MinValue, so any later current date gives false.
		if(datetime >= instance.promotionStartDate && datetime <= instance.promotionEndDate)
		{
			return true;
		}
		return false;
	}
	
	public static bool IsFreeEpisode(string epId)
	{
		if(instance.freeEp == null) return false;
		for(int i = 0; i < instance.freeEp.Length; i++)
		{
			// Ids match exactly and case-sensitively.
			if(instance.freeEp[i].Equals(epId))
			{
				return true;
			}
		}
		return false;
	}
	
	public static bool IsBlockEpisode(string epId)
	{
		if(instance.blockEp == null) return false;
		for(int i = 0; i < instance.blockEp.Length; i++)
		{
			if(instance.blockEp[i].Equals(epId))
			{
				return true;
			}
		}
		return false;
	}

	public static bool IsMoreAppsService(string appId)
	{
		if (instance.moreAppsServiceList == null) return false;
		for (int i = 0; i<instance.moreAppsServiceList.Count; i++)
		{
			if (instance.moreAppsServiceList[i].appId.Equals(appId))
			{
				// The first entry with a matching appId decides the result; later duplicates are
				// ignored.
				return instance.moreAppsServiceList[i].isMoreappsEnable;
			}
		}

		return false;
	}
	
	private static string LoadData()
	{
		return LocalMemory.Load<string>("dla_service_xmldata");
	}
	
	public static ServiceClientData GetServiceData()
	{
		// Each call builds a new snapshot. The arrays and list in it are the same objects the
		// client holds, not copies.
		return serviceClientData = new ServiceClientData (instance.promotionStartDate, instance.promotionEndDate, instance.latestVersion, instance.forceUpdate, instance.submitMode, instance.defaultLanguage, instance.freeEp, instance.blockEp, instance.promotionProducts, instance.singleEpPoint, instance.moreAppsServiceList, instance.isCouponEnable);
	}
	
	public static DLAServiceClient GetService()
	{
		if (instance == null) {
			instance = new DLAServiceClient ();
		}

		return instance;
	}
}
