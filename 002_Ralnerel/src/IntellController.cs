/*
 * Controls the intelligence report page: tab 0 is the all view, and tabs 1 and up show single
 * intelligences in the sub view. Tab changes go through OnClickTap, which ignores the tab already
 * selected. ResetView then stores the visit date and new-state snapshot for members who have
 * report data, swaps the two views, selects the tab, sends a screen log and refreshes.
 */
using UnityEngine;

public class IntellController : ReportBase
{
	public TapController tapController;
	public IntellAllViewController allViewController;
	public IntellSubViewController subViewController;
	
	/// <summary>
	/// Starts at -1 so that the first OnClickTap(0) gets past the equality check.
	/// </summary>
	private int selectTapIndex = -1;
	private string stringKey = string.Empty;

	public override void ShowView()
	{
		SetPageIndex(2, selectTapIndex);
		base.ShowView();
	}
	
	public override void CloseView()
	{
		base.CloseView();
	}
	
	public override void InitView()
	{
		// Cleared again so that InitView always rebuilds tab 0, even when that tab is already
		// selected.
		selectTapIndex = -1;
		OnClickTap(0);

		PritevioPlatform.GetQuestManager().GetQuestController().DailyMissionClientComplete("m_rpt_intell_dla3");	
	}
	
	public override void RefreshView()
	{
		if (selectTapIndex == 0)
			allViewController.RefreshView();
		else
			subViewController.RefreshView();
	}
	
	public void SendGoogleLog()
	{
        GASendLog.CreateBuilder().SetScreenName(GATYPE.ScreenParentReport(selectTapIndex)).SetStringID(stringKey).SendScreenLog();
        GASendLog.PreSendLog = SendGoogleLog;
	}
	
	public void OnClickTap(int tapIndex)
	{
		if (selectTapIndex == tapIndex)
			return;
		
		selectTapIndex = tapIndex;
		ResetView();
	}
	
	public void ResetView()
	{
		SaveCurrentTime();
		CheckUpdateNew();
		
		if (selectTapIndex == 0)
		{
			allViewController.ShowView();
			allViewController.ResetView();
			subViewController.CloseView();
		}
		else
		{
			allViewController.CloseView();
			subViewController.ShowView();
			// The sub view index is one below the tab index, e.g. tab 3 shows intelligence 2 and
			// logs "tab_Intell_2".
			subViewController.ResetView(selectTapIndex - 1);
		}
		
		tapController.SelectTap(selectTapIndex);
		
		stringKey = string.Empty;
		if (selectTapIndex == 0)
			stringKey = "sub_intell_all";
		else
			stringKey = string.Format("tab_Intell_{0}", selectTapIndex - 1);
		
		SendGoogleLog();
		RefreshView();
	}

	private void SaveCurrentTime()
	{
		if (PritevioPlatform.GetAccountManager().IsGuestIdMember() ||
			PritevioPlatform.GetReportManager().IsProfileReportData() == false)
			return;

		ReportStaticManager.Instance.GetReportHistoryManager().SaveLastIntellDate();
	}

	/// <summary>
	/// Saving the snapshot when it differs clears the new state that IsCheckNewIntell reports to
	/// IntellGraphView.
	/// </summary>
	private void CheckUpdateNew()
	{
		if (PritevioPlatform.GetAccountManager().IsGuestIdMember() ||
			PritevioPlatform.GetReportManager().IsProfileReportData() == false)
			return;
		
		// 아이콘 확인
		if (ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewIntell())
			ReportStaticManager.Instance.GetReportHistoryManager().SaveNewIntell();
	}

	public void OnClickMaxIntell(IntellAllViewController allView)
	{
		// Adds one because tab 0 is the all view, so a highest index of 2 opens tab 3.
		int tapIndex = allView.GetMaxIntellIndex() + 1;
		
		OnClickTap(tapIndex);
	}

	public void OnClickMinIntell(IntellAllViewController allView)
	{
		int tapIndex = allView.GetMinIntellIndex() + 1;
		
		OnClickTap(tapIndex);
	}
}
