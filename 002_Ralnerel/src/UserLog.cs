/*
 * Static usage counters persisted in PlayerPrefs under userlog keys, plus a continuous play count
 * that lives only in memory for the running process. Record methods read a counter, increment it
 * and write it back. The properties read the counters back. The first-execution time is stored as
 * DateTime ticks so elapsed days can be computed from it.
 */
using UnityEngine;
using System;

public struct UserLog
{
    public static string ROUTE_GOTO_SHOP = "default";
    public static string ROUTE_ACCOUNT_JOIN = "default";
    public static string ROUTE_ACCOUNT_LOGIN = "default";

    //폰에 저장되는 값이 아니라 클래스 변수 안에 저장된다.
    private static int CONTINUOUS_PLAY_COUNT = 0;

    public static void RecordFirstAppExecuteDate()
    {
        // Writes only when no value exists, so the first recorded time is kept across launches.
        string dateStr = PlayerPrefs.GetString("userlog.first_execute_time", string.Empty);
        if (string.IsNullOrEmpty(dateStr) == true)
        {
            // Local time in ticks, parsed back with Int64.Parse below.
            dateStr = DateTime.Now.Ticks.ToString();
            PlayerPrefs.SetString("userlog.first_execute_time", dateStr);
        }
    }

    public static void RecordExecuteCount()
    {
        // Reads with a default of 0, so the first call stores 1.
        int counter = PlayerPrefs.GetInt("userlog.execute_count", 0);
        counter++;
        PlayerPrefs.SetInt("userlog.execute_count", counter);
    }

    public static void RecordProfileCreate()			// 프로파일 만들기 이벤트
    {
        int counter = PlayerPrefs.GetInt("userlog.profile_create", 0);
        counter++;
        PlayerPrefs.SetInt("userlog.profile_create", counter);
    }

    public static void RecordProfileModify()			// 프로파일 수정하기 이벤트
    {
        int counter = PlayerPrefs.GetInt("userlog.profile_modify", 0);
        counter++;
        PlayerPrefs.SetInt("userlog.profile_modify", counter);
    }
    
    
    public static void RecordEpisodeDownloadCount()
    {
        int count = PlayerPrefs.GetInt("userlog.episode_download", 0);
        count++;
        PlayerPrefs.SetInt("userlog.episode_download", count);
    }

    public static void RecordEpisodePlayCount()
    {
        int count = PlayerPrefs.GetInt("userlog.episode_play", 0);
        count++;
        PlayerPrefs.SetInt("userlog.episode_play", count);
        // Counts plays since the process started; it is not saved and starts at 0 again next
        // launch.
        UserLog.CONTINUOUS_PLAY_COUNT++;
    }

	public static int episodeDownloadCount
	{
		get
		{
			// GetInt without a default returns 0 for a missing key.
			return PlayerPrefs.GetInt("userlog.episode_download");
		}
	}
	
	public static int episodePlayCount
	{
		get
		{
			return PlayerPrefs.GetInt("userlog.episode_play");
		}
	}

	public static int profileCreateEventCount					// 프로파일 만들기 이벤트 체크용
	{
		get
		{
			return PlayerPrefs.GetInt("userlog.profile_create");		// key
		}
	}
	
	public static int profileModifyEventCount					// 프로파일 수정하기 이벤트 체크용
	{
		get
		{
			return PlayerPrefs.GetInt("userlog.profile_modify");		// key
		}
	}

    public static int continuousPlayCount
    {
        get
        {
			return UserLog.CONTINUOUS_PLAY_COUNT;
        }
    }

    public static int elapseDayFromFirstAppExecute
    {
        get
        {
            string dateStr = PlayerPrefs.GetString("userlog.first_execute_time", string.Empty);
            if (string.IsNullOrEmpty(dateStr) == false)
            {
                DateTime firstTime = new DateTime(Int64.Parse(dateStr));
                // Days counts whole elapsed days; a first run 36 hours ago gives 1.
                int different = DateTime.Now.Subtract(firstTime).Days;
                return different;
            }
            // 0 when no first-execution time has been recorded.
            return 0;
        }
    }

    public static int appExecuteCount
    {
        get
        {
            // Defaults to 1, so before any RecordExecuteCount call it reports the same value as
            // after the first one.
            return PlayerPrefs.GetInt("userlog.execute_count", 1);
        }
    }
}
