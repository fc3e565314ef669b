/*
 * Loads one profile's episode play history, with an offline fallback. A response with res "0" is
 * cached in encrypted player prefs under a key built from the profile id, and a failed request
 * reuses that cache and starts the offline controller. With no cache, it closes alerts, shows the
 * first-connection error and stops. Each history item becomes a PlayHistoryData with per-chapter
 * times, and its chapter progress count is passed to the report manager.
 */
using UnityEngine;
using SimpleJSON;
using Doozy.Engine;
using Doozy.Engine.UI;
using PritevioLabs;

public class ApiRequestPlayHistory : BaseApiRequest
{
    private string profileId;

    public ApiRequestPlayHistory( string profileId,BaseApiRequest.delegateCallBackEvent callBack)
    {
        SetUrl("https://api.service.example/sdla/episode/episodePlayHistory");
        this.profileId = profileId;
        OnCallBackEvent += callBack;

        AddParameter();
    }

    public override void AddParameter()
    {
        base.AddParameter();
        AddFieldData("account_id", PritevioPlatform.GetAccountManager().GetAccountId());
        AddFieldData("access_token", PritevioPlatform.GetAccountManager().GetAccessToken());
        AddFieldData("profile_id", profileId);
    }

    public override void Parsing()
    {
        // Set before base.Parsing, because the cast after the "res" check depends on resultData
        // still being this type.
        resultData = new PlayHistoryResultData();

        base.Parsing();

        if (resultData.res == "serverRequestFail")
        {
            if (EncryptedPlayerPrefs.HasKey("EPISODE_PLAY_HISTORY" + profileId))
            {
                // The cached JSON replaces nodeJ, and parsing goes on below as if it came from the
                // server, using the "res" stored with it.
                nodeJ = JSON.Parse(EncryptedPlayerPrefs.GetString("EPISODE_PLAY_HISTORY" + profileId));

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
            // The key includes profileId, so each profile keeps its own cached history.
            EncryptedPlayerPrefs.SetString("EPISODE_PLAY_HISTORY" + profileId, nodeJ.ToString());
        }


        ReportManager report = PritevioPlatform.GetReportManager();
        var res = nodeJ["res"];

        resultData.res = res.Value;
        
        if(resultData.res != "0") return;

        var playHistoryResultData = (resultData as PlayHistoryResultData);

        playHistoryResultData.profileId = profileId;

        int playHistoryCount = nodeJ["play_history"].Count;

        PlayHistoryData[] playHistoryDataArr = new PlayHistoryData[playHistoryCount];

        for (int i = 0; i < playHistoryCount; ++i)
        {
            var playHistory = new PlayHistoryData();

            playHistory.categoryId = nodeJ["play_history"][i]["CATEGORY_ID"].Value;

            // Only the first EPISODE_LIST entry of each history item is read.
            playHistory.episodeId = nodeJ["play_history"][i]["EPISODE_LIST"][0]["EPISODE_ID"].Value;

            int epPlaySrl = 0;
            int sumPlayTime = 0;
            int.TryParse(nodeJ["play_history"][i]["EP_PLAY_SRL"].Value, out epPlaySrl);

            playHistory.number = epPlaySrl;

            int chapterHistoryCount = nodeJ["play_history"][i]["EPISODE_LIST"][0]["CHAPTER"].Count;
            ChapterHistory[] chapterHistoryArr = new ChapterHistory[chapterHistoryCount];

            for (int j = 0; j < chapterHistoryCount; ++j)
            {
                var ch = new ChapterHistory();
                ch.chapterId = nodeJ["play_history"][i]["EPISODE_LIST"][0]["CHAPTER"][j]["CHAPTER_ID"].Value;
                ch.playTime = nodeJ["play_history"][i]["EPISODE_LIST"][0]["CHAPTER"][j]["PLAY_TIME"].Value;
                // Adds up the chapter PLAY_TIME values, so "30" and "45" give a total of "75".
                // int.Parse throws on a value that is not an integer, whereas the TryParse used
                // for EP_PLAY_SRL just leaves 0.
                sumPlayTime += int.Parse(ch.playTime);
                // These are overwritten on every chapter, so the entry ends up with the last
                // chapter's begin and end times.
                playHistory.beginDatetime = nodeJ["play_history"][i]["EPISODE_LIST"][0]["CHAPTER"][j]["BEGIN_DATETIME"].Value;
                playHistory.endDatetime = nodeJ["play_history"][i]["EPISODE_LIST"][0]["CHAPTER"][j]["END_DATETIME"].Value;
                chapterHistoryArr[j] = ch;
            }

            playHistory.totalPlayTime = sumPlayTime.ToString();

            playHistory.chapterHistoryBundle = chapterHistoryArr;

            playHistoryDataArr[i] = playHistory;

            // Called after chapterHistoryBundle is set, so the progress count reported just below
            // is computed from this entry's chapters.
            playHistory.SetChapterProgressCount();

            report.AddIntellExp(profileId, playHistory.episodeId,playHistory.chapterProgressCount);
        }


        playHistoryResultData.playHistoryBundle = playHistoryDataArr;
    }
}
