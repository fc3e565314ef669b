/*
 * Drives the report's overview page: on InitView and after each "OnLogin" broadcast, ResetView
 * rebuilds the sample-mode tags, the one-week date label and the child average and graph views
 * from the report data manager, then refreshes them. The children draw from what ResetView handed
 * them, so ResetView has to run before their RefreshView. Click handlers move to other report
 * pages through ReportUIManager.
 */
using UnityEngine;
using System;
using Ralnerel;

public class AllViewController : ReportBase
{
	public UILabel weekLabel;
	public LearningAverageView[] avgViewArray;
	public IntellGraphView graphView;
	public GameObject[] sampleArray;
	
	/// <summary>
	/// OnDestroy removes this same listener, so a destroyed view is never called back after a
	/// login.
	/// </summary>
	private void Awake()
	{
		Messenger.AddListener("OnLogin", ResetView);
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener("OnLogin", ResetView);
	}
	
	public override void InitView()
	{
		ResetView();
	}
	
	public override void ShowView()
	{
		SetPageIndex(-1, 0);
		base.ShowView();
	}

	public override void RefreshView()
	{
		for (int i=0; i < avgViewArray.Length; i++)
			avgViewArray[i].RefreshView();
		
		graphView.RefreshView();
	}
	
	public void ResetView()
	{
		if (ReportStaticManager.Instance.GetReportDataManager().IsSampleMode())
			ShowSampleTag(true);
		else
			ShowSampleTag(false);

		CalulateWeekAgo();
		StatisAverageData data = ReportStaticManager.Instance.GetReportDataManager().GetLearningAverageData();
		// Slot i decides which statistic each LearningAverageView draws, so the order of
		// avgViewArray decides which panel shows which figure.
		for (int i=0; i < avgViewArray.Length; i++)
		{
			avgViewArray[i].ResetView(i, data);
		}
		graphView.ResetView();
		// Runs last so the children refresh from the data and slot indices they were just given.
		RefreshView();
	}

	private void CalulateWeekAgo()
	{
		System.DateTime today = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();
		// Seven days back always falls on the same weekday as today, so the non-"kr" format below
		// can take both weekday labels from today. Example: today the 10th gives the 3rd, with
		// month text looked up as "month2_" plus the month number.
		System.DateTime agoDay = today.AddDays(-7);
		
		string showDate = string.Empty;
		// The "kr" format puts the localized "Sun_s" text after each day number; other languages
		// add a weekday key built from the first three letters of the day name, such as "Wed_s",
		// in parentheses.
		if (RalnerelApplicationContext.GetConext().GetServiceEnvironments().language == "kr")
		{
			showDate = string.Format("{0} {1} - {2} {3}", PritevioPlatform.GetLocalizeManager().ReturnId("month2_" + agoDay.Month)
			                         , agoDay.Day + PritevioPlatform.GetLocalizeManager().ReturnId("Sun_s"), PritevioPlatform.GetLocalizeManager().ReturnId("month2_" + today.Month)
			                         , today.Day + PritevioPlatform.GetLocalizeManager().ReturnId("Sun_s"));
		}
		else
		{
			showDate = string.Format("{0} {1} ({2}) - {3} {4} ({5})", PritevioPlatform.GetLocalizeManager().ReturnId("month2_" + agoDay.Month)
			                         , agoDay.Day, PritevioPlatform.GetLocalizeManager().ReturnId(string.Format("{0}_s", today.DayOfWeek.ToString().Substring(0, 3))), PritevioPlatform.GetLocalizeManager().ReturnId("month2_" + today.Month)
			                         , today.Day, PritevioPlatform.GetLocalizeManager().ReturnId(string.Format("{0}_s", today.DayOfWeek.ToString().Substring(0, 3))));
		}
		weekLabel.text = showDate;
	}

	private void ShowSampleTag(bool isSample)
	{
		for (int i=0; i < sampleArray.Length; i++)
			sampleArray[i].SetActive(isSample);
	}

	public void ShowNewIcon(bool isSample)
	{
		for (int i=0; i < avgViewArray.Length; i++)
			avgViewArray[i].ShowNewIcon(isSample);
		
		graphView.ShowNewIcon(isSample);
	}

	/// <summary>
	/// Page 4 tabs are 1 for count, 0 for time and 2 for sentence, which is not the slot order of
	/// avgViewArray.
	/// </summary>
	public void OnClickLearningCount()
	{
		ReportUIManager.instance.SelectPage(4, 1);
	}
	
	public void OnClickLearningTime()
	{
		ReportUIManager.instance.SelectPage(4, 0);
	}
	
	public void OnClickLearningSentence()
	{
		ReportUIManager.instance.SelectPage(4, 2);
	}
	
	public void OnClickProgress()
	{
		ReportUIManager.instance.SelectPage(0, 0);
	}
	
	public void OnClickGraphView()
	{
		ReportUIManager.instance.SelectPage(2, 0);
	}
}
