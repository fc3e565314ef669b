/*
 * Switches between three ranking tabs and four tag tabs. Indices 0 to 2 show the ranking
 * controller, and indices 3 to 6 show the tag controller with the index shifted down by 3. Each
 * tab change saves a visit time, selects the tab button, sends a screen log with the tab's string
 * key and refreshes the shown controller. MoveTap sets the starting tab before InitView opens it.
 */
using UnityEngine;

public class RankTagController : ReportBase {
	
	public TapController tapController;
	
	public RankingViewController rankViewController;
	public TagViewController tagViewController;
	
	private int selectTapIndex;
	private int initTapIndex;
	
	private int RANKING_TAP_COUNT = 3;
	
	private string[] tapStringArray = new string[] {"tab_rank_child",	//아이랭킹
													"tab_rank_local",	//국내랭킹
													"tab_rank_gloal",	//해외랭킹
													"Tab_tag_all",		//전체
													"Tab_tag_stuff",	//사물
													"Tab_tag_game",		//놀이
													"Tab_tag_activity"}; //활동
	
	private string stringKey = string.Empty;
	
	/// <summary>
	/// Zero keeps the first ranking tab; any other value opens the first tag tab, index 3.
	/// </summary>
	public void MoveTap(int initTapIndex) {
		if(initTapIndex == 0)
			this.initTapIndex = initTapIndex;
		else
			this.initTapIndex = RANKING_TAP_COUNT;
	}
	
	public override void InitView() {
		// Resetting to -1 makes OnClickTap treat the starting tab as a change instead of returning
		// early.
		selectTapIndex = -1;
		OnClickTap(initTapIndex);
		
		PritevioPlatform.GetQuestManager().GetQuestController().DailyMissionClientComplete("m_rpt_ranking_dla3");
	}
	
	public void OnClickTap(int tapIndex) {
		if(selectTapIndex == tapIndex)
			return;
		
		selectTapIndex = tapIndex;
		
		ResetView();
	}
	
	public void SendGoogleLog() {
		GASendLog.CreateBuilder()
			.SetScreenName(GATYPE.ScreenParentRank(selectTapIndex))
			.SetStringID(stringKey)
			.SendScreenLog();
		
		// Stores itself as the pending log callback after each send.
		GASendLog.PreSendLog = SendGoogleLog;
	}
	
	public void ResetView() {
		if(selectTapIndex < RANKING_TAP_COUNT)
		{
			SaveCurrentRankTime();
			rankViewController.ShowView();
			rankViewController.ResetView(selectTapIndex);
			tagViewController.CloseView();
		}
		else
		{
			SaveCurrentTagTime();
			rankViewController.CloseView();
			tagViewController.ShowView();
			tagViewController.ResetView(selectTapIndex - RANKING_TAP_COUNT);
		}
		
		tapController.SelectTap(selectTapIndex);
		
		//Google Log
		stringKey = string.Empty;
		// Indices past the seven keys log an empty key.
		if(selectTapIndex < tapStringArray.Length)
			stringKey = tapStringArray[selectTapIndex];
		SendGoogleLog();
		
		RefreshView();
	}
	
	public override void RefreshView () {
		if(selectTapIndex < RANKING_TAP_COUNT)
		{
			rankViewController.RefreshView();
		}
		else
		{
			tagViewController.RefreshView();
		}
	}
	
	public override void ShowView() {
		SetPageIndex(3, selectTapIndex);
		base.ShowView();
	}
	
	public override void CloseView() {
		base.CloseView();
	}

	/// <summary>
	/// Visit times are saved only for members with profile report data.
	/// </summary>
	private void SaveCurrentTagTime()
	{
		if (PritevioPlatform.AccountManager.IsGuestIdMember() || !PritevioPlatform.GetReportManager().IsProfileReportData())
				return;
		
		ReportStaticManager.Instance.GetReportHistoryManager().SaveLastTagDate();
	}
	
	private void SaveCurrentRankTime()
	{
		if (PritevioPlatform.AccountManager.IsGuestIdMember() || !PritevioPlatform.GetReportManager().IsProfileReportData())
				return;
		
		ReportStaticManager.Instance.GetReportHistoryManager().SaveLastRankingDate();
	}
	
}
