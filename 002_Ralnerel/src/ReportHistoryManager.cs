/*
 * Keeps per-profile report markers in PlayerPrefs, each key prefixed with the current profile ID
 * so that profiles do not share them. One family stores the date a report section was last visited
 * and later tells whether that visit is at least RECENT_DAY days old. The other stores a snapshot
 * of a statistic and reports it as new while the live value differs, until the matching SaveNew
 * call stores the live value again. Figures come from ReportStaticManager's data manager, and
 * times come from the platform clock except in the review-card pair.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ReportHistoryManager : MonoBehaviour
{
	/// <summary>
	/// Age in whole days from which a stored visit date no longer counts as recent.
	/// </summary>
	private int RECENT_DAY = 14;

	public void SaveLastReviewDate()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string keyString = profileId + "report_review_date";
		// Only the short date is stored, so the time of day is dropped and the parsed date falls
		// at midnight.
		string checkDate = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime().ToShortDateString();
		PlayerPrefs.SetString(keyString, checkDate);
	}

	public void SaveLastRankingDate()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string keyString = profileId + "report_ranking_date";
		string checkDate = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime().ToShortDateString();
		PlayerPrefs.SetString(keyString, checkDate);
	}

	public void SaveLastTagDate()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string keyString = profileId + "report_tag_date";
		string checkDate = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime().ToShortDateString();
		PlayerPrefs.SetString(keyString, checkDate);
	}

	public void SaveLastIntellDate()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string keyString = profileId + "report_intell_date";
		string checkDate = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime().ToShortDateString();
		PlayerPrefs.SetString(keyString, checkDate);
	}

	public void SaveLastThemeDate()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string keyString = profileId + "report_theme_date";
		string checkDate = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime().ToShortDateString();
		PlayerPrefs.SetString(keyString, checkDate);
	}

	public bool IsNotEntryReviewRecent()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string keyString = profileId + "report_review_date";
		
		// A section that was never visited has no key and is not flagged as stale.
		if (PlayerPrefs.HasKey(keyString) == false)
			return false;

		DateTime memDay = DateTime.Parse(PlayerPrefs.GetString(keyString));
		DateTime today = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();
		// Days counts whole days from midnight of the saved date. Saved on the 1st and checked on
		// the 15th at any hour gives 14, which is not under 14, so true is returned; on the 14th
		// it gives 13 and the method returns false.
		if ((today - memDay).Days < RECENT_DAY)
			return false;

		return true;
	}

	public bool IsNotEntryRankingRecent()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string keyString = profileId + "report_ranking_date";
		
		if (PlayerPrefs.HasKey(keyString) == false)
			return false;

		DateTime memDay = DateTime.Parse(PlayerPrefs.GetString(keyString));
		DateTime today = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();
		if ((today - memDay).Days < RECENT_DAY)
			return false;

		return true;
	}

	public bool IsNotEntryTagRecent()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string keyString = profileId + "report_tag_date";
		
		if (PlayerPrefs.HasKey(keyString) == false)
			return false;

		DateTime memDay = DateTime.Parse(PlayerPrefs.GetString(keyString));
		DateTime today = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();
		if ((today - memDay).Days < RECENT_DAY)
			return false;

		return true;
	}

	public bool IsNotEntryIntellRecent()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string keyString = profileId + "report_intell_date";
		
		if (PlayerPrefs.HasKey(keyString) == false)
			return false;

		DateTime memDay = DateTime.Parse(PlayerPrefs.GetString(keyString));
		DateTime today = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();
		if ((today - memDay).Days < RECENT_DAY)
			return false;

		return true;
	}

	public bool IsNotEntryThemeRecent()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string keyString = profileId + "report_theme_date";
		
		if (PlayerPrefs.HasKey(keyString) == false)
			return false;

		DateTime memDay = DateTime.Parse(PlayerPrefs.GetString(keyString));
		DateTime today = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();
		if ((today - memDay).Days < RECENT_DAY)
			return false;

		return true;
	}

	public bool IsCheckNewLearningCount()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		// A missing key reads as 0, so with nothing saved, a seven-day play count of 0 still
		// counts as seen.
		int checkCount = PlayerPrefs.GetInt(profileId + "ReportNew_StatisCount");
		ReportData data = ReportStaticManager.Instance.GetReportDataManager().GetReportDataByDay(7);

		if (checkCount == data.totalPlayCount)
			return false;

		return true;
	}

	public void SaveNewLearningCount()
	{
		ReportData data = ReportStaticManager.Instance.GetReportDataManager().GetReportDataByDay(7);
		// Storing the current total makes IsCheckNewLearningCount return false until the seven-day
		// total changes.
		PlayerPrefs.SetInt(PritevioPlatform.GetAccountManager().GetProfileManager().
		                   GetCurrentSelectProfileId() + "ReportNew_StatisCount", data.totalPlayCount);
	}

	/// <summary>
	/// Same snapshot rule as the play count, applied here to the seven-day sentence total and below
	/// to play time.
	/// </summary>
	public bool IsCheckNewSentence()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		int checkCount = PlayerPrefs.GetInt(profileId + "ReportNew_StatisSentence");
		ReportData data = ReportStaticManager.Instance.GetReportDataManager().GetReportDataByDay(7);
		
		if (checkCount == data.totalSentenceCount)
			return false;
		
		return true;
	}
	
	public void SaveNewSentence()
	{
		ReportData data = ReportStaticManager.Instance.GetReportDataManager().GetReportDataByDay(7);
		PlayerPrefs.SetInt(PritevioPlatform.GetAccountManager().GetProfileManager().
		                   GetCurrentSelectProfileId() + "ReportNew_StatisSentence", data.totalSentenceCount);
	}

	public bool IsCheckNewLearningTime()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		int checkCount = PlayerPrefs.GetInt(profileId + "ReportNew_StatisTime");
		ReportData data = ReportStaticManager.Instance.GetReportDataManager().GetReportDataByDay(7);
		
		if (checkCount == data.totalPlayTime)
			return false;
		
		return true;
	}

	public void SaveNewLearningTime()
	{
		ReportData data = ReportStaticManager.Instance.GetReportDataManager().GetReportDataByDay(7);
		PlayerPrefs.SetInt(PritevioPlatform.GetAccountManager().GetProfileManager().
		                   GetCurrentSelectProfileId() + "ReportNew_StatisTime", data.totalPlayTime);
	}

	public bool IsCheckNewClearChapter()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		// Compared with the completed chapter count rather than with a seven-day total.
		int checkCount = PlayerPrefs.GetInt(profileId + "ReportNew_ThemeCompleteCount");
		int completeCount = ReportStaticManager.Instance.GetReportDataManager().GetCompleteChapterCount();
		
		if (checkCount == completeCount)
			return false;
		
		return true;
	}

	public void SaveNewClearChapter()
	{
		int completeCount = ReportStaticManager.Instance.GetReportDataManager().GetCompleteChapterCount();
		PlayerPrefs.SetInt(PritevioPlatform.GetAccountManager().GetProfileManager().
		                   GetCurrentSelectProfileId() + "ReportNew_ThemeCompleteCount", completeCount);
	}

	public bool IsCheckNewIntell()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		// Saved as a comma-joined list such as "10,20,5". A missing key gives an empty string,
		// which splits into one empty entry, so a live list of any other length counts as new.
		string checkPointStr = PlayerPrefs.GetString(profileId + "ReportNew_IntellExp");
		List<int> expList = ReportStaticManager.Instance.GetReportDataManager().GetIntellExpData();
        string[] checkPointArray = checkPointStr.Split(','); 
		
		if (checkPointArray.Length != expList.Count)
			return true;
		
		int savedPoint = 0;
		for (int i=0; i < expList.Count; i++)
		{
			// Entries that do not parse are skipped; the first parsed entry that differs, e.g. a
			// saved 20 against a live 25, makes the list new.
			if (int.TryParse(checkPointArray[i], out savedPoint))
				if (savedPoint != expList[i])
					return true;
		}
		return false;
	}

	public void SaveNewIntell()
	{
		List<int> expList = ReportStaticManager.Instance.GetReportDataManager().GetIntellExpData();
		// An empty list saves nothing, leaving any earlier snapshot in place.
		if (expList.Count <= 0)
			return;
		string saveStr = string.Empty;

		for (int i=0; i <expList.Count; i++)
		{
			if (i == 0)
				saveStr = expList[i].ToString();
			else
				saveStr += "," + expList[i];
		}
		PlayerPrefs.SetString(PritevioPlatform.GetAccountManager().GetProfileManager().
		                   GetCurrentSelectProfileId() + "ReportNew_IntellExp", saveStr);
	}

	public bool IsCheckNewReviewCard()
	{
		string profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
		string checkCardStr = PlayerPrefs.GetString(profileId + "ReportNew_ReviewCard");
        string[] checkCardArray = checkCardStr.Split(',');
		List<ReviewEpisodeData> recentData = ReportStaticManager.Instance.GetReportDataManager().GetReviewCardData();
		// With nothing saved, any review card at all counts as new.
		if (string.IsNullOrEmpty(checkCardStr))
		{
			if (recentData.Count <= 0)
				return false;
			else
				return true;
		}
		else
		{
			bool isNewCheck = false;
			// The first entry is the saved date and the rest are episode IDs. Age here is measured
			// with DateTime.Today, the device clock, not the platform time.
			DateTime strDate = DateTime.Parse(checkCardArray[0]);
			TimeSpan timeSpan = (DateTime.Today - strDate);

			// A snapshot 14 or more days old never reports new cards. Within that window, a card
			// is new when its ID is not a substring of the whole saved string.
			if (timeSpan.Days < 14)
			{
				for(int i=0; i < recentData.Count; i++)
				{
					if(checkCardStr.Contains(recentData[i].epiId) == false)
					{
						isNewCheck = true;
						break;
					}
				}		
			}
			return isNewCheck;
		}
	}

	public void SaveNewReviewCard()
	{
		List<ReviewEpisodeData> recentData = ReportStaticManager.Instance.GetReportDataManager().GetReviewCardData();

		// Writes the date and then each episode ID after a comma, the layout IsCheckNewReviewCard
		// splits.
		string saveStr = DateTime.Today.ToShortDateString();
		for (int i=0; i <recentData.Count; i++)
		{
			saveStr += string.Format (",{0}", recentData[i].epiId);
		}
		PlayerPrefs.SetString(PritevioPlatform.GetAccountManager().GetProfileManager().
		                      GetCurrentSelectProfileId() + "ReportNew_ReviewCard", saveStr);
	}
}
