/*
 * Theme report page with an "all" tab and one tab per category. InitView labels the tabs once,
 * sets the selection to -1 so that OnClickTap(0) always resets, and completes a daily mission.
 * ResetView then shows the all view or the detail view, selects the tab, builds the analytics key,
 * logs the screen and refreshes.
 */
using UnityEngine;


public class ThemeController : ReportBase
{
	#region Properties
	public UILabel[] tapLabels;
	public ThemeTapController tapController;
	public ThemeAllViewController allViewController;
	public ThemeDetailViewController subViewController;
	public UIProgressBar tapPrgBar;
	private int prevTapIndex = 0;
	private int selectTapIndex = -1;
	private bool isFirstTime = true;

	private string stringKey = string.Empty;
	#endregion

	#region Base
	public override void InitView()
	{
		if(isFirstTime)
		{
			int seqId = 0;
			// A level_id that fails to parse leaves seqId at 0, so the keys are built with -1 as
			// their first part.
			int.TryParse(PritevioPlatform.GetTableData().GetSequenceDataController().GetSequence().level_id, out seqId);

			int categoryCnt = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryDataCount();
			// Labels come in pairs per category: indices 2i and 2i+1 get the same text. For
			// example, seqId 3 and i 0 give the key "tab_c201".
			for(int i=0; i<tapLabels.Length/ 2; i++)
			{
				if(i < categoryCnt)
				{
					string localizeString = PritevioPlatform.GetLocalizeManager().ReturnId(string.Format("tab_c{0}{1:D2}", seqId-1, i+1));
					tapLabels[2*i].text = localizeString;
					tapLabels[2*i+1].text = localizeString;
				}
			}

			tapController.InitThemeTap();

			isFirstTime = false;
		}

		selectTapIndex = -1;
		OnClickTap(0);

		PritevioPlatform.GetQuestManager().GetQuestController().DailyMissionClientComplete("m_rpt_category_dla3");
	}

	public override void RefreshView()
	{
		if(selectTapIndex == 0)
		{
			allViewController.RefreshView();
		}
		else
		{
			subViewController.RefreshView();
		}
		tapController.RefreshView();
	}

	public override void ShowView()
	{
		// Records the selected tab as the sub page index that back navigation passes to
		// SelectPage.
		SetPageIndex (0, selectTapIndex);
		base.ShowView();
	}
	#endregion

	#region Public Func
	public void OnClickTap(int tapIndex)
	{
		// Re-selecting the current tab is ignored.
		if(selectTapIndex == tapIndex)	return;

		prevTapIndex = selectTapIndex;
		selectTapIndex = tapIndex;
		ResetView();
	}

	public void ResetView()
	{
		CheckUpdateNew();
		if(selectTapIndex == 0)
		{
			allViewController.ShowView();
			allViewController.ResetView();
			subViewController.CloseView();
		}
		else
		{
			allViewController.CloseView();
			subViewController.ShowView();
			// Tab 0 is the all view, so tab n shows theme data index n-1.
			subViewController.ResetView(selectTapIndex-1);
		}

		tapController.SelectTap(selectTapIndex);

		string levelId  = PritevioPlatform.GetTableData().GetSequenceDataController().GetSequence().level_id;

		int chapterNum  = 0;
		int.TryParse(levelId, out chapterNum);

		stringKey = string.Empty;

		if (selectTapIndex == 0) 
		{
			stringKey = "tab_ct_all";
		}
		else
		{
			// With level_id "3" and tab 2, the key is "tab_c203".
			stringKey = string.Format ("tab_c{0}{1:D2}", chapterNum - 1, selectTapIndex + 1);	
		}

		SendGoogleLog ();

		RefreshView();
	}

	public void SendGoogleLog()
	{
		GASendLog.CreateBuilder ().SetScreenName (GATYPE.ScreenParentCategory (selectTapIndex)).SetStringID (stringKey).SendScreenLog ();

		// Registers this method as GASendLog.PreSendLog, replacing any previously registered one.
		GASendLog.PreSendLog = SendGoogleLog;
	}

	#endregion

	#region Private Func
	void CheckUpdateNew()
	{
		// Guests and accounts without profile report data skip the new-clear-chapter check.
		if( PritevioPlatform.AccountManager.IsGuestIdMember() || PritevioPlatform.ReportManager.IsProfileReportData() == false)
		{
			return;
		}

		if(ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewClearChapter())
		{
			ReportStaticManager.Instance.GetReportHistoryManager().SaveNewClearChapter();
		}
	}
	
	void SaveCurrentTime()
	{
		if( PritevioPlatform.AccountManager.IsGuestIdMember() || PritevioPlatform.GetReportManager().IsProfileReportData() == false)
		{
			return;
		}
		
		ReportStaticManager.Instance.GetReportHistoryManager().SaveLastThemeDate();
	}
	#endregion
}
