/*
 * Decides whether episodes can start and, when access is missing, tries to buy it with points
 * before starting them. RunEpisode handles one id; RunAllEpisodes handles every episode in that
 * id's category. Both sort ids into permitted and unpermitted lists through CheckEpPermission,
 * then either start play at once or compare the player's points with the cost, buying through the
 * purchase controller or showing the lead-payment popup. Purchase callbacks report the cost
 * through onHeartAction and start play 1.1 seconds later via CallDownLoadScene. The lists, epCost
 * and episodeID are shared between a run call and its callback, so a new run before the callback
 * arrives overwrites them.
 */
using System.Collections.Generic;
using UnityEngine;

public class EpisodeExecutor : MonoBehaviour{

    /// <summary>
    /// Called with epCost after a successful purchase. Both run methods replace it on every call,
    /// so only the latest caller's handler is kept.
    /// </summary>
    public delegate void OnHeartAction(int cost);

    public OnHeartAction onHeartAction;

    /// <summary>
    /// Points charged by the last run: the single-episode price, or that price times the number of
    /// unowned episodes.
    /// </summary>
    private int epCost = 0;
    string categoryID = string.Empty;
    string episodeID = string.Empty;

    /// <summary>
    /// Filled by CheckEpPermission and cleared at the start of each run, so ids from an earlier run
    /// are not counted.
    /// </summary>
    private List<string> noPermissionEpList = new List<string>();
    private List<string> permissionEpList = new List<string>(); 

    private List<SequenceEpisodeData> episodeList = new List<SequenceEpisodeData>();


    /// <summary>
    /// Empty submit callback for the blocked-episode alert, so confirming that alert starts
    /// nothing.
    /// </summary>
    public void FuncCallbackDummy() {

    }

    /// <summary>
    /// EpisodeExecute : 캐시 방식 결제
    /// </summary>
    public void RunEpisode(string mEpID, OnHeartAction mOnHeartAction = null) {
        
        // 추천 기능 초기화 (해당 스텝의 재생한 에피소드 리스트 초기화).
        PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().ClearEpisodeData();

        // A blocked id returns here before onHeartAction or any shared field changes, so a pending
        // callback from an earlier run keeps its data.
        if (DLAServiceClient.IsBlockEpisode(mEpID)) {
            string messages = PritevioPlatform.GetLocalizeManager().ReturnId("alert_epchecking");
            string btn = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");

            PritevioPlatform.GetPopupManager().GetAlertController().Show(true)
                .ResetView(messages, btn, new AlertPopup.OnSubmitCallback(FuncCallbackDummy));
            return;
        }

        this.onHeartAction = null;
        this.onHeartAction = mOnHeartAction;

        episodeID = mEpID;
        categoryID = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(episodeID);

        noPermissionEpList.Clear();
        permissionEpList.Clear();

        CheckEpPermission(episodeID);


        // If the single id is owned, it plays at once. Otherwise the cost is one single-episode
        // price: at a price of 5, a wallet of 7 buys and a wallet of 4 shows the lead-payment
        // popup.
        if (permissionEpList.Count > 0) {
            ForcingEpisode(episodeID);
        }
        else {
            epCost = PritevioPlatform.GetTableData().GetProductDataController().GetSingleEpisodePointCost();

            int myPoint = PritevioPlatform.PurchaseManager.PlatformPointController.GetMyPoint();

            if (myPoint >= epCost) {
                PritevioPlatform.GetPurchaseManager().BuyProductController
                    .BuyEpisodeProduct(episodeID, new BuyProductController.delegateSingleProductCallBackEvent(this.ResultCallBackSingleProductPermission));
            }
            else {
                PritevioPlatform.GetPopupManager().PopupController.Show(ConstUIData.POPUP_NAME.POPUP_LEADPAYMENT);
            }
        }
    }

    /// <summary>
    /// EpisodeExecute : 캐시 방식 결제
    /// </summary>
    public void RunAllEpisodes(string mEpID, OnHeartAction mOnHeartAction = null) {

        this.onHeartAction = null;
        this.onHeartAction = mOnHeartAction;

        episodeID = mEpID;
        categoryID = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(episodeID);

        noPermissionEpList.Clear();
        permissionEpList.Clear();
        episodeList.Clear();

        // Collects every episode of the category, including the one asked for, so that the loop
        // below checks each of them.
        episodeList.AddRange(PritevioPlatform.GetTableData().GetSequenceDataController().GetEpisodeIdAtCategoryId(categoryID));

        for (int count = 0, cycleCount = episodeList.Count; count < cycleCount; count++) {
            CheckEpPermission(episodeList[count].episode_id);
        }



        // Plays only when every episode in the category is owned, starting from the requested id.
        // Otherwise only the unowned ones are priced: 6 episodes with 4 owned leave 2, and at a
        // price of 3 the cost is 6 points.
        if (permissionEpList.Count >= episodeList.Count) {
            ForcingAllEpisodes(episodeID);
        }
        else {
            epCost = PritevioPlatform.GetTableData().GetProductDataController().GetSingleEpisodePointCost()
            * noPermissionEpList.Count;

            int myPoint = PritevioPlatform.PurchaseManager.PlatformPointController.GetMyPoint();

            if (myPoint >= epCost) {
                PritevioPlatform.GetPurchaseManager().BuyProductController
                    .BuyEpisodeBundleProduct(noPermissionEpList, new BuyProductController.delegateCallBackEvent(this.SuccessBuyProductRequest));
            }
            else {
                PritevioPlatform.GetPopupManager().PopupController.Show(ConstUIData.POPUP_NAME.POPUP_LEADPAYMENT);
            }
        }
    }



    /// <summary>
    /// An episode counts as playable if any of the free, daily or normal permission checks is true.
    /// Each call appends the id to exactly one list, and a repeated id is appended again.
    /// </summary>
    private void CheckEpPermission(string ep_Id) {
        bool havefreepermission = PritevioPlatform.PurchaseManager.PermissionController.HaveFreePermissionByEpID(ep_Id);
        bool havedailypermission = PritevioPlatform.PurchaseManager.PermissionController.HaveDailyPermissionByEpID(ep_Id);
        bool havepermission = PritevioPlatform.PurchaseManager.PermissionController.HavePermissionByEpID(ep_Id);

        if (havefreepermission || havedailypermission || havepermission) {
            permissionEpList.Add(ep_Id);
        }
        else {
            noPermissionEpList.Add(ep_Id);
        }
    }

    /// <summary>
    /// Parameterless forms for Invoke, which calls a method by name with no arguments. They start
    /// from the first permitted id and do nothing when the list is empty.
    /// </summary>
    void ForcingAllEpisodes() {
        if (permissionEpList.Count > 0) {
            ForcingAllEpisodes(permissionEpList[0]);
        }
    }

    void ForcingEpisode() {
        if (permissionEpList.Count > 0) {
            ForcingEpisode(permissionEpList[0]);
        }
    }

    public void ForcingAllEpisodes(string epID) {
        // Sets the shared all-play flag before play starts. ForcingEpisode sets it false, so of
        // these two methods, the one called last decides the flag.
        CutSceneManager.bAllPlayState = true;
        CallDownLoadScene(epID);
    }
       
    public void ForcingEpisode(string epID) {
        CutSceneManager.bAllPlayState = false;
        CallDownLoadScene(epID);
    }


    public void CallDownLoadScene(string epID) {
        string category_Id = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(epID);
        ContentResourceController downloadController = PritevioPlatform.GetContentResourceController();

        // The download flag is read with the parsed id, while play and the download scene still
        // receive the raw epID.
        string episode_id = downloadController.ParsingEpisodeId(epID);
        bool checkDownLoad = downloadController.GetDownLoadDataPlayerPrefs(episode_id);

        PDebug.Log("CallDownLoadScene : " + epID + "/" + episode_id + "/" + checkDownLoad); 

        // 다운로드 완료 처리일 체크(플레이 가능).
        if (checkDownLoad) { 
            Debug.Log("Play"); 

            // ep 재생 유저로그 저장.
            UserLog.RecordEpisodePlayCount();

            // EP 재생(시퀀스).
            downloadController.EpisodePlay(category_Id, epID);

            // 컨텐츠(ep) 진행 시, bgm 중지. 
            RALNERELSoundPlayer.StopBgm();

            PritevioPlatform.GetPopupManager().Clear();
        }
        else {
 
            // Without a downloaded copy, network access decides between the download scene and the
            // network error alert. Popups are cleared only on the paths that go on to play or
            // download.
            if (Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess()) {
                // 다운로드 씬으로 이동.
                Debug.Log("DownLoad");
            
                downloadController.SetupDownLoadScene(category_Id, epID, false);
            
                // 컨텐츠(ep) 진행 시, bgm 중지. 
                RALNERELSoundPlayer.StopBgm();

                PritevioPlatform.GetPopupManager().Clear();
            }
            else {
                // 네트워크 연결을 확인해 주세요.
                PritevioPlatform.GetPopupManager().AlertController.NetworkErrorAlertPopup();
            }
        }

    }


    /// <summary>
    /// Bundle purchase callback. A count of 0 returns here, so onHeartAction is not called and
    /// nothing plays.
    /// </summary>
    private void SuccessBuyProductRequest(int apiSuccessCount) {
        if (apiSuccessCount == 0) {
            return;
        }

		if (this.onHeartAction != null) {
			this.onHeartAction (this.epCost);
	    }

        for (int count = 0, cycleCount = noPermissionEpList.Count; count < cycleCount; count++) {
            if (permissionEpList.Contains(noPermissionEpList[count])) {
                FBLog.AppEvent("SpentCredits",
                0f,
                "ContentID", noPermissionEpList[count]);
            }
        }

        // Runs the parameterless ForcingAllEpisodes after 1.1 seconds, using permissionEpList as
        // it was gathered before the purchase; the lists are not rechecked here.
        Invoke("ForcingAllEpisodes", 1.1f);
    }

    /// <summary>
    /// Single purchase callback. It rechecks episodeID, and only when permission is now found does
    /// it report epCost and play the episode 1.1 seconds later; otherwise nothing further happens.
    /// </summary>
    private void ResultCallBackSingleProductPermission() {
        noPermissionEpList.Clear();
        permissionEpList.Clear();

        CheckEpPermission(episodeID);


        if (permissionEpList.Count > 0) {
			if (this.onHeartAction != null) {
				this.onHeartAction (this.epCost);
			}


            if (permissionEpList.Contains(episodeID)) {
                FBLog.AppEvent("SpentCredits",
                0f,
                "ContentID", episodeID);
            }
            Invoke("ForcingEpisode", 1.1f);
        }
    }

}
