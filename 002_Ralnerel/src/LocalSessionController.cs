/*
 * Records session facts in PlayerPrefs: the last server date, the device time of the last check,
 * and how many plays ran while SystemGlobal.offlineMode was set.
 */
using System;
using UnityEngine;

public class LocalSessionController : MonoBehaviour
{
	public void SetPlayerPrefsLastServerDate(string serverDate)
	{
		PlayerPrefs.SetString(PlayerPrefKeyData.LOCALSESSION_SERVERDATE, serverDate);
	}

	public void AddOfflinePlayCount()
	{
		if (SystemGlobal.offlineMode)
			PlayerPrefs.SetInt(PlayerPrefKeyData.OFFLINE_PLAY_COUNT, PlayerPrefs.GetInt(PlayerPrefKeyData.OFFLINE_PLAY_COUNT, 0) + 1);
	}

	public void CheckLocalSession()
	{
		PlayerPrefs.SetString(PlayerPrefKeyData.LOCALSESSION_DEVICEDATE, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
		// An online check resets the offline play count to zero.
		if (!SystemGlobal.offlineMode)
			PlayerPrefs.SetInt(PlayerPrefKeyData.OFFLINE_PLAY_COUNT, 0);
	}
}
