/*
 * Reports a completed quest for a profile, sending the quest id and reward type. It reads back the
 * message, code, ids and the account's point total. A failed request closes alerts, shows the
 * network-error popup and stops, and a res other than "0" stops with only res set. A non-empty
 * ACCOUNT_POINT is parsed and passed to the purchase manager as the platform point.
 */
using Ralnerel;
using Doozy.Engine;
using UnityEngine;
using SimpleJSON;
using Doozy.Engine.UI;
using PritevioLabs;
using I2.Loc;

public class ApiRequestQuestComplete : BaseApiRequest
{
    private string questId;
    private string questRewardType;
    private string profileId;


    /// <summary>
    /// The value "default" means no profile id was given, so the currently selected profile is
    /// looked up once here, when the request is built.
    /// </summary>
    public ApiRequestQuestComplete(string questId, string questRewardType, BaseApiRequest.delegateCallBackEvent callBack, string profileId = "default")
    {
        SetUrl("https://api.service.example/sdla/quest/questRequest");

        this.questId = questId;
        this.questRewardType = questRewardType;

        if (profileId == "default")
            this.profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
        else
            this.profileId = profileId;

        OnCallBackEvent += callBack;

        AddParameter();
    }

    /// <summary>
    /// Same as the other constructor, plus a second callback registered on OnCallBackEvent2.
    /// </summary>
    public ApiRequestQuestComplete(string questId, string questRewardType, BaseApiRequest.delegateCallBackEvent callBack,
        BaseApiRequest.delegateCallBackEvent callBack2, string profileId = "default")
    {
        SetUrl("https://api.service.example/sdla/quest/questRequest");

        this.questId = questId;
        this.questRewardType = questRewardType;

        if (profileId == "default")
            this.profileId = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
        else
            this.profileId = profileId;

        OnCallBackEvent += callBack;
        OnCallBackEvent2 += callBack2;

        AddParameter();
    }

    public override void AddParameter()
    {
        base.AddParameter();

        //필드데이타 : 개별 필디이름 : 필드값 이런식으로 추가
        AddFieldData("account_id", PritevioPlatform.GetAccountManager().GetAccountId());
        AddFieldData("access_token", PritevioPlatform.GetAccountManager().GetAccessToken());
        AddFieldData("profile_id", profileId);
        AddFieldData("quest_id", questId);
        AddFieldData("quest_reward_type", questRewardType);
    }

    public override void Parsing()
    {
        // Set before base.Parsing, because every cast below relies on resultData still being this
        // type.
        resultData = new QuestCompleteResultData();

        base.Parsing();

        if (resultData.res == "serverRequestFail")
        {
            PritevioPlatform.GetPopupManager().GetAlertController().AllClose();

            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();

            return;
        }

        PDebug.TalrerenLog(nodeJ.ToString());
        var res = nodeJ["res"];
        ((QuestCompleteResultData)resultData).res = res.Value;
        if (((QuestCompleteResultData)resultData).res != "0") return;

        res = nodeJ["MSG"];
        ((QuestCompleteResultData)resultData).msg = res.Value;
        res = nodeJ["CODE"];
        ((QuestCompleteResultData)resultData).code = res.Value;
        res = nodeJ["QUEST_ID"];
        ((QuestCompleteResultData)resultData).questId = res.Value;
        res = nodeJ["ACCOUNT_ID"];
        ((QuestCompleteResultData)resultData).accountId = res.Value;
        res = nodeJ["ACCOUNT_POINT"];
        ((QuestCompleteResultData)resultData).accountPoint = res.Value;

        // Only a non-empty point updates the purchase manager. For example, "1200" sets 1200,
        // while "12.5" makes int.Parse throw a FormatException.
        if (!string.IsNullOrEmpty(((QuestCompleteResultData) resultData).accountPoint))
        {
            PritevioPlatform.PurchaseManager.SetPlatformPoint(int.Parse(((QuestCompleteResultData) resultData).accountPoint));
        }

        // PROFILE_ID is stored after the point update, so it is set only if that parse succeeded.
        res = nodeJ["PROFILE_ID"];
        ((QuestCompleteResultData)resultData).profileId = res.Value;
    }
}
