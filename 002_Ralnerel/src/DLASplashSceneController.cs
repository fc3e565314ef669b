/*
 * Runs the splash screen and the start-up chain. Start logs app activation and fades the logo in,
 * then SetServiceLogo picks the title, age and colours for the build, and LogoAction animates the
 * bars before fetching the service status XML. If the service is disabled, an alert quits the app;
 * otherwise the patch loader loads its default asset. The public StartAppVersionCheck and
 * InitiateSplashUI continue the chain: version data is stored, the font manager reports caching
 * and progress, Patch loads bundles, table data is parsed, and CompleteInitPritevioPlatform either
 * stops on a forced update or moves to the next flow.
 */
using UnityEngine;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Ralnerel;
using Ralnerel.Util;

public class DLASplashSceneController : MonoBehaviour 
{
	public UITexture logoTex;
	public UIProgressBar progressFill;
	public UILabel progressRate;
	public UISprite tag;
	public UISprite bar;
	public UILabel title;
	public UILabel age;
	public GameObject TitleObj;
	public GameObject tagObj;
	public GameObject tagPosition;
	public GameObject companyObj;
	public GameObject progressPosition;
	/// <summary>
	/// resIndex is the stage that is downloading now, and resCount is the number of stages that
	/// share the progress bar. OnDownloadProgress reads both.
	/// </summary>
	int resIndex = 0;
	int resCount = 1;
	
	/// <summary>
	/// This stays true unless the font manager reports an uncached font. In that case Patch counts
	/// the font download as a finished stage.
	/// </summary>
	bool isFontCached = true;
	
	private string[] titleENlist	= {"For Toddlers", "Level 1", "Level 2"};
	private string[] titleKRlist	= {"영유아편", "Level 1", "Level 2"};
	private string[] ageENlist		= {"Age 2-3", "Age 3-6", "Age 3-6"};
	private string[] ageKRlist		= {"만 2-3세", "만 3-6세", "만 3-6세"};
	
	const string STATUS_DATA_PATH 	        = "http://cdn.dla-content.example/dla/data/service_status.xml";
	
	public const string PRODUCT_DATA_PATH 	        = "http://cdn.dla-content.example/dla/data/dla_S3_product.xml";
	
	PatchBundleResourceLoader loader;
	
	void Init()
	{
        FBLog.AppEvent("ActivatedApp", 0f, string.Empty, string.Empty);
        UserLog.RecordFirstAppExecuteDate();
        UserLog.RecordExecuteCount();
	}
	
	IEnumerator Start () 
	{
		Init();
		
		GASendLog.CreateBuilder().SetScreenName("splash_nick")
		.SendScreenLog();
		
		TweenAlpha.Begin(logoTex.gameObject, 0, 0);
		
		yield return new UnityEngine.WaitForSeconds(0.5f);
		
		SetServiceLogo();		
		
		TweenAlpha.Begin(logoTex.gameObject, 0.3f, 1);
	}
	
	void SetServiceLogo()
	{
		string[] titlelist, agelist;
		
	    titlelist		= titleENlist;
		agelist			= ageENlist;
		
	    // Build type "kr" selects the Korean lists; every other build keeps English.
	    if (Ralnerel.RalnerelApplicationContext.GetConext ().GetServiceEnvironments ().buildType == "kr")
	    {
			titlelist	= titleKRlist;
			agelist		= ageKRlist;
		}

		// DLA_S is a 1-based index into the three-entry lists, so it must parse to 1, 2 or 3.
		int index = int.Parse(SystemGlobal.DLA_S);
		title.text = titlelist[index - 1];
		age.text = agelist[index - 1];
		tag.color = DLAColor.splashColorArray[index - 1];
		bar.color = DLAColor.splashColorArray[index - 1];
		progressRate.color = DLAColor.splashColorArray[index - 1];

		StartCoroutine(LogoAction());
	}
	
	IEnumerator LogoAction()
	{	
		yield return new UnityEngine.WaitForSeconds(0.5f);
		iTween.MoveTo(progressFill.gameObject, iTween.Hash("position",progressPosition.transform,"time",0.5f, "easetype", iTween.EaseType.easeInOutCubic));
        yield return new UnityEngine.WaitForSeconds(0.5f);
		iTween.MoveTo(tagObj, iTween.Hash("position",tagPosition.transform,"time",0.5f, "easetype", iTween.EaseType.easeInOutQuart));
        yield return new UnityEngine.WaitForSeconds(0.5f);
		TweenAlpha.Begin(companyObj, 0.5f, 1);
		TitleObj.SetActive(true);
		TitleObj.GetComponent<Animator>().Play(0);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		
		// The status check starts only after the animation sequence, about two seconds in all.
		CheckServiceStatus();
	}
	
	void CheckServiceStatus()
	{
		(new HTTPXMLDataLoader()).Load(this, STATUS_DATA_PATH, OnAppStatusDataLoadComplete);
	}
	
	void OnAppStatusDataLoadComplete(HTTPXMLDataLoaderResult res)
	{
		// A failed load or a missing service_status node counts as service enabled, and start-up
		// continues.
		if (res.complete && res.xml.SelectSingleNode("data/service_status") != null)
		{
			// bool.Parse throws unless the enable attribute reads true or false, in any letter
			// case.
			bool serviceStatus	= bool.Parse(res.xml.SelectSingleNode("data/service_status").Attributes.GetNamedItem("enable").Value);
			if (serviceStatus == false)
			{
				string language = Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().language;
				string displayMsg = string.Empty;
				
				// The message comes from a child element named after the current language code,
				// with the English text below as fallback.
				XmlNode errorNode = res.xml.SelectSingleNode("data/service_status/msg/" + language);
				
				if (errorNode != null)
				{
					displayMsg = errorNode.InnerText;
				}
				else
				{
					displayMsg = "We are now under the scheduled checkup. We’ll be right back soon.";
				}
				
				// PreventEasyClose together with the quit callback keeps the user from getting
				// past this alert into the app.
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true).
				ResetView(displayMsg, "Okay", delegate() {
					RalnerelApplicationContext.AppQuit();								
				}).PreventEasyClose();
				
				return;
			}			
		}

		// The loader is cached here and Patch reuses it, so this method must run before Patch.
		if(loader == null)
		{
			loader = GetComponent<PatchBundleResourceLoader>();
		}
		
		loader.LoadDefaultAsset();
	}
	
	public void StartAppVersionCheck()
	{
		PDebug.Log("StartAppVersionCheck");
		ApiRequestVersionCheck apiRequestVersionCheck = new ApiRequestVersionCheck(AppVersionCheckResultData);
		
		PritevioPlatform.ApiRequestController.PostRequest(apiRequestVersionCheck);
	}
	
	private void AppVersionCheckResultData(ApiResultData aRd)
	{
		PDebug.Log("StartAppVersionCheck End");
		
		AppVersionCheckResultData appVersionCheckResultData = aRd as AppVersionCheckResultData;
		
		DLAServiceClient.GetService().SetServiceClient(appVersionCheckResultData);
		
		DLAServiceClient.GetService().LoadXml(this);
	}
		
	public void InitiateSplashUI()
	{
		ProgressStart();
	}
	
	private void ProgressStart()
	{
		resIndex = 0;
		resCount = 1;
		
		var fontManager = new GameObject ("FontManager");
		
		var fontManageScript = fontManager.AddComponent<FontManager> ();

		// This is assigned before Init so the cache report can raise resCount before any progress
		// is shown.
		fontManageScript.setProgressVersionCached = SetProgressVersionCached;
		
		//폰트 캐시 찾고 판단
		fontManageScript.onProgress = OnDownloadProgress;
		fontManageScript.onFinish = Patch;
		fontManageScript.Init();
	}
	
	private void Patch()
	{
		if(isFontCached == false)
		{
			resIndex++;
		}
		
		loader.onFinish = OnPatchFinish;	// 끝!
		loader.onProgress = OnDownloadProgress;	// 진행
		
		loader.Load();
	}
	
	private void OnPatchFinish()
	{
		PritevioPlatform.GetTableData().CallBackResult = CompleteInitPritevioPlatform;
		
		PritevioPlatform.GetTableData().Parsing();
	}
    
	void OnDownloadProgress(int progress)
	{		
		// For example, with the font not cached resCount is 2. At 50% of the font download
		// resIndex is 0 and the value is 0.25; at 50% of the patch resIndex is 1 and the value is
		// 0.75. With the font cached, 50% gives 0.5.
		float progressValue = (progress / 100.0f) * (1.0f / resCount) + (1.0f / resCount) * resIndex;

		// The bar receives the unclamped value; the clamp below only limits the percentage label.
		progressFill.value = progressValue;
		
		if (progressValue > 1f)
		{
			progressValue = 1f;
		}

		progressRate.text = (int)(progressValue * 100) + "%";
	}
	
	private bool CheckVesion()
	{
		ServiceClientData serviceClientData = DLAServiceClient.GetServiceData();
		
		// The update alert appears only when the server's latest version differs from the built-in
		// version string and the update is forced. Returning true stops
		// CompleteInitPritevioPlatform from moving on.
		if("1.1.8" != serviceClientData.latestVersion && serviceClientData.forceUpdate)
		{
			PritevioPlatform.GetPopupManager().GetAlertController().Show(true).
				ResetView(PritevioPlatform.GetLocalizeManager().ReturnId("alert_major_update"),
				          PritevioPlatform.GetLocalizeManager().ReturnId("btn_update"),UpdateApp).PreventEasyClose();
			
			return true;
		}
		
		return false;
	}	

	private void CompleteInitPritevioPlatform()
	{
		if(CheckVesion())
		{
			return ;
		}
		
		PritevioPlatform.FlowController.NextFlow(FlowName.defaultName);
	}
	
	void OnDestroy()
	{
		// Clearing the parse callback means table parsing that finishes later does not call back
		// into this destroyed controller.
		PritevioPlatform.GetTableData().CallBackResult = null;
	}
	
	void UpdateApp()
	{
		string marketURL = "com.syratec.dla.s3";
		
		// Opens the store page for the package id, then quits.
		RalnerelApplicationContext.GetConext().native.api.OpenAppStore(marketURL);
		
		Application.Quit();
	}
	
	string GetIosStoreURL()
	{
		return MoreAppsDataController.GetMoreAppsData("1000000005").moreapps_StoreURL_IOS;
	}
	
	private void SetProgressVersionCached (bool isCached)
	{
		isFontCached = isCached;
		
		if(isCached == false)
		{
			resCount ++;
		}
	}
}
