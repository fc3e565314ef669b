/*
 * Reward popup that shows a localized title and message with the reward amount and spins a
 * background while open. On confirm it hands off to the recommendation flow. The amount comes from
 * ResetView, which also refreshes the labels.
 */
using System;
using UnityEngine;

public class PopupEpisodeReward : PopupUIView {
    public UILabel titleLabel;
    public UILabel msgLabel;
    public UILabel pointLabel;
    public GameObject heartPos;
    public GameObject bgObj;
    public GameObject actionObj;

    private string rewardPoint;

	void Start () {
	
	}

    public void ResetView(string point)
    {
        rewardPoint = point;
        RefreshView();
    }
    
    public override void ShowView()
    {
        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_YEA);
        base.ShowView();

        PopupAnimationController.PopupAnimation(actionObj, 0f);
    }

    public override void CloseView()
    {
        base.CloseView();
        iTween.Stop(bgObj);
    }

    public override void RefreshView()
    {
        LoopAction();

        titleLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Reward_t");
        msgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Reward_msg");
        // For a point of "50" the label reads "+50".
        pointLabel.text = String.Format("+{0}", rewardPoint);

        base.RefreshView();
    }

    public void OnClickGiveGiftPoint()
    {
        RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_POINT);

        iTween.Stop(bgObj);

        MainUIManager.instance.CloseEpMapUI();

        // The map UI is closed and the recommend flow started before this popup closes; the heart
        // action runs after.
        PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().StartRecommendFlow();

        CloseView();

        PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().ShowGiftHeartAction();
    }

    private void LoopAction()
    {
        // Rotates one full turn about z every 4 s and loops until iTween.Stop is called on bgObj,
        // which CloseView and the gift click both do.
        iTween.RotateBy(bgObj, iTween.Hash("z", -1.0f, "time", 4.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }
}
