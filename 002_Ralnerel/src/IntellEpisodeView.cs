/*
 * Shows one episode card on an intelligence sub tab. ResetView stores the tab index and the
 * episode data, RefreshView draws the thumbnail, category and title from them, and a tap opens the
 * go-to-play popup for that episode.
 */
using UnityEngine;

public class IntellEpisodeView : BaseView 
{
	public UITexture thumbnailTexture;
	public UILabel categoryName;
	public UILabel epiTitle;
	
	private IntellEpisodeData epiData;
	private int subTapIndex;
	
	public void ResetView(int subTapIndex, IntellEpisodeData epiData)
	{
		this.subTapIndex = subTapIndex;
		this.epiData = epiData;
	}
	
	public override void RefreshView ()
	{
		// The thumbnail is loaded from Resources under "Texture/Category/" by episode ID; a
		// missing asset leaves the texture null.
		thumbnailTexture.mainTexture = Resources.Load("Texture/Category/" + epiData.epiId) as Texture2D;
		categoryName.text = epiData.categoryName;
		epiTitle.text = epiData.epiTitle;
	}

	public override void ShowView()
	{
		base.gameObject.SetActive(true);
	}
	
	public override void CloseView()
	{
		base.gameObject.SetActive(false);
	}
	
	public void OnClickEpisode()
	{
		PopupGotoPlay popup = PritevioPlatform.GetPopupManager().GetPopupController().Show
			("Popup_GotoPlay", false) as PopupGotoPlay;
		
		popup.ResetView(GotoPlayType.INTELL_EPISOE, subTapIndex + 1, epiData.epiId, string.Empty);
	}
}
