/*
 * A detail popup for a review card. ResetView stores the tab index and the ReviewCardView, logs
 * and refreshes. Every value shown is read again from cardView.GetReviewData() on each refresh.
 * The bookmark buttons add or remove the episode's bookmark, show a toast and refresh both this
 * popup and the card so they agree. Sample mode blocks both bookmark actions.
 */
using UnityEngine;

public class PopupReviewMore : PopupUIView {
	public ApplyColor[] applyColorArray;
	public GameObject bookMarkObj;
	public UILabel playName;
	public UISprite intellIconSprite;
	public UILabel playContent;
	public UITexture thumbnailTexture;
	public UILabel themeName;
	public UILabel episodeTitle;

	/// <summary>
	/// Must be set through ResetView before any other method runs, since logging, refreshing,
	/// navigation and bookmarks all read from it.
	/// </summary>
	private ReviewCardView cardView;
	private int tapIndex;

	public override void SendPopupLog()
	{
		base.SendPopupLog();

		GASendLog.CreateBuilder()
			.SetScreenName(GATYPE.ScreenParentRevUpDetail(tapIndex))
			.SetEpisodeID(cardView.GetReviewData().epiId)
			.SetStringID(string.Empty)
			.SendScreenLog();
	}

    public override void ShowView()
    {
        base.ShowView();
    }

    public override void CloseView()
    {
        base.CloseView();
    }

    public override void RefreshView()
    {	
		// Every colour target takes the card's intell colour.
		for(int index = 0; index < this.applyColorArray.Length; index++)
		{
			this.applyColorArray[index].ChangeColor(cardView.GetReviewData().intellColor);
		}

		// The bookmark marker is visible only while the episode is bookmarked.
		bool _IsBookMark = ReportStaticManager.Instance.GetReportDataManager().GetIsBookMark(cardView.GetReviewData().epiId);
		this.bookMarkObj.SetActive(_IsBookMark);

		this.playName.text = cardView.GetReviewData().epiTalkTitle;
		// The sprite name is "intell_0" plus the index, e.g. index 3 gives "intell_03"; a
		// two-digit index such as 10 gives "intell_010".
		this.intellIconSprite.spriteName = string.Format("intell_0{0}",cardView.GetReviewData().intellIndex);
		this.playContent.text = cardView.GetReviewData().epiTalkContext;
		this.thumbnailTexture.mainTexture = UnityEngine.Resources.Load("Texture/Category/" + cardView.GetReviewData().epiId) as UnityEngine.Texture2D;
		this.themeName.text = cardView.GetReviewData().categoryName;
		this.episodeTitle.text = cardView.GetReviewData().epiTitle;
	}

	public void ResetView(int _TapIndex, ReviewCardView cardView)
	{
		tapIndex = _TapIndex;
		this.cardView = cardView;

		this.SendPopupLog();

		this.RefreshView();
	}

	public void OnClickGotoPlay()
	{
		string _CategoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(cardView.GetReviewData().epiId);
		// Opens the episode map of the episode's category, the same destination used by
		// PopupGotoPlay.
		DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.main_categorycard_episodemap.ToString(), _CategoryId);
		
		GASendLog.CreateBuilder()
			.SetEventLabel(GATYPE.EVENT.LABEL.rev_updetail_play)
			.SetCategoryID(_CategoryId)
			.SetEpisodeID(cardView.GetReviewData().epiId)
			.SetStringID(string.Empty)
			.SendEventLog();

		this.CloseView();
	}

	public void OnClickActiveBookMark()
	{
		// In sample mode the bookmark state is left as it is.
		if(ReportStaticManager.Instance.GetReportDataManager().IsSampleMode())
		{
			return;
		}

		// Adds only when the episode is not yet bookmarked, so repeated clicks neither save again
		// nor show another toast.
		if(ReportStaticManager.Instance.GetReportDataManager().GetIsBookMark(this.cardView.GetReviewData().epiId) == false)
		{
			ReportStaticManager.Instance.GetReportDataManager().SaveBookMarkPlayerPrefs(this.cardView.GetReviewData());
			ToastMessage toastPopup = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message");
			toastPopup.ResetView("Toast_bookmark_add");

			// Both views are refreshed so the popup marker and the card stay in step.
			this.RefreshView();
			this.cardView.RefreshView();
		}	
	}

	public void OnClickDisActiveBookMark()
	{
		if(ReportStaticManager.Instance.GetReportDataManager().IsSampleMode())
		{
			return;
		}

		// Removes only when a bookmark exists, with the same guard against repeated clicks.
		if(ReportStaticManager.Instance.GetReportDataManager().GetIsBookMark(this.cardView.GetReviewData().epiId) == true)
		{
			ReportStaticManager.Instance.GetReportDataManager().RemoveBookMarkPlayerPrefs(this.cardView.GetReviewData());
			ToastMessage toastPopup = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message");
			toastPopup.ResetView("Toast_bookmark_delete");

			this.RefreshView();
			this.cardView.RefreshView();
		}	
	}
}
