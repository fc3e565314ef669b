/*
 * Shows one list of review cards in an NGUI UIWrapContent, taking either all review cards or only
 * bookmarks from the report data manager depending on isBookMarkView. ResetView fetches the list,
 * sizes the wrap range and the number of active child cards, and then repositions them. The wrap
 * content's onInitializeItem callback binds each child to the entry at its real index. RefreshView
 * rebuilds only when the list size has changed and otherwise redraws the active cards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ReviewViewController : BaseView
{
	public bool isBookMarkView;

	public GameObject noDataObject;

	public UIPanel panel;
	public UIScrollView scrollView;
	public UIWrapContent wrapContent;

	public int nDefaultScrollViewItemCount = 4;
	public int nDataCount = 1;
	public int nWrapChildrenCount = 5;

	private List<ReviewEpisodeData> reviewList = new List<ReviewEpisodeData>();

	private void Start()
	{
		if(panel != null)
		{
			Transform _BgStretchTrans = ReportUIManager.instance.GetBgStretchTrans();
			
			if(_BgStretchTrans != null)
			{
				// Stretches the panel to the shared background with a 50-unit inset on each side.
				panel.leftAnchor.target = _BgStretchTrans;
				panel.leftAnchor.Set(0f, 50.0f);
				panel.rightAnchor.target = _BgStretchTrans;
				panel.rightAnchor.Set(1f, -50.0f);
			}
		}
	}

	public override void ShowView()
	{
		this.gameObject.SetActive(true);
	}
	
	public override void CloseView()
	{
		this.gameObject.SetActive(false);
	}

	public void ResetView()
	{
		// Opening a list clears the new-review mark and hides its icon on the report home screen.
		if(ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewReviewCard())
		{
			ReportStaticManager.Instance.GetReportHistoryManager().SaveNewReviewCard();
			ReportUIManager.instance.reportMainController.ShowReviewNewIcon(false);
		}


		if(!isBookMarkView)
		{
			reviewList = ReportStaticManager.Instance.GetReportDataManager().GetReviewCardData();
		}
		else
		{
			reviewList = ReportStaticManager.Instance.GetReportDataManager().GetReviewBookmarkData();
		}

		if(reviewList.Count <= 0)
		{
			nDataCount = 0;
			noDataObject.SetActive(true);
		}
		else
		{
			nDataCount = reviewList.Count;
			noDataObject.SetActive(false);
		}

		scrollView.enabled = true;
		wrapContent.onInitializeItem = OnInitializeItem;

		// Cards that fit in the panel: for example, a width of 1000 and an itemSize of 300 give
		// CeilToInt(3.33) = 4.
		nDefaultScrollViewItemCount = Mathf.CeilToInt(scrollView.GetComponent<UIPanel>().width/wrapContent.itemSize);
		nWrapChildrenCount = nDefaultScrollViewItemCount;

		wrapContent.minIndex = 0;

		// With 4 visible slots and 2 entries, maxIndex stays 3 and 4 - (4 - 2) = 2 children are
		// active. Longer lists set maxIndex to the last entry and activate the lesser of the entry
		// count and the child count.
		if(nDataCount <= nDefaultScrollViewItemCount)
		{
			wrapContent.maxIndex = nDefaultScrollViewItemCount - 1;
			nWrapChildrenCount = nDefaultScrollViewItemCount - (nDefaultScrollViewItemCount - nDataCount);
		}
		else if(nDataCount >= wrapContent.transform.childCount)
		{
			wrapContent.maxIndex = nDataCount - 1;
			nWrapChildrenCount = wrapContent.transform.childCount;
		}
		else
		{
			wrapContent.maxIndex = nDataCount - 1;
			nWrapChildrenCount = nDataCount;
		}

		for(int i = 0 ; i < wrapContent.transform.childCount ; i ++)
		{
			GameObject child = wrapContent.transform.GetChild(i).gameObject;
			if(i < nWrapChildrenCount)
			{
				child.gameObject.SetActive(true);
			}
			else
			{
				child.gameObject.SetActive(false);
			}
		}

		if(gameObject.activeInHierarchy)
		{
			// StartCoroutine needs an active object, so a list that is inactive skips the
			// reposition.
			StartCoroutine(RepoisitionCoroutine());
		}
	}

	private IEnumerator RepoisitionCoroutine()
	{
		// After a 0.01 s wait, the children are re-sorted and laid out again, which re-triggers
		// onInitializeItem, and the scroll view returns to its start.
		yield return new WaitForSeconds(0.01f);
		wrapContent.SortAlphabetically();
		scrollView.ResetPosition();
	}

	private void DisableDragScrollView()
	{
		scrollView.enabled = false;
	}

	public override void RefreshView()
	{
		if(reviewList.Count != nDataCount)
		{
			ResetView();
		}
		else
		{
			for(int i = 0 ; i < wrapContent.transform.childCount ; i ++)
			{
				GameObject child = wrapContent.transform.GetChild(i).gameObject;
				if(child.activeInHierarchy)
				{
					child.GetComponent<ReviewCardView>().RefreshView();
				}
			}
		}
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		int index = realIndex;

		// Indices beyond the data, such as the spare slots when there are fewer entries than
		// visible cards, hide the child.
		if(index < reviewList.Count && reviewList.Count > 0)
		{
			go.gameObject.SetActive(true);
			go.GetComponent<ReviewCardView>().ResetView(reviewList[index]);
		}
		else
		{
			go.gameObject.SetActive(false);
		}
	}

	public void OnClickPlayLearning()
	{
		DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.main_categorycard.ToString(), "0");
	}
}
