/*
 * Fetches the top-ranked episodes by play count, for either a global or a domestic scope, passing
 * search_limit through as given. A response with res "0" is cached under one encrypted
 * player-prefs key and reused when the request fails, which also starts the offline controller.
 * With no cache, it shows the first-connection error and stops. The parsed list goes both into the
 * result data and to the report manager, keyed by GLOBAL or by the service environment's country.
 */
using System;
using System.Collections.Generic;
using Doozy.Engine.UI;
using UnityEngine;
using SimpleJSON;
using Object = System.Object;

public class ApiRequestPlayTopRank : BaseApiRequest
{
    /// <summary>
    /// Sent as search_boundary, and the constructor's bool picks one of the two.
    /// </summary>
    public const string GLOBAL = "GLOBAL";
    public const string DOMESTIC = "DOMESTIC";

    private string searchLimit;
    private string targetCountry;

    public ApiRequestPlayTopRank(string searchLimit,bool global, BaseApiRequest.delegateCallBackEvent callBack)
    {
        SetUrl("https://api.service.example/sdla/episode/getTopRankEpisodePlay");
        this.searchLimit = searchLimit;
        if (global) targetCountry = GLOBAL;
        else targetCountry = DOMESTIC;
        OnCallBackEvent += callBack;

        AddParameter();
    }

    public override void AddParameter()
    {
        base.AddParameter();
        AddFieldData("account_id", PritevioPlatform.GetAccountManager().GetAccountId());
        AddFieldData("access_token", PritevioPlatform.GetAccountManager().GetAccessToken());
        AddFieldData("search_limit", searchLimit);
        AddFieldData("search_boundary", targetCountry);

    }

    public override void Parsing()
    {
        // Set before base.Parsing, because the cast to PlayTopRankResultData relies on resultData
        // still being this type.
        resultData = new PlayTopRankResultData();
        base.Parsing();

        if (resultData.res == "serverRequestFail")
        {
            if (EncryptedPlayerPrefs.HasKey("PLAY_TOP_RANK"))
            {
                nodeJ = JSON.Parse(EncryptedPlayerPrefs.GetString("PLAY_TOP_RANK"));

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
            EncryptedPlayerPrefs.SetString("PLAY_TOP_RANK", nodeJ.ToString());
        }

        PDebug.TalrerenLog(nodeJ.ToString());

        var res = nodeJ["res"];
        resultData.res = res.Value;

        if (resultData.res != "0") return;

        var playTopRankResult = (resultData as PlayTopRankResultData);

        int playTopRankDataCount = nodeJ["EPISODE_PLAY_RANK"].Count;

        PlayTopRankData[] playTopRankDataArr = new PlayTopRankData[nodeJ["EPISODE_PLAY_RANK"].Count];

        List<PlayTopRankData> playTopRankDataList = new List<PlayTopRankData>();

        for (int i = 0; i < playTopRankDataCount; ++i)
        {
            var playTopRankData = new PlayTopRankData();

            playTopRankData.episodeId = nodeJ["EPISODE_PLAY_RANK"][i]["EPISODE_ID"].Value;

            int number;
            // When PLAY_COUNT is not an integer, TryParse leaves number at 0, so the entry is
            // still added with a play count of 0.
            var result = int.TryParse(nodeJ["EPISODE_PLAY_RANK"][i]["PLAY_COUNT"].Value, out number);

            playTopRankData.playCount = number;

            playTopRankDataList.Add(playTopRankData);
        }

        playTopRankResult.playTopRankDataList = playTopRankDataList;

        // Global rankings are stored under "GLOBAL". Domestic ones are stored under the country
        // read from the service environment, not under the word DOMESTIC.
        if (targetCountry == GLOBAL)
        {
            PritevioPlatform.ReportManager.SetRankData(targetCountry, playTopRankDataList);
        }
        else PritevioPlatform.ReportManager.SetRankData(Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().country, playTopRankDataList);
    }
}
