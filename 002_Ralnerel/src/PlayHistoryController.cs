/*
 * Caches play history records per profile id and answers progress questions, mostly for the
 * currently selected profile. SetPlayHistoryDataArray stores the raw array in
 * dictionaryPlayHistory and then builds arrangePlayHistoryDic, a per-profile map holding one
 * record per episode, which IsCategoryComplete and SaveOriginPlayHistory read. Most queries look
 * up the selected profile id through the profile manager on each call, so they follow whichever
 * profile is selected at that moment. originPlayHistoryDic holds a per-episode chapter progress
 * baseline taken by SaveOriginPlayHistory, which HaveUpdateDataOfEpisode later compares against
 * current progress to spot new progress. The daily play counter lives in PlayerPrefs, not in these
 * dictionaries.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayHistoryController : MonoBehaviour {

	/// <summary>
	/// Raw history arrays keyed by profile id, replaced whole per profile by
	/// SetPlayHistoryDataArray.
	/// </summary>
	private Dictionary<string, PlayHistoryData[]> dictionaryPlayHistory = new Dictionary<string, PlayHistoryData[]>();

    public RecommendController recommendController;
    /// <summary>
    /// Filled lazily in GetEpisodeChapterProgress and GetChapterHistoryCompleteDataByEpisode,
    /// though both still fetch the controller through PritevioPlatform for their lookups.
    /// </summary>
    private SequenceDataController sequenceDataController;

    /// <summary>
    /// Per profile, maps episode id to one chosen record and is built only by
    /// ArrangePlayHistoryData, so a profile missing here makes IsCategoryComplete return false and
    /// SaveOriginPlayHistory do nothing.
    /// </summary>
    private Dictionary<string, Dictionary<string, PlayHistoryData>> arrangePlayHistoryDic = new Dictionary<string, Dictionary<string, PlayHistoryData>>();

	/// <summary>
	/// Episode id to chapter progress baseline, 0 to 3; ResetPritevioPlatform leaves it alone, only
	/// ClearOriginPlayHistory and RemoveOriginData shrink it.
	/// </summary>
	private Dictionary<string, int> originPlayHistoryDic = new Dictionary<string, int>();

	/// <summary>
	/// Drops cached history for every profile, so queries find nothing until
	/// SetPlayHistoryDataArray runs again.
	/// </summary>
	public void ResetPritevioPlatform()
	{
		dictionaryPlayHistory.Clear();
		arrangePlayHistoryDic.Clear();
	}
	
	/// <summary>
	/// Sums record counts across every profile the profile manager holds; profiles without cached
	/// history add zero, so profiles with 4, none and 2 records give 6.
	/// </summary>
	public int TotalAccountPlayHistoryCount()
	{
		ProfileData[] pd = PritevioPlatform.GetAccountManager().GetProfileManager().LoadProfileBundle();
		PlayHistoryData[] phd;
		int value= 0;
		for(int i = 0 ; i < pd.Length ; ++i)
		{
			phd = GetPlayHistoryDataBundle(pd[i].pf_id);
			if(phd != null)
			{
				value += phd.Length;
			}
		}

		return value;
	}

	/// <summary>
	/// Returns the cached array itself, not a copy, or null when the profile has no entry, so
	/// callers must check for null.
	/// </summary>
	public PlayHistoryData[] GetPlayHistoryDataBundle(string profileId)
	{
		if(dictionaryPlayHistory.ContainsKey(profileId))
		{
            return dictionaryPlayHistory[profileId];
		}
		
		return null;
	}

	/// <summary>
	/// A null array is ignored, leaving any earlier history for that profile in place; otherwise
	/// the entry is replaced and the per-episode map rebuilt.
	/// </summary>
	public void SetPlayHistoryDataArray(string profileId, PlayHistoryData[] playHistoryDataArray)
	{
		if (playHistoryDataArray != null) {
			if (dictionaryPlayHistory.ContainsKey (profileId)) {
				dictionaryPlayHistory.Remove (profileId);
				dictionaryPlayHistory.Add (profileId, playHistoryDataArray);
			} else {
				dictionaryPlayHistory.Add (profileId, playHistoryDataArray);
			}

            ArrangePlayHistoryData(profileId, playHistoryDataArray);
		}
	}

    /// <summary>
    /// Walks records in order, keeping the first record per episode id; a later duplicate replaces
    /// it only when the kept record's distinct chapter count is at least GetEpisodeChapterProgress
    /// for that episode. That progress is read for the selected profile, not for profileId. The
    /// finished map replaces any earlier one for the profile.
    /// </summary>
    public void ArrangePlayHistoryData(string profileId, PlayHistoryData[] playHistoryDataArray)
    {
        string epId = string.Empty;
        Dictionary<string, PlayHistoryData> dic = new Dictionary<string, PlayHistoryData>();
        for (int i = 0; i < playHistoryDataArray.Length; i++)
        {
            epId = playHistoryDataArray[i].episodeId;
            if (dic.ContainsKey(epId))
            {
                // Example: the kept record holds chapters 1 and 2, giving 2, and progress is 2, so
                // 2 >= 2 and the later record takes its place.
                if (dic[epId].GetCompleteChapterCount() >= this.GetEpisodeChapterProgress(epId))
                {
                    dic[epId] = playHistoryDataArray[i];
                    continue;
                }
            }
            else
            {
                dic.Add(epId, playHistoryDataArray[i]);
            }
        }

        if (arrangePlayHistoryDic.ContainsKey(profileId))
        {
            arrangePlayHistoryDic[profileId] = dic;
        }
        else
        {
            arrangePlayHistoryDic.Add(profileId, dic);
        }
    }

	public PlayHistoryData GetTargetEpIdPlayHistoryData(string profileId, string epId)
	{
		return new PlayHistoryData();
	}

	/// <summary>
	/// Returns the first record of the selected profile whose episodeId matches; with no match or
	/// no history it returns a default struct whose fields are null or zero.
	/// </summary>
	public PlayHistoryData GetTargetEpIdPlayHistoryData(string epId)
	{
		string profileID = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();

		if(dictionaryPlayHistory == null)
		{
			return new PlayHistoryData();
		}
		
		if(dictionaryPlayHistory.ContainsKey(profileID))
		{
			PlayHistoryData[] tempPlayHistoryDataArray;
			if(dictionaryPlayHistory.TryGetValue(profileID, out tempPlayHistoryDataArray))
			{
				for(int i = 0 ; i < tempPlayHistoryDataArray.Length ; ++i)
				{	
					if(tempPlayHistoryDataArray[i].episodeId == epId)
					{
						return tempPlayHistoryDataArray[i];
					}
				}
			}
		}
		
		return new PlayHistoryData();
	}

	/// <summary>
	/// True when any record of the selected profile names the episode; a single record counts,
	/// whatever chapters it holds.
	/// </summary>
	public bool IsEpisodeComplete(string epId)
	{
		string profileID = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();

		if(dictionaryPlayHistory.ContainsKey(profileID))
		{
			PlayHistoryData[] tempPlayHistoryDataArray;
			if(dictionaryPlayHistory.TryGetValue(profileID, out tempPlayHistoryDataArray))
			{
				for(int i = 0 ; i < tempPlayHistoryDataArray.Length ; ++i)
				{	
					if(tempPlayHistoryDataArray[i].episodeId == epId)
					{
						return true;
					}
				}
			}
			return false;
		}
		
		return false;
	}
    
    /// <summary>
    /// Same test as the one-argument overload, for an explicit profile id.
    /// </summary>
    public bool IsEpisodeComplete(string epId, string profileId)
    {
        if (dictionaryPlayHistory.ContainsKey(profileId) == false)
        {
            return false;
        }
        PlayHistoryData[] tempPlayHistoryDataArray;
        if (dictionaryPlayHistory.TryGetValue(profileId, out tempPlayHistoryDataArray))
        {
            for (int i = 0; i < tempPlayHistoryDataArray.Length; ++i)
            {
                if (tempPlayHistoryDataArray[i].episodeId == epId)
                {
                    return true;
                }
            }
        }
        return false;
    }

	/// <summary>
	/// Recomputes chapterProgressCount on the first matching record and returns it. Because the
	/// call runs on the array element itself, the count is also updated in the cached array.
	/// </summary>
	public int GetCompleteChapter(string epId, string profileId)
	{
		if(dictionaryPlayHistory.ContainsKey(profileId) == false)
		{
			return 0;
		}

		PlayHistoryData[] tempPlayHistoryDataArray;
		if(dictionaryPlayHistory.TryGetValue(profileId, out tempPlayHistoryDataArray))
		{
			for(int i = 0 ; i < tempPlayHistoryDataArray.Length ; ++i)
			{	
				if(tempPlayHistoryDataArray[i].episodeId == epId)
				{
					tempPlayHistoryDataArray[i].SetChapterProgressCount();
					return tempPlayHistoryDataArray[i].chapterProgressCount;
				}
			}
		}
		
		return 0;
   }

   /// <summary>
   /// Counts distinct chapter ids recorded for the episode by the selected profile, capped at 3,
   /// over every record matching both the episode and its table category. stringResult gains each
   /// id not already contained in it, and its length is the result, so the count equals the number
   /// of ids only while each id is one character. Example: chapters 1, 1, 2 give "1", then "12",
   /// then nothing new, so 2.
   /// </summary>
   public int GetEpisodeChapterProgress(string epId)
   {
       if (sequenceDataController == null)
           sequenceDataController = PritevioPlatform.GetTableData().GetSequenceDataController();

       string cateId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(epId);

       string profileID = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();

       PlayHistoryData[] phd = GetPlayHistoryDataBundle(profileID);
       string stringResult = string.Empty;
       // No history for the selected profile means zero progress.
       if (phd == null)
           return 0;

       for (int i = 0; i < phd.Length; i++)
       {
           // Records whose category differs from the episode's table category are skipped even
           // when the episode id matches.
           if (phd[i].categoryId != cateId)
               continue;
           if (phd[i].episodeId == epId)
           {
               for (int j = 0; j < phd[i].chapterHistoryBundle.Length; j++)
               {
                   stringResult += phd[i].IsCheckChapterId(stringResult);
                   // Stops at three, so a fourth distinct chapter never raises the result.
                   if (stringResult.Length >= 3)
                       return 3;
               }
           }
       }
       return stringResult.Length;
   }

   /// <summary>
   /// Resets the daily play count when the stored date string differs from today's short date; with
   /// no stored date the default is today, so nothing resets. Dates are compared as
   /// culture-formatted strings.
   /// </summary>
   public void QuestTotalPlayCheck()
   {
       string temp = System.DateTime.Today.ToShortDateString();
       string tempCategory = PlayerPrefs.GetString("EpisodeTotalPlayDate", System.DateTime.Today.ToShortDateString());
       if (temp != tempCategory)
       {
           PlayerPrefs.SetInt("EpisodeTotalPlayCount", 0);
       }
   }

   /// <summary>
   /// On a date mismatch the count is reset to zero and this play is not added; otherwise the count
   /// grows by one.
   /// </summary>
   public void QuestTotalPlayAdd()
   {
       string temp = System.DateTime.Today.ToShortDateString();
       string tempCategory = PlayerPrefs.GetString("EpisodeTotalPlayDate", System.DateTime.Today.ToShortDateString());
       if (temp != tempCategory)
       {
           PlayerPrefs.SetInt("EpisodeTotalPlayCount", 0);
           return;
       }

       int value = PlayerPrefs.GetInt("EpisodeTotalPlayCount", 0);
       ++value;
       PlayerPrefs.SetInt("EpisodeTotalPlayCount", value);
   }

   public void QuestCompleteLevelPlayAtleastOneEpisode(string epId)
   {
       if (string.IsNullOrEmpty(epId))
       {
           return;
       }
   }

    /// <summary>
    /// True only when every table category has at least one rotation reward for the selected
    /// profile; an empty category table gives true.
    /// </summary>
    public bool IsAllComplete()
    {
        int tempRotationRewardCount = 0;
        CategoryData[] cd = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryDataBundle();
        for (int i = 0; i < cd.Length; i++)
        {
            tempRotationRewardCount = PritevioPlatform.AccountManager.RotationDataController.GetCategoryRotationRewardCount(PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId(), cd[i].category_id);
            if (tempRotationRewardCount < 1)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// A category is complete when each of its table episodes has a record in the arranged map for
    /// the selected profile; a category with no episodes is complete, but a profile without an
    /// arranged map never is.
    /// </summary>
    public bool IsCategoryComplete(string categoryID)
    {
        string profileId = PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId();
        if (arrangePlayHistoryDic.ContainsKey(profileId))
        {
            Dictionary<string, PlayHistoryData> pHD = arrangePlayHistoryDic[profileId];
            SequenceEpisodeData[] sed = PritevioPlatform.GetTableData().GetSequenceDataController().GetEpisodeIdAtCategoryId(categoryID);
            for (int i = 0; i < sed.Length; i++)
            {
                if (pHD.ContainsKey(sed[i].episode_id) == false)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Copies the selected profile's records, sorts them by number ascending and returns the last,
    /// the one with the highest number; empty string when there are none.
    /// </summary>
    public string FindLastPlayEpisodeId()
    {
        List<PlayHistoryData> phds = new List<PlayHistoryData>();
        if (dictionaryPlayHistory.ContainsKey(PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId()))
        {
            phds.AddRange(dictionaryPlayHistory[PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId()]);
        }

        if (phds.Count <= 0)
        {
            return string.Empty;
        }

        phds.Sort(Compare);

        return phds[phds.Count - 1].episodeId;
    }

    /// <summary>
    /// Returns the first category in table order that has an episode without a record or has no
    /// rotation reward yet; empty string when all pass.
    /// </summary>
    public string FindNotCompleteCategory()
    {
        CategoryData[] cd = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryDataBundle();
        int tempRotationRewardCount = 0;
        for (int i = 0; i < cd.Length; i++)
        {
            tempRotationRewardCount = PritevioPlatform.AccountManager.RotationDataController.GetCategoryRotationRewardCount(PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId(), cd[i].category_id);
            if (IsCategoryComplete(cd[i].category_id) == false || tempRotationRewardCount < 1)
            {
                return cd[i].category_id;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// First episode of the category in table order with no record for the selected profile, or
    /// empty string.
    /// </summary>
    public string FindNotLearningEpiIdOfCategory(string categoryId)
    {
        SequenceEpisodeData[] sed = PritevioPlatform.GetTableData().GetSequenceDataController().GetEpisodeIdAtCategoryId(categoryId);
        for (int i = 0; i < sed.Length; i++ )
        {
            if (IsEpisodeComplete(sed[i].episode_id) == false)
            {
                return sed[i].episode_id;
            }
        }
        return string.Empty;
    }
	
	public void ClearOriginPlayHistory()
	{
		originPlayHistoryDic.Clear();
	}
	
	/// <summary>
	/// Saves the progress baseline for an episode: 0 when the arranged map has no record for it,
	/// else its current chapter progress. When the selected profile has no arranged map, no
	/// baseline is saved and HaveUpdateDataOfEpisode reports false.
	/// </summary>
	public void SaveOriginPlayHistory(string epiId)
	{
        string profileId = PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId();
        if (arrangePlayHistoryDic.ContainsKey(profileId))
        {
            Dictionary<string, PlayHistoryData> pHD = arrangePlayHistoryDic[profileId];
            if (pHD.ContainsKey(epiId) == false)
            {
                originPlayHistoryDic[epiId] = 0;
            }
            else
            {
                originPlayHistoryDic[epiId] = GetEpisodeChapterProgress(epiId);
            }
        }
	}
	
	/// <summary>
	/// True when any episode of the category has progressed past its saved baseline.
	/// </summary>
	public bool HaveUpdateDataOfCategory(string categoryId)
	{
        SequenceEpisodeData[] sed = PritevioPlatform.GetTableData().GetSequenceDataController().GetEpisodeIdAtCategoryId(categoryId);
        for (int i = 0; i < sed.Length; i++)
        {
            if (HaveUpdateDataOfEpisode(sed[i].episode_id))
            {
                return true;
            }
        }

        return false;
	}
	
	/// <summary>
	/// Episodes without a baseline never count as updated. Example: baseline 1 and current progress
	/// 2 give true; equal or lower progress gives false.
	/// </summary>
	public bool HaveUpdateDataOfEpisode(string epId)
	{
		if(originPlayHistoryDic.ContainsKey(epId) == false)
		{
            return false;
		}

		int tempCurrentProgress = GetEpisodeChapterProgress(epId);
		int tempOriginProgress = originPlayHistoryDic[epId];

		if(tempCurrentProgress > tempOriginProgress)
		{
             return true;
		}
		
		return false;
	}
	
	public void RemoveOriginData(string epiId)
	{
		if(originPlayHistoryDic.ContainsKey(epiId))
		{
            originPlayHistoryDic.Remove(epiId);
		}
	}
	
	/// <summary>
	/// A missing baseline reads as 0, the same as an unplayed episode.
	/// </summary>
	public int GetOriginProgressCount(string epiId)
	{
		if(originPlayHistoryDic.ContainsKey(epiId) == false)
		{
			return 0;
		}

		return originPlayHistoryDic[epiId];
	}

    /// <summary>
    /// Orders by number ascending, for FindLastPlayEpisodeId.
    /// </summary>
    private int Compare(PlayHistoryData a, PlayHistoryData b)
    {
        return a.number.CompareTo(b.number);
    }
    public RecommendController GetRecommendController()
    {
        return this.recommendController;
    }

	/// <summary>
	/// Returns three flags, one per chapter 1 to 3, set from chapter ids of records matching the
	/// episode and its category for the selected profile; ids outside 1 to 3 are ignored.
	/// </summary>
	public bool[] GetChapterHistoryCompleteDataByEpisode(string epId)
	{
		bool[] tempCheckComplete = new bool[3];
        for (int i = 0; i < tempCheckComplete.Length; ++i )
        {
            tempCheckComplete[i] = false;
        }

        if (sequenceDataController == null)
            sequenceDataController = PritevioPlatform.GetTableData().GetSequenceDataController();

        string cateId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(epId);

        string profileID = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();

        PlayHistoryData[] phd = GetPlayHistoryDataBundle(profileID);
        if (phd != null && phd.Length > 0)
        {
            for (int i = 0; i < phd.Length; i++)
            {
                if (phd[i].categoryId != cateId)
                    continue;
                if (phd[i].episodeId == epId)
                {
                    for (int j = 0; j < phd[i].chapterHistoryBundle.Length; j++)
                    {
                        // Chapter id "2" maps to index 1; int.Parse throws FormatException on a
                        // non-numeric id, where GetCompleteChapterCount uses TryParse instead.
                        int tempChapter = int.Parse(phd[i].chapterHistoryBundle[j].chapterId) - 1;
                        if (tempChapter >= 0 && tempChapter < 3)
                        {
                            tempCheckComplete[tempChapter] = true;
                        }
                    }
                }
            }
        }

        return tempCheckComplete;
	}
}
