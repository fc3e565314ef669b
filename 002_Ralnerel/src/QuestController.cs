/*
 * Handles quest requests and client-side daily mission records. Server work goes through
 * PritevioPlatform: listing quests for the selected profile, and completing a quest. A successful
 * completion is followed by a fresh list request whose result reaches the caller's callback. Local
 * progress lives in PlayerPrefs keys built from the account id, a quest or counter name and the
 * platform date's short-date text, so each account and day get separate keys. The rest maps quest
 * ids and image codes to days, availability and sprite names.
 */
using UnityEngine;

public class QuestController
{
    /// <summary>
    /// Indexed by an ImgNameCode member's integer value, so those values must stay within these 21
    /// entries.
    /// </summary>
    string[] imgNameArray = { "icon_heart_00", "icon_heart_01", "icon_heart_02", "icon_heart_03", "icon_heart_04", "icon_heart_05", "icon_heart_06", "icon_heart_07", "icon_heart_08", "icon_heart_09", "icon_heart_10", "icon_heart_11", "icon_heart_12", "icon_heart_13", "icon_heart_14", "icon_heart_15", "icon_heart_16", "icon_heart_17", "icon_heart_18", "icon_heart_19", "icon_heart_20" };

    public QuestController()
    {

    }

    public void RequestServerQuestList(BaseApiRequest.delegateCallBackEvent callback)
    {
        ApiRequestQuestList apiRequestQuestList = new ApiRequestQuestList(PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId(), callback);
        PritevioPlatform.PostRequest(apiRequestQuestList);
    }

    public void RequestQuestComplete(string questId, string questRewardType, BaseApiRequest.delegateCallBackEvent callback, string profileId = "default")
    {
        if (QuestCompleteCallback != null)
        {
            QuestCompleteCallback = null;
        }

        QuestCompleteCallback = callback;
        // The lambda captures the callback: on success it receives the quest list result, not the
        // completion result; on failure it receives the completion result itself.
        ApiRequestQuestComplete apiRequestQuestComplete = new ApiRequestQuestComplete(questId, questRewardType, aRd => ResultCallbackQuestComplete(aRd, callback), profileId);
        PritevioPlatform.PostRequest(apiRequestQuestComplete);
    }

    BaseApiRequest.delegateCallBackEvent QuestCompleteCallback;

    void ResultCallbackQuestComplete(ApiResultData aRd, BaseApiRequest.delegateCallBackEvent callback)
    {
        if (aRd.Success())
        {
            RequestServerQuestList(callback);
        }
        else if (callback != null)
        {
            callback(aRd);
        }
    }

    public bool IsAvailableOfQuestId(string questId)
    {
        QuestServerData[] serverQuestList = PritevioPlatform.GetQuestManager().GetQuestServerDataBundle();

        // The first matching id decides; available must equal "able" exactly, and an unknown id
        // returns false.
        for (int k = 0; k < serverQuestList.Length; k++)
        {
            if (serverQuestList[k].questId == questId)
            {
                if (serverQuestList[k].available.Equals("able"))
                {
                    return true;
                }

                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// 몇 일 째 question인지 알아보기
    /// </summary>
    public int GetCheckinQuestDateByQuestId(CheckinCardData data)
    {
        if (string.IsNullOrEmpty(data.questId))
        {
            return 0;
        }

        // Only the last character is the day, so an id ending in 3 gives 3; a two-digit day yields
        // its last digit, and a non-digit makes int.Parse throw.
        string date = data.questId.Substring(data.questId.Length - 1);

        return int.Parse(date);
    }

    /// <summary>
    /// 오늘 5에피소드 플레이시 PlayerPrefs에 기록
    /// </summary>
    public void Total5PlayCount()
    {
        // ToShortDateString follows the current culture, so the same day's key can differ across
        // culture settings.
        string now = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime().ToShortDateString();
        // A missing key reads as 0, so the first play stores 1; the fifth and every later play
        // that day marks the mission complete again.
        int totalPlayCount = PlayerPrefs.GetInt("EpisodeTotalPlayCount" + PritevioPlatform.GetAccountManager().GetAccountId() + now);
        totalPlayCount++;
        PlayerPrefs.SetInt("EpisodeTotalPlayCount" + PritevioPlatform.GetAccountManager().GetAccountId() + now, totalPlayCount);
        if (PlayerPrefs.GetInt("EpisodeTotalPlayCount" + PritevioPlatform.GetAccountManager().GetAccountId() + now) >= 5)
        {
            DailyMissionClientComplete("m_play_ep_total5_dla3");
        }
    }

    /// <summary>
    /// 오늘 완료한 Mission 정보 PlayerPrefs에 기록
    /// </summary>
    public void DailyMissionClientComplete(string quesetId)
    {
        string now = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime().ToShortDateString();
        // Key is account id, quest id and date text joined with no separator.
        PlayerPrefs.SetInt(PritevioPlatform.GetAccountManager().GetAccountId() + quesetId + now, 1);
    }

    /// <summary>
    /// Server에서 완료하고 로컬에서도 완료했는지 체크하는 함수
    /// </summary>
    public bool IsDailyMissionClientComplete(MissionCardData missionCardData)
    {
        // Only missions whose duplicateUnit is "day" can be locally complete; any other unit
        // returns false.
        if (missionCardData.duplicateUnit == "day")
        {
            string accountId = PritevioPlatform.GetAccountManager().GetAccountId();
            string now = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime().ToShortDateString();
            int done = PlayerPrefs.GetInt(accountId + missionCardData.questId + now, 0);

            if (done == 0)
            {
                return false;
            }

            return true;
        }
        return false;
    }

    public bool IsQuestBuble()
    {
        // CheckQuestNotice runs on every check. While QUEST_COMPLETE_CHECK_ONCE reads 0 the bubble
        // always shows; otherwise it follows QUEST_COMPLETE_CHECK_BUBLE set by SetQuestBubleKey.
        PritevioPlatform.GetQuestManager().CheckQuestNotice();

        int checkBubleKey = PlayerPrefs.GetInt("QUEST_COMPLETE_CHECK_ONCE", 0);

        if (checkBubleKey == 0)
        {
            return true;
        }

        int checkBuble = PlayerPrefs.GetInt("QUEST_COMPLETE_CHECK_BUBLE", 0);

        if (checkBuble == 0)
        {
            return false;
        }

        return true;
    }

    public void SetQuestBubleKey(int num)
    {
        PlayerPrefs.SetInt("QUEST_COMPLETE_CHECK_BUBLE", num);
    }

    /// <summary>
    /// Quest 이미지명 확인
    /// </summary>
    public string GetSpriteNameByCode(string imgCode)
    {
        // IsDefined with a string matches member names exactly and case-sensitively, so any other
        // code returns null instead of throwing in Parse.
        if (System.Enum.IsDefined(typeof(ImgNameCode), imgCode))
        {
            ImgNameCode codeNum = (ImgNameCode)System.Enum.Parse(typeof(ImgNameCode), imgCode);
            return imgNameArray[(int)codeNum];
        }

        return null;
    }
}
