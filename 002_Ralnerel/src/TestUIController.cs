/*
 * Drives a test screen that steps through chapter and episode logging for the episode id the app
 * manager holds. The buttons must be used in order: SetNum picks a chapter, then chapter start,
 * chapter end and episode end, and each step returns early until the one before it has set its
 * flag. Episode end records the play in recommend history, play history, analytics, the action log
 * and the quest count. LoadScene then finds the next episode and shows the next-play popup.
 */
using UnityEngine;

public class TestUIController : MonoBehaviour
{
    public UILabel epId;
    public UILabel chapterEndList;

    /// <summary>
    /// Chapter start sets stateChStartButton; chapter end clears it and sets stateEpEndButton.
    /// stateEpEndButton is never cleared in this class, so after one chapter end the episode-end
    /// button stays open.
    /// </summary>
    private bool stateChStartButton = false;
    private bool stateEpEndButton = false;
    //각 버튼에 value값을 부여
    private int ch_num = 0;
    public UILabel ch_label;
    private bool lockButton = true;

    /// <summary>
    /// Reads chNum from a TestUi on the pressed object. If the object has no TestUi, GetComponent
    /// returns null and this line throws.
    /// </summary>
    public void SetNum(GameObject obj)
    {
        ch_num = obj.GetComponent<TestUi>().chNum;
        ch_label.text = ch_num.ToString();
    }

    void Start()
    {
        epId.text = PritevioPlatform.GetAppManager().GetEpId();
    }

    public void OnChapterStartButton()
    {
        // Chapter 0 counts as unset, since ch_num is 0 until SetNum runs.
        if (ch_num == 0)
        {
            return;
        }

        PritevioPlatform.GetAppManager().GetActionLogController().ActionLogChapterStart(ch_num);
        stateChStartButton = true;
    }

    public void OnChapterEndButton()
    {
        if (!stateChStartButton)
        {
            return;
        }

        stateChStartButton = false;
        stateEpEndButton = true;
        // Appends to the on-screen list instead of replacing it; for example, chapter 3 adds " //
        // 3, flag: End".
        chapterEndList.text += " // " + ch_num + ", flag: End";


        PritevioPlatform.GetAppManager().GetActionLogController().ActionLogChapterEnd(ch_num);
    }

    public void OnEpisodeEndButton()
    {
        if (!stateEpEndButton)
            return;

		//추천 기능 완료 리스트 등록
		PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().
			AddClearEpisodeId(PritevioPlatform.GetAppManager().GetEpId());
		PritevioPlatform.GetAccountManager().PlayHistoryController.SaveOriginPlayHistory (PritevioPlatform.GetAppManager().GetEpId());


        GASendLog.CreateBuilder()
            .SetEventLabel(GATYPE.EVENT.LABEL.ep_completed)
            .SetCategoryID(PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(
                PritevioPlatform.GetAppManager().GetEpId())
            )
            .SetEpisodeID(PritevioPlatform.GetAppManager().GetEpId())
            .SendEventLog();


        PritevioPlatform.GetAppManager().GetActionLogController().ActionLogEpisodeEnd();


        PritevioPlatform.GetQuestManager().GetQuestController().Total5PlayCount();

        LoadScene(PritevioPlatform.GetAppManager().GetEpId());
    }

    public void OnGotoMainButton()
    {
        Application.LoadLevel("DLA_Main");
    }
    /// <summary>
    /// Finds the finished episode in its category's ordered bundle and looks at the episode after
    /// it. If the id is not in the bundle, the loop ends without showing any popup.
    /// </summary>
    private void LoadScene(string epId)
    {
        string categoryID = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(epId);
        SequenceData sequenceData = PritevioPlatform.GetTableData().GetSequenceDataController().GetSequence();
        SequenceCategoryData category = sequenceData.GetCategoryData(categoryID);
        SequenceEpisodeData[] episodes = category.GetSequenceEpisodeDataBundle();

        int nextIndex = 0;
        for (int i = 0; i < episodes.Length; i++)
        {
            if (episodes[i].episode_id == epId)
            {
                nextIndex = i + 1;

                // Past the last index, e.g. a 5-episode bundle finished at index 4 gives nextIndex
                // 5, so the popup receives "end".
                if (nextIndex == episodes.Length)
                {
                    PDebug.Log("해당 스텝의 마지막 에피소드 입니다. 메인화면으로 이동합니다.");
                    PritevioPlatform.GetPopupManager().Clear();
                    PopupNextPlay nextPlayPopup = (PopupNextPlay)PritevioPlatform.GetPopupManager().GetPopupController().
                        Show(ConstUIData.POPUP_NAME.POPUP_NEXTPLAY);

                    nextPlayPopup.ResetView("end", true);
                    break;
                }
                else
                {
                    string epid = episodes[nextIndex].episode_id;
                    // Only the normal permission check is used here, not the free or daily checks
                    // that EpisodeExecutor also accepts. If the next episode is owned, the popup
                    // gets its id with false. If it is not owned but the points reach the
                    // single-episode price, the popup gets the id with true. If the points fall
                    // short, popups are cleared and the popup gets "end".
                    if (PritevioPlatform.PurchaseManager.PermissionController.HavePermissionByEpID(epid) == true)
                    {
                        Debug.Log("NextPlayShowPopup havepermission");
                        PopupNextPlay nextPlayPopup = (PopupNextPlay)PritevioPlatform.GetPopupManager().GetPopupController().
                            Show(ConstUIData.POPUP_NAME.POPUP_NEXTPLAY);

                        nextPlayPopup.ResetView(epid, false);
                    }
                    else
                    {
                        Debug.Log("NextPlayShowPopup point");
                        if (PritevioPlatform.PurchaseManager.PlatformPointController.GetMyPoint() >=
                            PritevioPlatform.GetTableData().GetProductDataController().GetSingleEpisodePointCost())
                        {
                            PopupNextPlay nextPlayPopup = (PopupNextPlay)PritevioPlatform.GetPopupManager().GetPopupController().
                                Show(ConstUIData.POPUP_NAME.POPUP_NEXTPLAY);
                                
                            nextPlayPopup.ResetView(epid, true);
                        }
                        else
                        {
                            PritevioPlatform.GetPopupManager().Clear();

                            PopupNextPlay nextPlayPopup = (PopupNextPlay)PritevioPlatform.GetPopupManager().GetPopupController().
                                Show(ConstUIData.POPUP_NAME.POPUP_NEXTPLAY);

                            nextPlayPopup.ResetView("end", true);
                            break;
                        }
                    }
                }
            }
        }
    }

}
