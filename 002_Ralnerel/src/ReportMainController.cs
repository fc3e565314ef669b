/*
 * Drives the report home screen by keeping one selected index, where 0 is the overview and 1 and
 * up are the tab buttons, and pushing it to the top bar, the tab strip and the content controller.
 * InitView opens the sample and entry popups, forces the overview, marks a daily mission and logs
 * the screen. Tab clicks shift their index by one before reaching SelectTap. Every real change
 * runs ResetView, which recolours the tabs and then refreshes all three child views.
 */
using UnityEngine;
using System.Collections.Generic;
using UI;
using PRITEVIO;

public class ReportMainController : BaseView
{
	public ReportTopView topView;
	public TapController tapController;
	public ReportViewController viewController;

	public List<ApplyColor> tapColorList;
	public GameObject reviewNewIcon;

	private int selectTapIndex;
	private int subTapIndex;

	public void SendGoogleLog() {
		GASendLog.CreateBuilder ().SetScreenName ("parent_home").SendScreenLog ();
		GASendLog.PreSendLog = new GASendLog.CallbackLog (SendGoogleLog);
	}

	public void InitView()
	{
		ReportStaticManager.Instance.GetReportPopupManager().ShowSampleReportPopup();
		ReportStaticManager.Instance.GetReportPopupManager().ShowEntryPopup();

		// -1 is never a real index, so the equality guard in SelectTap cannot swallow this first
		// selection of the overview.
		selectTapIndex = -1;
		SelectTap(0);

		//퀘스트
		PritevioPlatform.GetQuestManager().GetQuestController().DailyMissionClientComplete("m_rpt_overview_dla3");

		RefreshNewIcon();
		SendGoogleLog ();
	}

	public void OnClickTap(int index, int subTapIndex = 0)
	{
		// Button index 0 maps to content index 1, because content index 0 is reserved for the
		// overview.
		if(selectTapIndex == index + 1)
		{
			return;
		}

		this.subTapIndex = subTapIndex;
		SelectTap(index + 1);
	}

	private void SelectTap(int index)
	{
		if(selectTapIndex == index)
		{
			return;
		}
		selectTapIndex = index;
		
		ResetView();
	}

	private void RefreshNewIcon()
	{
		bool isSampleMode = ReportStaticManager.Instance.GetReportDataManager().IsSampleMode();

		ShowReviewNewIcon(isSampleMode);
		viewController.ShowNewIcon(isSampleMode);
	}

	public void ShowReviewNewIcon(bool isSample)
	{
		if (isSample) {
			reviewNewIcon.SetActive(false);
			return;
		}

		bool isNew = ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewReviewCard();
		reviewNewIcon.SetActive(isNew);
	}

	private void ResetView()
	{
		if(selectTapIndex == 0)
		{
			// Assumes DLAColor.reportMainColorArray holds at least as many entries as
			// tapColorList; each tab takes the colour at its own position.
			for(int i = 0 ; i < tapColorList.Count ; i ++)
			{
				tapColorList[i].ChangeColor(DLAColor.reportMainColorArray[i]);
			}
		}
		else
		{
			for(int i = 0 ; i < tapColorList.Count ; i ++)
			{
				tapColorList[i].ChangeColor(DLAColor.PlatformColor.moreLightGray2);
			}
		}

		topView.ResetView(selectTapIndex);
		// The tab strip counts its first button as 0, so on the overview this passes -1.
		tapController.SelectTap(selectTapIndex - 1);
		viewController.SelectTap(selectTapIndex, subTapIndex);

		RefreshView();
	}

	public void UpdateCurrentView()
	{
		if(selectTapIndex == 0)
		{
			RefreshNewIcon();
		}

		viewController.UpdateCurrentView();
	}

	public override void RefreshView()
	{
		topView.RefreshView();
		tapController.RefreshView();
		viewController.RefreshView();
	}

	public override void ShowView()
	{
		gameObject.SetActive(true);
	}

	public override void CloseView()
	{
		gameObject.SetActive(false);
	}
}
