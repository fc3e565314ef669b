/*
 * Decides whether the account may view an episode and keeps a day-only viewing record in
 * PlayerPrefs. PermissionController checks three sources in order: the free-episode check, the one
 * stored daily episode, then the permission list of the purchase manager. Setup copies a reference
 * to that list, and PurchaseManager.SetEpisodePermissionData calls Setup again after replacing it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public struct EpisodePermissionData
{
    public string accountId;
    public string episodeId;
    public string beginDatetime;
    public string endDatetime;

    public EpisodePermissionData(string accountId)
    {
        this.accountId = accountId;
        episodeId = string.Empty;
        beginDatetime = string.Empty;
        endDatetime = string.Empty;
    }
}

public class PermissionController
{
    public const string DailyEpisodeId = "DailyEpisodeId";                //하루보기 구매할때 기록
    public const string DailyEpisodeIdDate = "DailyEpisodeIdDate";        //하루보기 구매할때 정해진 날짜확인용으로 쓰임. 

    /// <summary>
    /// Null until Setup runs; the loop in HavePermissionByEpID needs it once the free and daily
    /// checks fail.
    /// </summary>
    List<EpisodePermissionData> listEpisodePermissionData;

    public PermissionController()
    {

    }

    public void Setup()
    {
        listEpisodePermissionData = PritevioPlatform.GetPurchaseManager().ListEpisodePermissionData;
    }

    public void SetDailyEpisode(string episodeId)
    {
        // Only one daily episode is stored; choosing another overwrites it.
        PlayerPrefs.SetString(DailyEpisodeId, episodeId);
        // Only the day of year is stored, so the record would match again on the same day number
        // in another year.
        int nowDay = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime().DayOfYear;
        PlayerPrefs.SetInt(DailyEpisodeIdDate, nowDay);
    }

    /// <summary>
    /// Free에피소드인지 확인
    /// </summary>
    public bool HaveFreePermissionByEpID(string epID)
    {
        if (DLAServiceClient.IsFreeEpisode(epID))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 데일리보기 체크
    /// </summary>
    public bool HaveDailyPermissionByEpID(string epID)
    {
        if (PlayerPrefs.GetString(DailyEpisodeId, string.Empty) == epID)
        {
            return IsDailyEpisodeExpirationDate();
        }

        return false;
    }

    /// <summary>
    /// 하루보기 날짜 체크
    /// </summary>
    private bool IsDailyEpisodeExpirationDate()
    {
        // Example: set on day 45, true throughout day 45 and false from day 46; the default 0
        // never matches because DayOfYear starts at 1.
        if (PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime().DayOfYear == PlayerPrefs.GetInt(DailyEpisodeIdDate, 0))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 개별에피소드립티켓 체크
    /// </summary>
    public bool HavePermissionByEpID(string epID)
    {
        if (HaveFreePermissionByEpID(epID))
        {
            return true;
        }

        if (HaveDailyPermissionByEpID(epID))
        {
            return true;
        }

        // The first row with a matching id alone decides the answer.
        foreach (EpisodePermissionData episodePermissionData in listEpisodePermissionData)
        {
            if (episodePermissionData.episodeId == epID)
            {
                return IsExpirationDate(episodePermissionData);
            }
        }

        return false;
    }

    bool IsExpirationDate(EpisodePermissionData episodePermissionData)
    {
        // True while the end time is at or after platform time, so a row ending exactly now still
        // grants access; endDatetime must parse or DateTime.Parse throws.
        int dateResult = DateTime.Compare(DateTime.Parse(episodePermissionData.endDatetime), PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime());

        if (dateResult < 0)
        {
            return false;
        }

        return true;
    }
}
