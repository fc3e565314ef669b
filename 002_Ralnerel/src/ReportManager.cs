/*
 * Builds per-profile play reports from local play history and caches them in dictionaries that the
 * public getters read. SetupReportData drives the work: on the first main landing it computes the
 * eight-week calendar and fills every profile, otherwise it fills only the currently selected
 * profile. The per-profile steps run in a fixed order because each one reads a cache filled by an
 * earlier step: the personal top-eight ranking feeds the ranking tag, and the 60-day report feeds
 * the weekly breakdown. Init must run first, because the builders look up episodes through the
 * controllers it stores. AddIntellExp separately accumulates intelligence experience per profile.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ReportManager : MonoBehaviour {

	private EpisodeDataController episodeDataController;
	private CategoryDataController categoryDataController;
	private SequenceDataController sequenceDataController;
	/// <summary>
	/// Scratch weight that AddIntellExp sets for each call before scaling the episode values.
	/// </summary>
	private float calculateNum;

	/// <summary>
	/// Entries have the form "startDate,calendarNumber". The array is filled only on the first
	/// landing and read by SetReportWeekData.
	/// </summary>
	private string[] weekBundle;
	
	private Dictionary<string,IntellExpData> dictionaryIntellExpData = new Dictionary<string,IntellExpData>();
	/// <summary>
	/// Keyed by profileId + "_" + dayNum; for example, "p1_7" holds the 7-day report.
	/// </summary>
	private Dictionary<string, ReportData> dictionaryReportData = new Dictionary<string, ReportData> ();

	/// <summary>
	/// Personal rankings stored by profile id and lists stored by country through SetRankData share
	/// this dictionary, so the two kinds of key must not collide.
	/// </summary>
	private Dictionary<string,List<PlayTopRankData>> dicPlayTopRank = new Dictionary<string, List<PlayTopRankData>>();
	private Dictionary<string,List<PlayHistoryData>> dicPlayHistoryData = new Dictionary<string, List<PlayHistoryData>>();
	private Dictionary<string,RankingTagData> dicRankingTagData = new Dictionary<string, RankingTagData>();

	private Dictionary<string,List<ReportWeekData>> dicReportWeekData = new Dictionary<string, List<ReportWeekData>>();

	/// <summary>
	/// The key is the profile id and episode id concatenated. The value counts how many times that
	/// pair has earned experience, up to 10.
	/// </summary>
	private Dictionary<string,int> dicTargetEpExpDuplicateCheck = new Dictionary<string, int>();
	
	//유저의 히스토리데이터를 기준으로 Rank를 뽑아낸다.
	private Dictionary<string,int> dicMyTopRank = new Dictionary<string,int>();
	
	public bool IsProfileReportData()
	{
		PlayHistoryData[] bundle = PritevioPlatform.GetAccountManager().PlayHistoryController.GetPlayHistoryDataBundle (PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId());
		if(bundle != null)
		{
			if(bundle.Length > 0)
				return true;
			else
				return false;
		}
		else
		{
			return false;
		}
	}
	
	public bool IsProfileReportData(string profileId)
	{
		PlayHistoryData[] bundle = PritevioPlatform.GetAccountManager().PlayHistoryController.GetPlayHistoryDataBundle (profileId);
		if(bundle != null)
		{
			if(bundle.Length > 0)
				return true;
			else
				return false;
		}
		else
		{
			return false;
		}
	}

	public void SetupReportData()
	{
		ProfileData[] profileData = PritevioPlatform.AccountManager.ProfileManager.LoadProfileBundle ();
		string profileId = PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId ();

		// 부팅 처음일때
		if( SystemGlobal.firstMainLanding == true )
		{
			// weekBundle is assigned only on this path, so later calls through the else branch
			// reuse the weeks computed at first landing.
			SetReportWeekDataOfCalendar();
			
			for(int i = 0; i < profileData.Length; ++i)
			{
				// The ranking tag reads the top-rank list stored by SetMyTopPlayRank, so that call
				// must come first.
				SetMyTopPlayRank( profileData[i].pf_id );
				SetRankingTag( profileData[i].pf_id );
				SetReportData(profileData[i].pf_id,7);
				SetReportData(profileData[i].pf_id,14);
				SetReportData(profileData[i].pf_id,60);
				// This reads the cached 60-day report, so it must follow SetReportData(…, 60).
				SetReportWeekData(profileData[i].pf_id,60);
			}

			
			ApiRequestPlayTopRank allDayRank		= new ApiRequestPlayTopRank("8", true, GlobalRankApiResultCallback);
			PritevioPlatform.ApiRequestController.PostRequest( allDayRank );
			
			ApiRequestPlayTopRank myCountryRank		= new ApiRequestPlayTopRank("8", false, MyCountryRankApiResultCallback);
			PritevioPlatform.ApiRequestController.PostRequest( myCountryRank );
		}
		else
		{
			SetMyTopPlayRank( profileId );
			SetRankingTag( profileId );
			SetReportData(profileId,7);
			SetReportData(profileId,14);
			SetReportData(profileId,60);
			SetReportWeekData(profileId,60);
		}
	}

	private void GlobalRankApiResultCallback(ApiResultData aRd)
	{
		
	}

	private void MyCountryRankApiResultCallback(ApiResultData aRd)
	{

	}
	
	public ReportData GetReportData(string profileId, int dayNum)
	{
		string key = profileId + "_" + dayNum.ToString();
		ReportData returnData = new ReportData ();
		returnData.Setup ();
		if(dictionaryReportData.ContainsKey(key))
		{
			returnData = dictionaryReportData[key];
		}
		return returnData;
	}
	
	public RankingTagData GetRankingTagData(string profileId)
	{
		RankingTagData returnData = new RankingTagData (profileId);
		if (dicRankingTagData.ContainsKey (profileId))
		{
			returnData = dicRankingTagData[profileId];
		}
		return returnData;
	}
	
	public List<PlayTopRankData> GetTopRankData(string rankKey)
	{
		List<PlayTopRankData> resultData = new List<PlayTopRankData> ();
		if (dicPlayTopRank.ContainsKey (rankKey))
		{
			resultData = dicPlayTopRank[rankKey];
		}
		return resultData;
	}
	
	public IntellExpData GetIntellExpData(string profileId)
	{
		IntellExpData returnData = new IntellExpData ();
		if (dictionaryIntellExpData.ContainsKey (profileId))
		{
			returnData = dictionaryIntellExpData[profileId];
		}
		return returnData;
	}
	
	public List<ReportWeekData> GetReportWeekDataList(string profileId)
	{
		List<ReportWeekData> returnData = new List<ReportWeekData> ();
		if (dicReportWeekData.ContainsKey (profileId)) 
		{
			returnData = dicReportWeekData[profileId];
		}
		return returnData;
	}
	
	private void SetReportWeekDataOfCalendar()
	{
		// Asks the calendar for eight weeks relative to the platform's current date.
		weekBundle = CalendarController.Calendar.GetWeekList(PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime(), 8);
	}
	
	private void SetReportWeekData(string profileId,int totalDay)
	{
		// This goes through the platform's ReportManager rather than this object's own dictionary,
		// which assumes they are the same instance.
		ReportData reportData = PritevioPlatform.ReportManager.GetReportData (profileId,totalDay);
		
		List<ReportWeekData> addReportWeekData = new List<ReportWeekData> ();
		for( int i = 0; i < weekBundle.Length; ++i )
		{
			ReportWeekData reportWeekData = new ReportWeekData(profileId);
			string[] splitData = weekBundle[i].Split(',');
			// The first field is parsed as a date and the second as the week's calendar number. A
			// malformed entry throws.
			reportWeekData.weekStartDate = DateTime.Parse( splitData[0] );
			reportWeekData.weekCalenderNum = int.Parse( splitData[1] );

			// With no history list, the method returns before anything is stored, so any earlier
			// weekly list for the profile stays.
			if( reportData.playHistoryDataList == null )
			return;

			foreach( PlayHistoryData playHistoryData in reportData.playHistoryDataList)
			{
				DateTime busanReportTime = DateTime.Parse(playHistoryData.endDatetime);
				
				//날짜별로 다시 검색해서 플레이 타임에 문장의 갯수를 더해준다.
				if(reportWeekData.IsWeekCalenderNum(busanReportTime))
				{
					reportWeekData.playHistoryDataList.Add(playHistoryData);
					reportWeekData.totalPlayCount++;
					reportWeekData.totalPlayTime += int.Parse(playHistoryData.totalPlayTime);
					
					// Sentences of an episode are counted once per week, however many times it was
					// played that week.
					if(reportWeekData.IsEpSentenceOverlap(playHistoryData.episodeId) == false)
					{
						EpisodeData episodeData = episodeDataController.GetEpisodeData(playHistoryData.episodeId);
						int epTotalSentence = 0;
						// An unparsable sentence count adds 0.
						int.TryParse(episodeData.no_sentence, out epTotalSentence);
						
						reportWeekData.totalSentenceCount += epTotalSentence;
					}
				}
			}

			addReportWeekData.Add(reportWeekData);
		}
		
		if( dicReportWeekData.ContainsKey( profileId ) )
		{
			dicReportWeekData.Remove(profileId);
			dicReportWeekData.Add(profileId, addReportWeekData);
		}
		else
		{
			dicReportWeekData.Add(profileId, addReportWeekData);
		}
	}

	
	public void SetRankData(string country, List<PlayTopRankData> playTopRankDataList)
	{
		if (dicPlayTopRank.ContainsKey (country)) {
			dicPlayTopRank.Remove (country);
			dicPlayTopRank.Add (country, playTopRankDataList);
		} else {
			dicPlayTopRank.Add(country, playTopRankDataList);
		}
	}
	
	private void SetReportData(string profileId, int dayNum)
	{
		PlayHistoryData[] playHistoryBundle = PritevioPlatform.AccountManager.PlayHistoryController.GetPlayHistoryDataBundle (profileId);

		List<PlayHistoryData> sortBundle = new List<PlayHistoryData> ();
		
		ReportData reportDatas = new ReportData ();
		reportDatas.Setup ();
		reportDatas.profileId = profileId;
		reportDatas.selectTotalDay = dayNum;
		
		EpisodeData episodeData;

		// Traced: for dayNum 7, resultDay is 6, and the filter below keeps entries whose
		// GetResultLastDay is 0 to 5. Negative values are always excluded.
		int resultDay = dayNum - 1;
		if (resultDay < 0) {
			//그냥 0으로 보정;
			resultDay = 0;
		}

		for (int i=0;i<playHistoryBundle.Length;i++) {
			int checkDate = playHistoryBundle[i].GetResultLastDay();
			if(checkDate <= resultDay-1 && checkDate>=0)
			{
				sortBundle.Add(playHistoryBundle[i]);
				episodeData = episodeDataController.GetEpisodeData(playHistoryBundle[i].episodeId);
				
				reportDatas.totalPlayCount++;
				// int.Parse throws if a history entry's play time is not an integer.
				reportDatas.totalPlayTime += int.Parse(playHistoryBundle[i].totalPlayTime);
				// Sentences are added once per distinct episode, while play count and time grow on
				// every entry.
				if(reportDatas.IsDuplicateCheck(episodeData.ep_id) == false)
				{
					int epTotalSentence = 0;
					int.TryParse(episodeData.no_sentence, out epTotalSentence);
					
					reportDatas.totalSentenceCount += epTotalSentence;
				}
			}
		}
		
		// Sorting by number and then reversing leaves the list in descending order of number.
		sortBundle.Sort(Compare);
		sortBundle.Reverse ();
		
		reportDatas.playHistoryDataList = sortBundle;
		
		string key = profileId + "_" + dayNum.ToString ();
		if( dictionaryReportData.ContainsKey( key ) )
		{
			dictionaryReportData.Remove(key);
			dictionaryReportData.Add(key, reportDatas);
		}
		else
		{
			dictionaryReportData.Add(key, reportDatas);
		}	
	}
	
	private void SetMyTopPlayRank(string profileId)
	{
		PlayHistoryData[] playHistoryBundle = PritevioPlatform.AccountManager.PlayHistoryController.GetPlayHistoryDataBundle (profileId);
		// The shared scratch dictionary is cleared for each profile so that counts never carry
		// over between profiles.
		dicMyTopRank.Clear ();
		for (int i=0; i<playHistoryBundle.Length; i++) {
			
			int checkDate = playHistoryBundle[i].GetResultLastDay();
			// Only an upper bound is checked here, so entries with a negative day value are also
			// counted.
			if(checkDate <= 60)
			{
				if(dicMyTopRank.ContainsKey(playHistoryBundle[i].episodeId))
				{
					int playNum = dicMyTopRank[playHistoryBundle[i].episodeId];
					playNum += 1;
					dicMyTopRank[playHistoryBundle[i].episodeId] = playNum;
				}
				else
				{
					dicMyTopRank.Add(playHistoryBundle[i].episodeId,1);
				}
			}
		}
		
		List<PlayTopRankData> islistData = new List<PlayTopRankData> ();
		
		foreach (KeyValuePair<string, int> pair in dicMyTopRank)
		{
			PlayTopRankData pData = new PlayTopRankData();
			pData.episodeId = pair.Key;
			pData.playCount = pair.Value;
			islistData.Add(pData);
		}
		
		// Ascending sort followed by Reverse gives descending play counts. List.Sort is unstable,
		// so the order among tied counts is not fixed.
		islistData.Sort (ComparePlayCount);
		islistData.Reverse ();
		
		// Keeps the top eight: with 11 episodes, removeNum is 3, and indexes 8 to 10 are removed.
		if(islistData.Count > 8)
		{
			int removeNum = islistData.Count - 8;
			islistData.RemoveRange(8, removeNum);
		}
		
		if (dicPlayTopRank.ContainsKey (profileId))
		{
			dicPlayTopRank.Remove(profileId);
			dicPlayTopRank.Add(profileId, islistData);
		}
		else
		{
			dicPlayTopRank.Add(profileId, islistData);
		}
	}
	
	int Compare(PlayHistoryData a,PlayHistoryData b)
	{
		return a.number.CompareTo(b.number);
	}
	
	int ComparePlayCount(PlayTopRankData a,PlayTopRankData b)
	{
		return a.playCount.CompareTo(b.playCount);
	}
	
	private void SetRankingTag(string profileId)
	{
		List<PlayTopRankData> bundle = GetTopRankData (profileId);
		
		if (dicRankingTagData.ContainsKey (profileId))
		{
			RankingTagData rankingTagData;
			dicRankingTagData.TryGetValue(profileId, out rankingTagData);
			
			// An existing tag object is reused, emptied and refilled from the current top-rank
			// list.
			rankingTagData.ListClear();
			rankingTagData.SetList(bundle);
			dicRankingTagData.Remove(profileId);
			dicRankingTagData.Add(profileId, rankingTagData);
		}
		else
		{
			RankingTagData rankingTagData = new RankingTagData(profileId);
			rankingTagData.SetList(bundle);
			dicRankingTagData.Add(profileId, rankingTagData);
		}
	}
	
	public void Init()
	{
		sequenceDataController = PritevioPlatform.GetTableData ().GetSequenceDataController ();
		episodeDataController = PritevioPlatform.GetTableData ().GetEpisodeDataController ();
		categoryDataController = PritevioPlatform.GetTableData ().GetCategoryDataController ();
	}

	public void AddIntellExp(string profileId, string epId, int chapterClearCount)
	{
		// The cap allows 10 awards per profile and episode. The first call stores 1, each later
		// call raises the count while it is below 10, and once it reaches 10 the next call returns
		// without awarding.
		if( dicTargetEpExpDuplicateCheck.ContainsKey( profileId + epId ) )
		{
			int epCount;
			if( dicTargetEpExpDuplicateCheck.TryGetValue(profileId + epId, out epCount) )
			{
				if( epCount < 10 )
				{
					epCount += 1;
					dicTargetEpExpDuplicateCheck.Remove(profileId + epId);
					dicTargetEpExpDuplicateCheck.Add(profileId + epId, epCount);
				}
				else
				{
					return;
				}
			}
		}
		else
		{
			dicTargetEpExpDuplicateCheck.Add(profileId + epId, 1);
		}		
		
		
		EpisodeData nowEpisodeData;
		nowEpisodeData = episodeDataController.GetEpisodeData (epId);
		
		calculateNum = 0f;
		
		// Clear-count weights are 1 → 0.3, 2 → 0.6 and 3 or more → 1.0. Zero or a negative count
		// gives 0 experience but still uses one of the 10 awards.
		if(chapterClearCount == 1)
		{
			calculateNum = 0.3f;
		}
		else if(chapterClearCount == 2)
		{
			calculateNum = 0.6f;
		}
		else if(chapterClearCount >= 3)
		{
			calculateNum = 1 * 1.0f;
		}
		
		if (dictionaryIntellExpData.ContainsKey (profileId))
		{
			PDebug.TalrerenLog ("0000 : " + profileId);
			
			IntellExpData intellReportData;
			if (dictionaryIntellExpData.TryGetValue (profileId, out intellReportData))
			{
				// Each product is truncated toward zero; for example, "7" with weight 0.3 gives
				// 2.1, which adds 2.
				intellReportData.exp_intell_0 += (int)(float.Parse (nowEpisodeData.pt_intell_0) * calculateNum);
				intellReportData.exp_intell_1 += (int)(float.Parse (nowEpisodeData.pt_intell_1) * calculateNum);
				intellReportData.exp_intell_2 += (int)(float.Parse (nowEpisodeData.pt_intell_2) * calculateNum);
				intellReportData.exp_intell_3 += (int)(float.Parse (nowEpisodeData.pt_intell_3) * calculateNum);
				intellReportData.exp_intell_4 += (int)(float.Parse (nowEpisodeData.pt_intell_4) * calculateNum);
				intellReportData.exp_intell_5 += (int)(float.Parse (nowEpisodeData.pt_intell_5) * calculateNum);
				intellReportData.exp_intell_6 += (int)(float.Parse (nowEpisodeData.pt_intell_6) * calculateNum);
				intellReportData.exp_intell_7 += (int)(float.Parse (nowEpisodeData.pt_intell_7) * calculateNum);
				intellReportData.exp_intell_8 += (int)(float.Parse (nowEpisodeData.pt_intell_8) * calculateNum);
				intellReportData.total_exp_intell += (int)(float.Parse (nowEpisodeData.pt_intell_all) * calculateNum);
				dictionaryIntellExpData.Remove(profileId);
				dictionaryIntellExpData.Add(profileId, intellReportData);
			}else{
				PDebug.TalrerenLog ("111111 : " + profileId);
			}
			
		}
		else
		{
			IntellExpData intellData = new IntellExpData();
			intellData.exp_intell_0 += (int)(float.Parse (nowEpisodeData.pt_intell_0) * calculateNum);
			intellData.exp_intell_1 += (int)(float.Parse (nowEpisodeData.pt_intell_1) * calculateNum);
			intellData.exp_intell_2 += (int)(float.Parse (nowEpisodeData.pt_intell_2) * calculateNum);
			intellData.exp_intell_3 += (int)(float.Parse (nowEpisodeData.pt_intell_3) * calculateNum);
			intellData.exp_intell_4 += (int)(float.Parse (nowEpisodeData.pt_intell_4) * calculateNum);
			intellData.exp_intell_5 += (int)(float.Parse (nowEpisodeData.pt_intell_5) * calculateNum);
			intellData.exp_intell_6 += (int)(float.Parse (nowEpisodeData.pt_intell_6) * calculateNum);
			intellData.exp_intell_7 += (int)(float.Parse (nowEpisodeData.pt_intell_7) * calculateNum);
			intellData.exp_intell_8 += (int)(float.Parse (nowEpisodeData.pt_intell_8) * calculateNum);
			intellData.total_exp_intell += (int)(float.Parse (nowEpisodeData.pt_intell_all) * calculateNum);
			dictionaryIntellExpData.Add(profileId, intellData);
		}
	}
}
