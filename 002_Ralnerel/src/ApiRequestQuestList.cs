/*
 * Loads the quest list for a profile and hands it to the quest manager as QuestServerData entries,
 * each holding a quest's id, availability and point. A response with res "0" is cached under one
 * encrypted player-prefs key and reused when the request fails, which also starts the offline
 * controller. With no cache, it shows the first-connection error and stops. The response's
 * LOCAL_DATE is saved as the last server date.
 */
using Ralnerel;
using UnityEngine;
using SimpleJSON;
using PritevioLabs;

public class ApiRequestQuestList : BaseApiRequest
{
    private string profileId;

    public ApiRequestQuestList(string profileId, BaseApiRequest.delegateCallBackEvent callBack)
    {
        SetUrl("https://api.service.example/sdla/quest/questRequestList");
        this.profileId = profileId;
        OnCallBackEvent += callBack;

        AddParameter();
    }

    public override void AddParameter()
    {
        base.AddParameter();
        //필드데이타 : 개별 필디이름 : 필드값 이런식으로 추가
        AddFieldData("account_id", PritevioPlatform.GetAccountManager().GetAccountId());

        AddFieldData("access_token", PritevioPlatform.GetAccountManager().GetAccessToken());

        AddFieldData("profile_id",profileId);
    }

    public override void Parsing()
    {
        base.Parsing();

        if (resultData.res == "serverRequestFail")
        {
            if (EncryptedPlayerPrefs.HasKey("QUEST_LIST"))
            {
                // The cached copy is reused as is, and parsing continues below using its stored
                // res.
                nodeJ = JSON.Parse(EncryptedPlayerPrefs.GetString("QUEST_LIST"));

                PritevioPlatform.ApiRequestController.InstantiateOfflineController();
            }

            else
            {
                Debug.Log("최초 플레이시 온라인 상태에서 패치파일을 받아야 원할한 실행이 가능합니다.");

                PritevioPlatform.GetPopupManager().GetAlertController().AllClose();

                PritevioPlatform.GetPopupManager().GetAlertController().FirstConnectNetError();
        
                return;
            }
        }

        else if (nodeJ["res"].Value == "0")
        {
            EncryptedPlayerPrefs.SetString("QUEST_LIST", nodeJ.ToString());
        }

        PDebug.TalrerenLog(nodeJ.ToString());

        var res = nodeJ["res"];

        resultData.res = res.Value;

        if(resultData.res != "0") return;

        int questCount = nodeJ["QUEST_LIST"].Count;

        QuestServerData[] questServerDataArr = new QuestServerData[questCount];

        for(int i = 0; i < questCount; ++i)
        {
            var questServerData = new QuestServerData();

            // Values go to the setters as raw strings.
            questServerData.SetQuestId(nodeJ["QUEST_LIST"][i]["questID"].Value);
            questServerData.SetAvailable(nodeJ["QUEST_LIST"][i]["available"].Value);
            questServerData.SetPoint(nodeJ["QUEST_LIST"][i]["point"].Value);

            questServerDataArr[i] = questServerData;
        }

        // On the offline path, this is the LOCAL_DATE stored with the cached response, not a fresh
        // one.
        var localDate = nodeJ["LOCAL_DATE"].Value;
        PritevioPlatform.GetAppManager().GetLocalSessionController().SetPlayerPrefsLastServerDate(localDate);
   
        // The array length equals the QUEST_LIST count, so an empty list hands an empty array to
        // the quest manager.
        PritevioPlatform.GetQuestManager().SetQuestServerDataArr(questServerDataArr);
    }

}
