/*
 * Shows one ranked episode with its position, thumbnail, title and movement since the last
 * ranking. SetRankIndex and ResetView store the data, and RefreshView draws it. The top three get
 * an orange background, a crown and a looping pulse animation. Tapping the row opens a popup to
 * play the episode.
 */
using UnityEngine;

public class RankView : BaseView {
	
	public ApplyColor bgColor;
	public GameObject crownObj;
	public UILabel rankLabel;
	public UITexture thumbnailTexture;
	public GameObject sameRankObj;
	public GameObject increaseRankObj;
	public GameObject decreaseRankObj;
	public UILabel increaseLabel;
	public UILabel decreaseLabel;
	public UILabel episodeTitle;
	
	private int rankIndex;
	private DLAColor.PlatformColor rankColor;
	private string epiId;
	private int increaseRank;
	private int subTapIndex;
	
	public void SetRankIndex(int index, DLAColor.PlatformColor color) {
		this.rankIndex = index;
		this.rankColor = color;
	}
	
	public void ResetView(int subTapIndex, string epiId, int increaseRank = 0) {
		this.epiId = epiId;
		this.increaseRank = increaseRank;
		this.subTapIndex = subTapIndex;
	}
	
	public override void RefreshView () {
		// Rank indices are 1-based, so values below 4 mark the first three places.
		if(rankIndex < 4)
		{
			bgColor.ChangeColor(DLAColor.PlatformColor.orange);
			crownObj.SetActive(true);
			ScaleDownMotion();
		}
		else
		{
			bgColor.ChangeColor(rankColor);
			crownObj.SetActive(false);
		}
		
		rankLabel.text = rankIndex.ToString();
		// The thumbnail is loaded from Resources by episode id under Texture/Category.
		thumbnailTexture.mainTexture = Resources.Load("Texture/Category/" + epiId) as Texture2D;
		episodeTitle.text = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData(epiId).ep_title;
		
		// A positive value shows a rise, zero shows no change, and a negative value shows the
		// absolute drop, so -2 displays 2.
		if(increaseRank > 0)
		{
			sameRankObj.SetActive(false);
			decreaseRankObj.SetActive(false);
			increaseRankObj.SetActive(true);
			increaseLabel.text = increaseRank.ToString();
		}
		else if(increaseRank == 0)
		{
			increaseRankObj.SetActive(false);
			decreaseRankObj.SetActive(false);
			sameRankObj.SetActive(true);
		}
		else
		{
			sameRankObj.SetActive(false);
			increaseRankObj.SetActive(false);
			decreaseRankObj.SetActive(true);
			decreaseLabel.text = Mathf.Abs(increaseRank).ToString();
		}
	}
	
	public override void ShowView() {
		this.gameObject.SetActive(true);
	}
	
	public override void CloseView() {
		this.gameObject.SetActive(false);
	}
	
	public void OnClickEpisodeView() {
		PopupGotoPlay popup = (PopupGotoPlay)PritevioPlatform.GetPopupManager().GetPopupController().Show(DLAPopup.PopupName.Popup_GotoPlay.ToString());
		popup.ResetView(GotoPlayType.RANKTAG_EPISODE, subTapIndex, epiId, string.Empty);
	}
	
	private void ScaleDownMotion() {
		// Shrinks the background to 0.9 height over half a second, then calls ScaleUpMotion, which
		// calls this method again, so the pulse repeats until stopped.
		iTween.ScaleTo(bgColor.gameObject, iTween.Hash(
			"y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad,
			"oncomplete", "ScaleUpMotion", "oncompletetarget", this.gameObject
			));
	}
	
	private void ScaleUpMotion() {
		iTween.ScaleTo(bgColor.gameObject, iTween.Hash(
			"y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad,
			"oncomplete", "ScaleDownMotion", "oncompletetarget", this.gameObject
			));
	}
	
	/// <summary>
	/// Stops the pulse tweens whenever this object is disabled, ending the chain between the two
	/// scale methods.
	/// </summary>
	private void OnDisable() {
		iTween.Stop(bgColor.gameObject);
	}
}
