using System.Collections.Generic;
using UnityEngine;

public class DownloadAppCheck
{
	private static DownloadAppCheck instance;

	public static DownloadAppCheck Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new DownloadAppCheck();
			}
			return instance;
		}
	}

	// The other apps of the service that this device does not have yet.
	private List<string> GetNotInstalledAppIds()
	{
		List<string> appIds = new List<string>();
		foreach (MoreAppsData data in MoreAppsDataController.GetMoreAppsDataBundle())
		{
			if (data.moreapps_id == ConstAppInfo.appId)
			{
				continue;
			}
			if (!Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsInstalledApp(data.moreapps_PackageName))
			{
				appIds.Add(data.moreapps_id);
			}
		}
		return appIds;
	}

	public bool CanOpenLeadDownloadPopup()
	{
		return GetNotInstalledAppIds().Count > 0;
	}

	public string GetRecommendRandomAppId()
	{
		List<string> appIds = GetNotInstalledAppIds();
		return appIds[Random.Range(0, appIds.Count)];
	}
}
