/*
 * Check-in gift popup that shows the reward for one attendance day. The day and its
 * CheckinCardData must be passed in through Setup before RefreshView runs. The reward shown
 * depends on havePermission and the reward type: points from pu_reward, points from npu_reward, or
 * an episode thumbnail. While the popup is open, the background spins in an endless iTween loop,
 * and every close path stops it. The buttons close both the current popup and any page-modal
 * popup; the episode button also queues a jump to the rewarded episode.
 */
using UnityEngine;

public class PopupAttendanceGift : PopupUIView
{
	public UILabel labelTitle;

	public UILabel labelComment;

	public GameObject GiftPoint;

	public GameObject GiftEpisode;

	public UILabel labelPoint;

	public UITexture texEpImg;

	public GameObject heartPos;

	private bool isPoint;

	public GameObject bgObj;

	public GameObject actionObj;

	public int day;

	public CheckinCardData checkinCardData;

	private void Start()
	{
	}

	public override void SendPopupLog()
	{
		base.SendPopupLog();
		// The analytics screen log carries the day plus the card's mission type and id, so
		// checkinCardData must already be set.
		GASendLog.CreateBuilder().SetScreenName("checkin_giftinfo").SetCheckInDay(day.ToString())
			.SetMissionType(checkinCardData.duplicateUnit)
			.SetMissionID(checkinCardData.questId)
			.SendScreenLog();
	}

	public override void ShowView()
	{
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_GIFT);
		base.ShowView();
		SendPopupLog();
		PopupAnimationController.PopupAnimation(actionObj, 0f);
	}

	public void OnClickClose()
	{
		CloseView();
	}

	public override void CloseView()
	{
		base.CloseView();
		// The background rotation loops with no end, so it is stopped here so that it does not
		// keep running on a closed popup.
		iTween.Stop(bgObj);
	}

	public override void RefreshView()
	{
		// Each refresh starts a new rotation tween on the background.
		LoopAction();
		labelTitle.text = PritevioPlatform.GetLocalizeManager().ReturnId("Rwd_day_t");
		// The title's "[p0]" is replaced with the day, so day 3 shows in place of the token.
		labelTitle.text = labelTitle.text.Replace("[p0]", day.ToString());
		if (checkinCardData.havePermission)
		{
			// The reward must be a numeric string or int.Parse throws; a reward of "25" gives 25 /
			// 10 = 2 for "[p0]" and shows "+25".
			if (int.Parse(checkinCardData.pu_reward) >= 10)
			{
				int tenths = int.Parse(checkinCardData.pu_reward) / 10;
				labelComment.text = PritevioPlatform.GetLocalizeManager().ReturnId("rwd_p_over10");
				labelComment.text = labelComment.text.Replace("[p0]", tenths.ToString());
			}
			else
			{
				labelComment.text = PritevioPlatform.GetLocalizeManager().ReturnId("rwd_p_under10");
			}
			GiftPoint.SetActive(true);
			GiftEpisode.SetActive(false);
			labelPoint.text = "+" + checkinCardData.pu_reward;
		}
		else if (checkinCardData.npu_reward_type.Equals("point"))
		{
			if (int.Parse(checkinCardData.npu_reward) >= 10)
			{
				int tenths = int.Parse(checkinCardData.npu_reward) / 10;
				labelComment.text = PritevioPlatform.GetLocalizeManager().ReturnId("rwd_p_over10");
				labelComment.text = labelComment.text.Replace("[p0]", tenths.ToString());
			}
			else
			{
				labelComment.text = PritevioPlatform.GetLocalizeManager().ReturnId("rwd_p_under10");
			}
			GiftPoint.SetActive(true);
			GiftEpisode.SetActive(false);
			labelPoint.text = "+" + checkinCardData.npu_reward;
		}
		else
		{
			labelComment.text = PritevioPlatform.GetLocalizeManager().ReturnId("Rwd_msg_ep");
			GiftPoint.SetActive(false);
			GiftEpisode.SetActive(true);
			// In the episode branch npu_reward is used as the thumbnail id instead of as a number.
			texEpImg.mainTexture = TextureConverter.ThumbNailImageSet(texEpImg, checkinCardData.npu_reward);
		}
	}

	public override void ResetView()
	{
		RefreshView();
	}

	public void OnClickPlayEpisode()
	{
		iTween.Stop(bgObj);
		if (checkinCardData.npu_reward_type.Equals("episode"))
		{
			// For an episode reward, the flow controller is flagged to open npu_reward, and its
			// flow queue is replaced with an empty one before the popups close.
			PritevioPlatform.FlowController.goToEpisode = true;
			PritevioPlatform.FlowController.goToEpisodeId = checkinCardData.npu_reward;
			System.Collections.Generic.Queue<FlowName> flowArr = new System.Collections.Generic.Queue<FlowName>();
			PritevioPlatform.FlowController.SetNewFlowQueue(flowArr);
			PritevioPlatform.GetPopupManager().PopupController.GetCurrentPopup().CloseView();
			if (PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup() != null)
			{
				PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup()
					.CloseView();
			}
		}
		else
		{
			PritevioPlatform.GetPopupManager().PopupController.GetCurrentPopup().CloseView();
			if (PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup() != null)
			{
				PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup()
					.CloseView();
			}
		}
	}

	public void OnClickGiveGiftPoint()
	{
		iTween.Stop(bgObj);
		isPoint = true;
		PritevioPlatform.GetPopupManager().PopupController.GetCurrentPopup().CloseView();
		if (PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup() != null)
		{
			PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup()
				.CloseView();
		}
	}

	private void LoopAction()
	{
		// iTween rotation amounts are in full turns, so this is one clockwise turn every 4 seconds
		// at constant speed, repeated.
		iTween.RotateBy(bgObj, iTween.Hash("z", -1f, "time", 4f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}

	public void Setup(CheckinCardData cCd, int day)
	{
		checkinCardData = cCd;
		this.day = day;
	}
}
