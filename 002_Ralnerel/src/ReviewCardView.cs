/*
 * Displays one review card: ResetView stores a ReviewEpisodeData, and RefreshView copies its
 * titles, thumbnail and colour onto the widgets and shows the bookmark state read from the report
 * data manager.
 */
using UnityEngine;

using PRITEVIO;
public class ReviewCardView : BaseView
{
	public ApplyColor topBgColor;
	public ApplyColor playBtnColor;
	public ApplyColor themeNameColor;

	public GameObject sampleObj;
	public GameObject disBookmarkSprite;
	public GameObject bookmarkSprite;
	public UILabel playName;
	public UILabel playContent;
	public UITexture thumbnailTexture;
	public UILabel themeName;
	public UILabel themeContent;

	public bool isBookMark;

	private ReviewEpisodeData reviewData = new ReviewEpisodeData();

	public override void ShowView()
	{
		this.gameObject.SetActive(true);
	}

	public override void CloseView()
	{
		this.gameObject.SetActive(false);
	}

	public void ResetView(ReviewEpisodeData data)
	{
		reviewData = data;

		RefreshView();
	}

	public override void RefreshView()
	{
		// Guests and profiles without report data see the sample overlay; ReviewController uses
		// the same test to block bookmark changes.
		if(PritevioPlatform.AccountManager.IsGuestIdMember() || !PritevioPlatform.GetReportManager().IsProfileReportData())
		{
			sampleObj.SetActive(true);
		}
		else
		{
			sampleObj.SetActive(false); 
		}

		// isBookMark is recomputed on every refresh, so the sprites follow bookmark changes saved
		// elsewhere.
		isBookMark = ReportStaticManager.Instance.GetReportDataManager().GetIsBookMark(reviewData.epiId);
		bookmarkSprite.SetActive(isBookMark);
		disBookmarkSprite.SetActive(!isBookMark);

		playName.text = reviewData.epiTalkTitle;
		playContent.text = reviewData.epiTalkContext;

		// The thumbnail is looked up by episode id. If no Texture2D exists at that path, the cast
		// yields null.
		thumbnailTexture.mainTexture = Resources.Load("Texture/Category/"+reviewData.epiId) as Texture2D;

		themeName.text = reviewData.categoryName;
		themeContent.text = reviewData.epiTitle;

		topBgColor.ChangeColor(reviewData.intellColor);
		playBtnColor.ChangeColor(reviewData.intellColor);
		themeNameColor.ChangeColor(reviewData.intellColor);
	}

	public ReviewEpisodeData GetReviewData()
	{
		return reviewData;
	}
}
