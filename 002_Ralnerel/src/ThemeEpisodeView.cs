/*
 * One episode card in the theme detail strip. ResetView stores the sub tab index, episode data and
 * theme color. RefreshView sets the thumbnail, the title and an "n/3" count, and hides every
 * progress segment. StartMotion then fades in one segment per completed chapter, in half-second
 * steps.
 */
using UnityEngine;
using System.Collections;

public class ThemeEpisodeView : BaseView
{
	public ApplyColor[] prgInColor;
	public UITexture thumbnailTexture;
	public UILabel epiTitle;
	public UILabel epiPercentLabel;

	private int subTapIndex;
	private ThemeEpisodeData epiData;
	private DLAColor.PlatformColor color;

	#region Public Func
	public override void RefreshView()
	{
		// Stops a running segment fade so that an older motion cannot overwrite the refreshed
		// state.
		StopAllCoroutines();

		thumbnailTexture.mainTexture = Resources.Load("Texture/Category/" + epiData.epiId) as Texture2D;
		epiTitle.text = epiData.episodeTitle;

		epiPercentLabel.GetComponent<ApplyColor>().ChangeColor(color);

		// Shows completed chapters over a fixed 3, e.g. "2/3".
		epiPercentLabel.text = string.Format("{0}/{1}", epiData.completeChapterCount, 3);

		for(int i=0; i<prgInColor.Length ; ++i)
		{
			prgInColor[i].ChangeColor(color, 0);
			prgInColor[i].gameObject.SetActive(false);
		}
	}

	public override void ShowView()
	{
		gameObject.SetActive(true);
	}
	
	public override void CloseView()
	{
		gameObject.SetActive(false);
	}
	
	public void OnClickEpisode()
	{
		PopupGotoPlay popup = (PopupGotoPlay)PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_GotoPlay", false);
		popup.ResetView(GotoPlayType.CATEGORY_EPISODE, subTapIndex+1, epiData.epiId, string.Empty);
	}
	#endregion

	#region Public Func
	public void ResetView(int subTapIndex, ThemeEpisodeData data, DLAColor.PlatformColor color)
	{
		this.subTapIndex = subTapIndex;
		this.epiData = data;
		this.color = color;
	}

	public void StartMotion()
	{
		StartCoroutine(StartMotionCoroutine());
	}

	IEnumerator StartMotionCoroutine()
	{
		// Segment i lights for each completed chapter, so 2 completed chapters light segment 0 at
		// once and segment 1 after 0.5 s.
		for(int i=0; i<epiData.completeChapterCount ; ++i)
		{
			prgInColor[i].gameObject.SetActive(true);
			TweenAlpha.Begin(prgInColor[i].gameObject, 0.5f, 1f);
			yield return new WaitForSeconds(0.5f);
		}
	}
	#endregion
}
