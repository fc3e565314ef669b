/*
 * Shows the popup that follows an episode. ResetView stores the next episode id and whether to
 * offer the point button. RefreshView swaps the buttons, loads the next episode's thumbnail and
 * starts NextPlayController's sequence for the current episode. The click handlers log an
 * analytics event before playing the next episode or returning to the main scene. Closing the
 * popup destroys the loaded thumbnail texture.
 */
using UnityEngine;

public class PopupNextPlay : PopupUIView
{
    public UITexture texEpImg;
    public UISprite epTypeImg;
    public UILabel epTypeText;
    public UILabel epTitle;

    public GameObject pointButton;
    public GameObject playButton;
    public GameObject bgObj;

    string nextEpID;
    string stepId;
    bool isPointType = false;

    public NextPlayController nextPlayController;
    void Start()
    {

    }

    public override void ShowView()
    {
        base.ShowView();
        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_YEA);
    }

    public override void CloseView()
    {
        base.CloseView();

        // The thumbnail texture is destroyed and unused assets are unloaded only when a texture
        // was loaded.
        if(texEpImg.mainTexture == null)
        {
            return;
        }

        DestroyImmediate(texEpImg.mainTexture);
        Resources.UnloadUnusedAssets();
    }

    public override void RefreshView()
    {
        if (isPointType)
        {
            pointButton.SetActive(true);
            playButton.SetActive(false);
        }
        else
        {
            pointButton.SetActive(false);
            playButton.SetActive(true);
        }

        // stepId is the next episode's category, and it is sent with each click log.
        stepId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(nextEpID);

        CategoryCellData categoryData = new CategoryCellData();
        EpisodeData epodedata = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData(nextEpID);

        texEpImg.mainTexture = TextureConverter.ThumbNailImageSet(texEpImg, epodedata.ep_id);



    	// The current episode id comes from the app manager, so the star and bar views describe
    	// the current episode while nextEpID drives what follows.
    	nextPlayController.StartPopupView(PritevioPlatform.GetAppManager().GetEpId(), nextEpID);
    }

    public void ResetView(string epId, bool bPointType)
    {
        nextEpID = epId;
        isPointType = bPointType;

        RefreshView();
    }


    public void OnClickNextPlay()
    {
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.ep_nextep).SetCategoryID(stepId).SetEpisodeID(nextEpID).SendEventLog();
        // 다음화가 4화 미만이어도 영상 무조건 실행
        PritevioPlatform.EpisodeExecutor.RunEpisode(nextEpID, null);
    }
    public void OnClickPointPlay()
    {
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.ep_nextep_heart).SetCategoryID(stepId).SetEpisodeID(nextEpID).SendEventLog();
        // 다음화가 LOCK일 경우 확인 팝업 없이 바로 재생
        PritevioPlatform.EpisodeExecutor.RunEpisode(nextEpID, null);
    }

    public void OnClickMain()
    {
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.ep_home).SetCategoryID(stepId).SetEpisodeID(nextEpID).SendEventLog();
        CloseView();
        // Popups are cleared after this one closes, and then the main scene loads.
        PritevioPlatform.GetPopupManager().Clear();
        Application.LoadLevel("DLA_Main");
    }

    void LoopAction()
    {
        // Rotates the background steadily around z, one step every 4 seconds, looping with no end.
        iTween.RotateBy(bgObj, iTween.Hash("z", -1.0f, "time", 4.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }
}
