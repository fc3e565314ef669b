/*
 * Per-profile caches of rotation reward history and rotation progress, each replaced whole by its
 * setter. Reward counts per category feed completion checks here and in PlayHistoryController, and
 * pairing them with IsCategoryComplete tells whether a finished category still lacks a reward.
 * ResetPritevioPlatform clears only the reward history; progress data stays.
 */
using UnityEngine;
using System.Collections.Generic;

public class RotationDataController : MonoBehaviour
{	
    private Dictionary<string, RotationRewardData[]> dictionaryRotationRewardHistory = new Dictionary<string, RotationRewardData[]>();
    private Dictionary<string, RotationProgressData[]> dictionaryRotationPlayData = new Dictionary<string, RotationProgressData[]>();

    /// <summary>
    /// Exposes the live dictionary, so callers can change its contents.
    /// </summary>
    public Dictionary<string, RotationRewardData[]> DictionaryRotationRewardHistory
    {
        get
        {
            return dictionaryRotationRewardHistory;
        }
    }

    public void ResetPritevioPlatform()
    {
        dictionaryRotationRewardHistory.Clear();
    }

	/// <summary>
	/// Replaces any earlier array for the profile with the one given.
	/// </summary>
	public void SetRotationPlayList(string profileId, RotationProgressData[] rotationProgressDataBundle)
	{
		if(dictionaryRotationPlayData.ContainsKey(profileId))
        {
			dictionaryRotationPlayData.Remove(profileId);
			dictionaryRotationPlayData.Add(profileId, rotationProgressDataBundle);
		}
        else
        {
			dictionaryRotationPlayData.Add(profileId, rotationProgressDataBundle);
		}
	}

	public void SetRotationRewardHistory(string profileId, RotationRewardData[] rotationRewardDataBundle)
	{
        if (dictionaryRotationRewardHistory.ContainsKey(profileId))
        {
            dictionaryRotationRewardHistory.Remove(profileId);
            dictionaryRotationRewardHistory.Add(profileId, rotationRewardDataBundle);
        }
        else
        {
            dictionaryRotationRewardHistory.Add(profileId, rotationRewardDataBundle);
        }
	}

	/// <summary>
	/// Returns the flag array of the first matching episode, the same array rather than a copy, or
	/// three false flags when nothing matches.
	/// </summary>
	public bool[] GetRotationPlayOfEpisode(string profileId, string epId)
	{
		bool[] isRotationPlayAlready = new bool[3];
		if(dictionaryRotationPlayData.ContainsKey(profileId))
        {
            RotationProgressData[] tempRotationPlayData = dictionaryRotationPlayData[profileId];
            for (int i = 0; i < tempRotationPlayData.Length; i++)
            {
                if(tempRotationPlayData[i].episodeId == epId)
                {
                    isRotationPlayAlready = tempRotationPlayData[i].chpaterComplete;
					return isRotationPlayAlready;
                }
            }
		}
		return isRotationPlayAlready;
	}
	
	/// <summary>
	/// One flag array per progress entry of the category, in stored order; an empty list when the
	/// profile has no data.
	/// </summary>
	public List<bool[]> GetRotationPlayOfCategory(string profileId, string categoryId)
	{
		List<bool[]> isRotationPlayAlready = new List<bool[]>();
		if(dictionaryRotationPlayData.ContainsKey(profileId))
        {
            RotationProgressData[] tempRotationPlayData = dictionaryRotationPlayData[profileId];
			for(int i = 0 ; i < tempRotationPlayData.Length ; i++)
            {
				if(tempRotationPlayData[i].categoryId == categoryId)
                {
					isRotationPlayAlready.Add(tempRotationPlayData[i].chpaterComplete);
                }
            }
		}
		return isRotationPlayAlready;
	}
	
	/// <summary>
	/// Counts reward entries for the category; a profile with no history gives 0, the same as
	/// having no rewards.
	/// </summary>
	public int GetCategoryRotationRewardCount(string profileId, string categoryId)
	{
		if(dictionaryRotationRewardHistory.ContainsKey(profileId))
		{
			RotationRewardData[] tempRotationRewardData = dictionaryRotationRewardHistory[profileId];
			int count = 0;
			for(int i = 0 ; i < tempRotationRewardData.Length ; i++)
			{
				if(tempRotationRewardData[i].categoryId == categoryId)
				{
					count += 1;
				}
			}
			return count;
		}
		return 0;
	}

    /// <summary>
    /// First category in table order that is complete but has no reward yet for the selected
    /// profile, or empty string.
    /// </summary>
    public string GetRewardCategoryIdOfAll()
    {
        CategoryData[] cd = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryDataBundle();
        int tempRotationRewardCount = 0;
        for(int i = 0 ; i < cd.Length ;  i++)
        {
            if (PritevioPlatform.AccountManager.PlayHistoryController.IsCategoryComplete(cd[i].category_id))
            {
                tempRotationRewardCount = GetCategoryRotationRewardCount(PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId(), cd[i].category_id);
                if (tempRotationRewardCount < 1)
                {
                    return cd[i].category_id;
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// True when the category is complete and still has no reward for the selected profile.
    /// </summary>
    public bool IsHaveRewardOfCategory(string categoryID)
    {
        bool tempIsCategoryComplete = PritevioPlatform.AccountManager.PlayHistoryController.IsCategoryComplete(categoryID);

        if (tempIsCategoryComplete)
        {
            int tempRotationRewardCount = GetCategoryRotationRewardCount(PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId(), categoryID);
            if (tempRotationRewardCount < 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True once at least one reward exists, whether or not the category is complete.
    /// </summary>
    public bool IsCompleteReward(string categoryID)
    {
        int tempRotationRewardCount = GetCategoryRotationRewardCount(PritevioPlatform.AccountManager.ProfileManager.GetCurrentSelectProfileId(), categoryID);
        if (tempRotationRewardCount > 0)
        {
            return true;
        }
        return false;
    }
}
