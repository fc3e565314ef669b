/*
 * Holds the six report content views by tab index (0 for allView, then theme, review, intell, rank
 * and statis) and shows one at a time. A view's prefab is loaded from Resources and instantiated
 * only the first time its tab is chosen. The new component is kept both in its named field and in
 * its baseView slot. SelectTap stores the tab and sub-tab, and ResetView then creates the view if
 * needed, forwards the sub-tab to the rank or statis view, initialises the chosen view and closes
 * the rest.
 */
using UnityEngine;
using System.Collections.Generic;

using PRITEVIO;
public class ReportViewController : BaseView
{
	/// <summary>
	/// One slot per tab index from 0 to 5. The list must already hold six entries, because
	/// ResetView and MakeReportUI index it directly and only fill null slots.
	/// </summary>
	[SerializeField]
	private List<ReportBase> baseView;
	public AllViewController allView;
	public ThemeController themeView;
	public ReviewController reviewView;
	public IntellController intellView;
	public RankTagController rankView;
	public StatisMainController statisView;

	private int subTapIndex;

	/// <summary>
	/// Starts at -1 and is overwritten by each SelectTap call before ResetView uses it as a list
	/// index.
	/// </summary>
	private int selectTapIndex = -1;

	public void SelectTap(int tapIndex, int subTapIndex = 0)
	{
		selectTapIndex = tapIndex;
		this.subTapIndex = subTapIndex;
		ResetView();
	}

	private void ResetView()
	{
		if(baseView[selectTapIndex] == null)
		{
			MakeReportUI();
		}

		// Sub-tabs apply only to the rank view (4) and the statis view (5); every other tab
		// ignores subTapIndex.
		if(selectTapIndex == 4)
		{
			rankView.MoveTap(subTapIndex);
		}
		else if(selectTapIndex == 5)
		{
			statisView.MoveTap(subTapIndex);
		}

		// Null slots are tabs that were never opened, so they are skipped rather than closed. The
		// selected view is activated first and then initialised, and every other created view is
		// closed, so only one is visible.
		for(int i = 0 ; i < baseView.Count ; i ++)
		{
			if(baseView[i] == null)
			{
				continue;
			}

			if(i == selectTapIndex)
			{
				baseView[i].ShowView();
				baseView[i].InitView();
			}
			else
			{
				baseView[i].CloseView();
			}
		}
	}

	/// <summary>
	/// Re-runs ResetView on the current tab's view without recreating or re-showing it; an index
	/// outside 0 to 5 does nothing.
	/// </summary>
	public void UpdateCurrentView()
	{
		switch( selectTapIndex )
		{
		case 0:
			allView.ResetView();
			break;

		case 1:
			themeView.ResetView();
			break;
		case 2:
			reviewView.ResetView();
			break;
		case 3:
			intellView.ResetView();
			break;
		case 4:
			rankView.ResetView();
			break;

		case 5:
			statisView.ResetView();
			break;
		}
	}

	/// <summary>
	/// Each branch loads its prefab, renames it, parents it under this controller at world origin
	/// with unit scale, and records its component. Nothing happens if the tab's named field is
	/// already set.
	/// </summary>
	void MakeReportUI()
	{
		if(selectTapIndex == 0)
		{
			if(allView == null)
			{
				GameObject prefab = Resources.Load("Prefabs/Report/Report_MainController") as GameObject;
				GameObject view = GameObject.Instantiate(prefab) as GameObject;
				view.name = "ParentMainController";
				view.transform.parent = this.transform;
				view.transform.position = Vector3.zero;
				view.transform.localScale = Vector3.one;

				allView = view.GetComponent<AllViewController>();
				baseView[selectTapIndex] = allView;
			}
		}
		else if(selectTapIndex == 1)
		{
			if(themeView == null)
			{
				GameObject prefab = Resources.Load("Prefabs/Report/Report_Theme") as GameObject;
				GameObject view = GameObject.Instantiate(prefab) as GameObject;
				view.name = "Report_ThemeController";
				view.transform.parent = this.transform;
				view.transform.position = Vector3.zero;
				view.transform.localScale = Vector3.one;
				
				themeView = view.GetComponent<ThemeController>();
				baseView[selectTapIndex] = themeView;
			}
		}
		else if(selectTapIndex == 2)
		{
			if(reviewView == null)
			{
				GameObject prefab = Resources.Load("Prefabs/Report/Report_Review") as GameObject;
				GameObject view = GameObject.Instantiate(prefab) as GameObject;
				view.name = "Report_ReviewController";
				view.transform.parent = this.transform;
				view.transform.position = Vector3.zero;
				view.transform.localScale = Vector3.one;
				
				reviewView = view.GetComponent<ReviewController>();
				baseView[selectTapIndex] = reviewView;
			}
		}
		else if(selectTapIndex == 3)
		{
			if(intellView == null)
			{
				GameObject prefab = Resources.Load("Prefabs/Report/Report_Intell") as GameObject;
				GameObject view = GameObject.Instantiate(prefab) as GameObject;
				view.name = "Report_IntellController";
				view.transform.parent = this.transform;
				view.transform.position = Vector3.zero;
				view.transform.localScale = Vector3.one;

				intellView = view.GetComponent<IntellController>();
				baseView[selectTapIndex] = intellView;
			}
		}
		else if(selectTapIndex == 4)
		{
			if(rankView == null)
			{
				GameObject prefab = Resources.Load("Prefabs/Report/Report_Rank_Tag") as GameObject;
				GameObject view = GameObject.Instantiate(prefab) as GameObject;
				view.name = "Report_RankController";
				view.transform.parent = this.transform;
				view.transform.position = Vector3.zero;
				view.transform.localScale = Vector3.one;
				
				rankView = view.GetComponent<RankTagController>();
				baseView[selectTapIndex] = rankView;
			}
		}
		else if(selectTapIndex == 5)
		{
			if(statisView == null)
			{
				GameObject prefab = Resources.Load("Prefabs/Report/Report_Statis") as GameObject;
				GameObject view = GameObject.Instantiate(prefab) as GameObject;
				view.name = "Report_StatisController";
				view.transform.parent = this.transform;
				view.transform.position = Vector3.zero;
				view.transform.localScale = Vector3.one;
				
				statisView = view.GetComponent<StatisMainController>();
				baseView[selectTapIndex] = statisView;
			}
		}
	}

	/// <summary>
	/// The overview view may not exist yet, and in that case there is no icon to update.
	/// </summary>
	public void ShowNewIcon(bool isSample)
	{
		if(allView == null)
		{
			return;
		}

		allView.ShowNewIcon(isSample);
	}

	public override void RefreshView()
	{
		base.RefreshView();
	}

	public override void ShowView()
	{
		this.gameObject.SetActive(true);
		base.ShowView();
	}

	public override void CloseView()
	{
		this.gameObject.SetActive(false);
		base.CloseView();
	}
}
