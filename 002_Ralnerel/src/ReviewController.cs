/*
 * Runs the review page, which has two sub-tabs: index 0 lists all review cards and index 1 the
 * bookmarked ones, each in its own ReviewViewController. Selecting a sub-tab records the review
 * visit, shows only that list, rebuilds it, logs the screen with a string key for the tab and
 * refreshes. Card buttons call back here to add or remove bookmarks, confirm a deletion through an
 * alert, open a detail popup or jump to the episode map. Bookmark changes are ignored for guests
 * and for profiles without report data.
 */
using UnityEngine;
using PRITEVIO;

public class ReviewController : ReportBase
{
	public TapController tapController;
	public ReviewViewController[] viewControllerArray;

	private int selectTapIndex;
	/// <summary>
	/// Analytics keys by sub-tab index; an index past the end logs an empty key.
	/// </summary>
	private string[] tapStringArray = {"tab_playcard_all","tab_playcard_bookmark"}; 

	/// <summary>
	/// The card awaiting confirmation from the delete alert, read later by CallBackDeleteBookMark.
	/// </summary>
	private ReviewCardView deleteCardeView;
	private string stringKey = string.Empty;

	public void SendGoogleLog() {
		GASendLog.CreateBuilder ().SetScreenName (GATYPE.ScreenParentReview(selectTapIndex)).SetStringID(stringKey).SendScreenLog ();
		GASendLog.PreSendLog = new GASendLog.CallbackLog (SendGoogleLog);
	}

	public override void InitView()
	{
		OnClickTap(0);

		//퀘스트
		PritevioPlatform.GetQuestManager().GetQuestController().DailyMissionClientComplete("m_rpt_review_dla3");
	}

	public void OnClickTap(int index)
	{
		selectTapIndex = index;

		ResetView();
	}

	public void ResetView()
	{
		// Saves the last review date before the lists rebuild; this is skipped for guests and for
		// profiles without report data.
		SaveCurrentTime();
		for(int i = 0 ; i < viewControllerArray.Length ; i ++)
		{
			if(i == selectTapIndex)
			{
				viewControllerArray[i].ShowView();
			}
			else
			{
				viewControllerArray[i].CloseView();
			}
		}

		tapController.SelectTap(selectTapIndex);
		viewControllerArray[selectTapIndex].ResetView();

		stringKey = string.Empty;
		if (selectTapIndex < tapStringArray.Length) {
			stringKey = tapStringArray [selectTapIndex];
		}

		SendGoogleLog ();
		RefreshView();
	}

	public override void RefreshView()
	{
		tapController.RefreshView();
		viewControllerArray[selectTapIndex].RefreshView();
	}

	public override void ShowView()
	{
		SetPageIndex(1, selectTapIndex);
		base.ShowView();
	}

	public override void CloseView()
	{
		base.CloseView();
	}

	public void OnClickActiveBookMark(ReviewCardView cardView)
	{
		if(PritevioPlatform.AccountManager.IsGuestIdMember() || !PritevioPlatform.GetReportManager().IsProfileReportData())
		{
			return;
		}

		// Adding does nothing when the episode is already bookmarked, so a repeated tap shows no
		// second toast.
		if(!ReportStaticManager.Instance.GetReportDataManager().GetIsBookMark(cardView.GetReviewData().epiId))
		{
			ReportStaticManager.Instance.GetReportDataManager().SaveBookMarkPlayerPrefs(cardView.GetReviewData());

			ToastMessage toast = PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message", false) as ToastMessage;
			toast.ResetView("Toast_bookmark_add");
			cardView.RefreshView();
		}
	}
	
	public void OnClickDisactiveBookMark(ReviewCardView cardView)
	{
		if(PritevioPlatform.AccountManager.IsGuestIdMember() || !PritevioPlatform.GetReportManager().IsProfileReportData())
		{
			return;
		}

		if(ReportStaticManager.Instance.GetReportDataManager().GetIsBookMark(cardView.GetReviewData().epiId))
		{
			// On the all tab the bookmark is removed at once. On the bookmark tab the card is
			// handed to a Popup_ReviewAlert popup instead of being removed here.
			if(selectTapIndex == 0)
			{
				ReportStaticManager.Instance.GetReportDataManager().RemoveBookMarkPlayerPrefs(cardView.GetReviewData());
				
				ToastMessage toast = PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message", false) as ToastMessage;
				toast.ResetView("Toast_bookmark_delete");
				cardView.RefreshView();
			}
			else
			{
				PopupReviewAlert popup = PritevioPlatform.PopupManager.PopupController.Show("Popup_ReviewAlert", false) as PopupReviewAlert;
				popup.ResetView(cardView);
			}
		}
	}

	public void OnClickDeleteBookMark(ReviewCardView cardView)
	{
		// Kept in a field because the alert callback takes no arguments.
		deleteCardeView = cardView;
		string content = PritevioPlatform.GetLocalizeManager().ReturnId("Alert_playcard_delete");
		string cancel = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_keepcard");
		string ok = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_deletecard");
		PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(content, cancel, ok, null, CallBackDeleteBookMark);
	}

	public void OnClickReviewMore(ReviewCardView cardView)
	{
		PopupReviewMore popup = PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_ReviewMore", false) as PopupReviewMore;
		popup.ResetView(selectTapIndex, cardView);
	}

	public void OnClickGotoPlay(ReviewCardView cardView)
	{
		// The card only carries an episode id, so the category that the episode map page needs is
		// looked up in the sequence table first.
		string categoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(cardView.GetReviewData().epiId);
		DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.main_categorycard_episodemap.ToString(),categoryId);

		GASendLog.CreateBuilder ().SetScreenName (GATYPE.ScreenParentRevDownDetail(selectTapIndex)).SetEpisodeID(cardView.GetReviewData().epiId).SetStringID(string.Empty).SendScreenLog ();
		GASendLog.CreateBuilder ().SetEventLabel (GATYPE.EVENT.LABEL.rev_downdetail_play).SetCategoryID(categoryId).SetEpisodeID(cardView.GetReviewData().epiId).SetStringID(string.Empty).SendEventLog ();
	}

	private void CallBackDeleteBookMark()
	{
		// Checks the bookmark again in case it changed while the alert was open, then rebuilds the
		// whole page so the selected list reloads without the card.
		if(ReportStaticManager.Instance.GetReportDataManager().GetIsBookMark(deleteCardeView.GetReviewData().epiId))
		{
			ReportStaticManager.Instance.GetReportDataManager().RemoveBookMarkPlayerPrefs(deleteCardeView.GetReviewData());
			ResetView();
		}
	}

	private void SaveCurrentTime()
	{
		if(PritevioPlatform.AccountManager.IsGuestIdMember() || !PritevioPlatform.GetReportManager().IsProfileReportData())
		{
			return;
		}
		ReportStaticManager.Instance.GetReportHistoryManager().SaveLastReviewDate();
	}
}
