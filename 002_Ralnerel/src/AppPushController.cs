using UnityEngine;

public class AppPushController
{
	// 0: not asked yet, 1: allowed, 2: refused.
	public int GetAppPushAllow()
	{
		return PlayerPrefs.GetInt(PlayerPrefKeyData.APP_PUSH_ALLOW, 0);
	}

	public bool IsOpenExclusiveAppPush()
	{
		return GetAppPushAllow() == 0;
	}

	public void SetNativeAppPushAgree(bool agree)
	{
		PlayerPrefs.SetInt(PlayerPrefKeyData.APP_PUSH_ALLOW, agree ? 1 : 2);
		PlayerPrefs.SetInt(PlayerPrefKeyData.PushMessageOnff, agree ? 1 : 0);
	}

	public void SaveOffLineModePushAllow()
	{
		PlayerPrefs.SetInt(PlayerPrefKeyData.OFFLINE_APP_PUSH_ALLOW, SystemGlobal.offlineMode ? 1 : 0);
	}

	// The push server is the device's push service: there is nothing to send without one.
	public void SaveDataPushServer()
	{
	}
}
