/*
 * A popup that previews one episode, showing its category name, thumbnail, title and an optional
 * keyword, and can jump to that episode's category map. ResetView stores the play type, tab index,
 * episode id and keyword, sends a screen log, then fills the view in RefreshView.
 * OnClickGotoPlayBtn navigates, sends an event log and closes the popup. playType chooses both the
 * screen name and the event label; a type outside the four listed cases sends only the base log.
 */
using UnityEngine;

public class PopupGotoPlay : PopupUIView {
	public UILabel keywordLabel;
	public GameObject keywordBG;
	public UILabel msgLabel;
	public UILabel categoryNameLabel;
	public UITexture thumbnailTexture;
	public UILabel epiTitleLabel;

	/// <summary>
	/// Selects which screen log and which event log are sent; it is set only by ResetView.
	/// </summary>
	private GotoPlayType playType;

	private string epiId = string.Empty;
	private string keyword = string.Empty;
	/// <summary>
	/// Passed to the screen name builders; the event logs do not use it.
	/// </summary>
	private int tapIndex;

	public override void SendPopupLog()
	{
		base.SendPopupLog();

		switch(this.playType)
		{
			case GotoPlayType.CATEGORY_TAG:
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentCatTagDetail(this.tapIndex))
					.SetEpisodeID(this.epiId)
					.SetStringID(string.Empty)
					.SendScreenLog();
				break;

			case GotoPlayType.CATEGORY_EPISODE:
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentCatEpDetail(this.tapIndex))
					.SetEpisodeID(this.epiId)
					.SetStringID(string.Empty)
					.SendScreenLog();
                break;

			case GotoPlayType.INTELL_EPISOE:
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentRepEpDetail(this.tapIndex))
					.SetEpisodeID(this.epiId)
					.SetStringID(string.Empty)
					.SendScreenLog();
                break;

			case GotoPlayType.RANKTAG_EPISODE:
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentRankDetail(this.tapIndex))
					.SetEpisodeID(this.epiId)
					.SetStringID(string.Empty)
					.SendScreenLog();
                break;
		}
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
        // An empty keyword hides the keyword background and raises the message to y 325 with the
        // episode text; a keyword puts the message at y 290 with the tag text.
        if(this.keyword.Equals(string.Empty))
        {
            this.keywordBG.SetActive(false);
            this.msgLabel.transform.localPosition = new UnityEngine.Vector3(0.0f, 325.0f, 0.0f);
            this.msgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("gotoplay_ep_msg");
        }
        else
        {
            this.keywordLabel.text = this.keyword;
            this.keywordBG.SetActive(true);
            this.msgLabel.transform.localPosition = new UnityEngine.Vector3(0.0f, 290.0f, 0.0f);
            this.msgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("gotoplay_tag_msg");
        }

        // The category id is looked up from the episode id and then used to fetch the category
        // title.
        string _CategoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(this.epiId);
        this.categoryNameLabel.text = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryData(_CategoryId).category_title;

        // The thumbnail is loaded from "Texture/Category/" plus the episode id; the as-cast yields
        // null if the loaded asset is not a Texture2D.
        this.thumbnailTexture.mainTexture = UnityEngine.Resources.Load("Texture/Category/" + this.epiId) as UnityEngine.Texture2D;
        this.epiTitleLabel.text = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData(this.epiId).ep_title;
	}

	/// <summary>
	/// The keyword defaults to empty, which selects the episode layout in RefreshView.
	/// </summary>
	public void ResetView(GotoPlayType type, int _TapIndex, string epiId, string keyword = "")
	{
		this.playType = type;
		this.tapIndex = _TapIndex;
		this.epiId = epiId;
		this.keyword = keyword;

        // The log is sent after the fields are set, because it reads playType, tapIndex and epiId.
        this.SendPopupLog();

		this.RefreshView();
	}

	public void OnClickGotoPlayBtn()
	{
		string _CategoryId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(this.epiId);
		// Navigates to the episode map page of the episode's category, passing the category id.
		DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.main_categorycard_episodemap.ToString(), _CategoryId);

		switch(this.playType)
		{
			case GotoPlayType.CATEGORY_TAG:
				GASendLog.CreateBuilder()
					.SetEventLabel(GATYPE.EVENT.LABEL.cat_tagdetail_play)
					.SetCategoryID(_CategoryId)
					.SetEpisodeID(this.epiId)
					.SetStringID(string.Empty)
					.SendEventLog();
				break;

			case GotoPlayType.CATEGORY_EPISODE:
				GASendLog.CreateBuilder()
					.SetEventLabel(GATYPE.EVENT.LABEL.cat_epidetail_play)
					.SetCategoryID(_CategoryId)
					.SetEpisodeID(this.epiId)
					.SetStringID(string.Empty)
					.SendEventLog();
                break;

			case GotoPlayType.INTELL_EPISOE:
				GASendLog.CreateBuilder()
					.SetEventLabel(GATYPE.EVENT.LABEL.report_epidetail_play)
					.SetCategoryID(_CategoryId)
					.SetEpisodeID(this.epiId)
					.SetStringID(string.Empty)
					.SendEventLog();
                break;

			case GotoPlayType.RANKTAG_EPISODE:
				GASendLog.CreateBuilder()
                    .SetEventLabel(GATYPE.EVENT.LABEL.ranktag_epidetail_play)
                    .SetCategoryID(_CategoryId)
                    .SetEpisodeID(this.epiId)
					.SetStringID(string.Empty)
					.SendEventLog();
                break;
		}

		// The popup closes only after the navigation and logging.
		this.CloseView();
	}
}
