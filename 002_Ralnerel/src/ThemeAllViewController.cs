/*
 * Builds the all-categories summary: a pie graph of completed chapters over all episodes, one
 * progress row per category, and a graph of their progress values. ResetView must run first, since
 * it sets categoryCount, sorts the theme data and feeds the rows. RefreshView then fills the
 * labels and graphs and starts a delayed coroutine for the scroll reset and motions.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class ThemeAllViewController : BaseView
{
	public GraphMotion graphMotion;

	public UILabel episodeProgressLabel;
	public UILabel episodeCompleteLabel;
	
	public ThemeProgressView[] prgViewArray;

	public UIPanel panel;
	public UIScrollView scrollView;

	public GameObject[] sampleArray;

	public GraphMotion progressMotion;

	private List<ThemeData> themeList;
	private int categoryCount;

	#region Base

	/// <summary>
	/// When both the panel and the background exist, the panel is anchored horizontally to the
	/// stretched background with a 50-unit inset on each side.
	/// </summary>
	void Start() 
	{
		if(panel != null)
		{
			Transform target = ReportUIManager.instance.GetBgStretchTrans();

			if(target != null)
			{
				panel.leftAnchor.target = target;
				panel.leftAnchor.Set(0, 50);

				panel.rightAnchor.target = target;
				panel.rightAnchor.Set(1, -50);
			}
		}
	}

	public override void CloseView()
	{
		gameObject.SetActive(false);
	}

	public override void ShowView()
	{
		gameObject.SetActive(true);
	}

	public override void RefreshView()
	{
		int totalEpisodeCount = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeDataCount();
		int totalCompleteChapterCount = 0;
		
		if( PritevioPlatform.AccountManager.IsGuestIdMember() || PritevioPlatform.ReportManager.IsProfileReportData() == false)
		{
			totalCompleteChapterCount = ReportStaticManager.Instance.GetReportDataManager().GetSampleCompleteChapterCount();
		}
		else
		{
			totalCompleteChapterCount = ReportStaticManager.Instance.GetReportDataManager().GetCompleteChapterCount();
		}

		// The float cast avoids integer division: 12 completed of 40 episodes gives 0.3, shown as
		// 30% and "(12/40)".
		float completeEpisodeRatio = totalCompleteChapterCount / (float)totalEpisodeCount;

		graphMotion.SetMotionType(GraphMotion.MotionType.PieGraph);
		graphMotion.SetGraphValueData(completeEpisodeRatio);
		graphMotion.SetTextData((int)(completeEpisodeRatio * 100f), "[p0]%");

		episodeProgressLabel.text = string.Format("({0}/{1})", totalCompleteChapterCount, totalEpisodeCount);
		
		episodeCompleteLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("ct_progress_all_v").Replace("[p0]", totalCompleteChapterCount.ToString());

		for(int i=0; i<prgViewArray.Length ; ++i)
		{
			// Views past categoryCount were hidden by ResetView and are not refreshed.
			if(i < categoryCount)  prgViewArray[i].RefreshView();
		}

		StartCoroutine(ScrollViewCoroutine());
	}

	public void ResetView()
	{
		// Sample tags appear for guests or accounts without profile report data, matching the
		// sample counts used in RefreshView.
		if(PritevioPlatform.GetAccountManager().IsGuestIdMember() || PritevioPlatform.GetReportManager().IsProfileReportData() == false)
		{
			ShowSampleTag(true);
		}
		else
		{
			ShowSampleTag(false);
		}

		List<ThemeData> dataList = ReportStaticManager.Instance.GetReportDataManager().GetThemeData();
		categoryCount = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryDataCount();

		themeList = new List<ThemeData>(dataList);

		// Sorts by progress descending, with ties by ascending categoryId; sorting the copy leaves
		// the data manager's list order unchanged.
		themeList.Sort(delegate(ThemeData x, ThemeData y)	{
																	if(x.prgValue == y.prgValue) 
																		return x.categoryId.CompareTo(y.categoryId);
																	else
																		return y.prgValue.CompareTo(x.prgValue);});

		List<float> prgValueList = new List<float>();

		for(int i=0; i<prgViewArray.Length ; ++i)
		{
			if(i < categoryCount)
			{
				// Colors follow rank after sorting, so the top-progress category gets
				// themeColorArray[0]; the color is written into the ThemeData object itself.
				DLAColor.PlatformColor selectColor = DLAColor.themeColorArray[i];

				themeList[i].themeColor = selectColor;
				prgViewArray[i].ShowView();
				prgViewArray[i].ResetView(themeList[i]);
				prgValueList.Add(themeList[i].prgValue);
			}
			else
			{
				prgViewArray[i].CloseView();
			}
		}

		// Values reach the graph in the same sorted order as the rows.
		progressMotion.SetGraphValueData(prgValueList);
	}

	IEnumerator ScrollViewCoroutine()
	{
		yield return new WaitForSeconds(0.01f);

		scrollView.ResetPosition();
		graphMotion.StartMotion();
		progressMotion.StartMotion();
	}
	#endregion

	#region Private Func
	void ShowSampleTag(bool isSample)
	{
		for(int i=0; i<sampleArray.Length ; ++i)
		{
			sampleArray[i].SetActive(isSample);
		}
	}
	#endregion
}
