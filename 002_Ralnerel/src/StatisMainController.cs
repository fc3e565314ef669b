/*
 * Top controller of the statistics report with three tabs: time, plays and sentence. Selecting a
 * tab saves that tab's new-data state in the history manager, switches the tab bar and the content
 * view, and sends an analytics screen log keyed by the tab. It then refreshes both the tab bar and
 * the view. InitView forces the tab chosen by MoveTap to load even when it equals the previous
 * selection.
 */
using UnityEngine;

public class StatisMainController : ReportBase
{
	public TapController tapController;
	public StatisViewController viewController;

	int selectTapIndex;
	int initTapIndex;

	string[] tapStringArray = {"Tab_stat_time","Tab_stat_plays","Tab_stat_sentence"};
	string stringKey = string.Empty;

	/// <summary>
	/// Logs the screen for the current tab and stores this method in GASendLog.PreSendLog.
	/// </summary>
	public void SendGoogleLog()
	{
		GASendLog.CreateBuilder ().SetScreenName(GATYPE.ScreenParentStat(selectTapIndex))
			.SetStringID(stringKey).SendScreenLog ();
		GASendLog.PreSendLog = SendGoogleLog;
	}

	/// <summary>
	/// Only records the tab; it takes effect on the next InitView.
	/// </summary>
	public void MoveTap(int initTapIndex)
	{
		this.initTapIndex = initTapIndex;
	}

	public override void InitView()
	{
		// -1 matches no tab, so OnClickTapBtn never skips the initial selection.
		selectTapIndex = -1;

		OnClickTapBtn(initTapIndex);

		PritevioPlatform.GetQuestManager().GetQuestController().DailyMissionClientComplete("m_rpt_stat_dla3");
	}

	public void OnClickTapBtn(int index)
	{
		// Repeated clicks on the open tab do nothing.
		if(selectTapIndex == index)
			return;

		selectTapIndex = index;

		ResetView();
	}

	public void ResetView()
	{
		CheckUpdateNew();

		tapController.SelectTap(selectTapIndex);
		viewController.SelectView(selectTapIndex);

		stringKey = string.Empty;

		// Indexes past the three keys log with an empty string id.
		if(selectTapIndex < tapStringArray.Length)
			stringKey = tapStringArray[selectTapIndex];

		SendGoogleLog();

		RefreshView();
	}

	void CheckUpdateNew()
	{
		// Guests and profiles without report data have no history to update.
		if(PritevioPlatform.AccountManager.IsGuestIdMember() || !PritevioPlatform.ReportManager.IsProfileReportData())
			return;

		switch(selectTapIndex)
		{
		case 0:
		{
			if(ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewLearningTime())
				ReportStaticManager.Instance.GetReportHistoryManager().SaveNewLearningTime();
		}
		break;

		case 1:
		{
			if(ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewLearningCount())
				ReportStaticManager.Instance.GetReportHistoryManager().SaveNewLearningCount();
		}
		break;

		case 2:
		{
			if(ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewSentence())
				ReportStaticManager.Instance.GetReportHistoryManager().SaveNewSentence();
		}
		break;
		}

	}

	public override void RefreshView()
	{
		tapController.RefreshView();
		viewController.RefreshView();
	}

	public void RefreshGoalView()
	{
		viewController.RefreshGoalView();
	}

	public override void ShowView()
	{
		// The page index is recorded with the current tab before the base view is shown.
		SetPageIndex(ReportWidgetType.SPECIFIC_PROFILE_RECORD_MY_PROFILE, selectTapIndex);

		base.ShowView();
	}

	public override void CloseView()
	{
		base.CloseView();
	}
}
