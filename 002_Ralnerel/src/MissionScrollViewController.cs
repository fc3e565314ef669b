/*
 * Fills a recycled NGUI wrap list of MissionCard children from a list of MissionCardData. Setup
 * must run first to store the list. ResetView then sizes the wrap's index range from the panel
 * width and data count, loads data into the first children and, after a short delay, re-sorts and
 * rewinds the scroll view. OnInitializeItem loads data into children as they wrap while scrolling,
 * while RefreshView and ResetAction only redraw cards that already hold data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionScrollViewController : MainView {

	public UIScrollView scrollView;
	public UIWrapContent wrap;
	public GameObject objBlankData;
	/// <summary>
	/// Stored by reference in Setup and read by ResetView and OnInitializeItem, which throw if
	/// Setup has not run.
	/// </summary>
	private List<MissionCardData> missionCardDataList;
	public int nDefaultScrollViewItemCount = 4;
	public int nDataCount = 1;
	public int nWrapChildrenCount = 7;
	
	void Start() 
	{

	}
	
	public override void ShowView() 
	{
		base.ShowView();
	}
	
	public override void CloseView() 
	{
		base.CloseView();
		objBlankData.gameObject.SetActive(false);
	}
	
	public override void RefreshView()
	{
		GameObject go;
		for(int i = 0; i < wrap.transform.childCount; i++)
		{
			go = wrap.transform.GetChild(i).gameObject;
			if(go.activeSelf == true)
			{
				go.GetComponent<MissionCard>().RefreshView();
			}
		}
	}
	
	public void ResetView()
	{
		if(missionCardDataList.Count <= 0) {
			nDataCount = 0;
			if(objBlankData != null) objBlankData.SetActive(true);
		} else {
			nDataCount = missionCardDataList.Count;
			if(objBlankData != null) objBlankData.SetActive(false);
		}
		// Number of whole items that fit the panel width, e.g. width 600 with itemSize 150 gives
		// 4.
		nDefaultScrollViewItemCount =  Mathf.FloorToInt(scrollView.GetComponent<UIPanel>().width / wrap.itemSize);
		nWrapChildrenCount = nDefaultScrollViewItemCount;
		wrap.minIndex = 0;
		// Three cases. With few items the visible range stays full but only nDataCount children
		// are filled (2 items, 4 visible: maxIndex 3, 2 cards). With many items every child is
		// used (10 items, 7 children: maxIndex 9, 7 cards). In between, each item gets its own
		// child (5 items: maxIndex 4, 5 cards).
		if (nDataCount <= nDefaultScrollViewItemCount) 
		{
			wrap.maxIndex = nDefaultScrollViewItemCount - 1;
			nWrapChildrenCount = nDefaultScrollViewItemCount - (nDefaultScrollViewItemCount - nDataCount);
			
		} 
		else if (nDataCount >= wrap.transform.childCount)
		{
			wrap.maxIndex = nDataCount - 1;
			nWrapChildrenCount = wrap.transform.childCount;
			
		} 
		else 
		{
			wrap.maxIndex = nDataCount - 1;
			nWrapChildrenCount = nDataCount;
			
		}
		MissionCard mc;
		for (int i=0; i<wrap.transform.childCount; i++)
		{
			mc = wrap.transform.GetChild(i).GetComponent<MissionCard>();
			mc.CloseView();
			// Every card is closed first so children beyond the data stay hidden.
			if (i < nWrapChildrenCount)
			{
				mc.Setup(missionCardDataList[i]);
				mc.ShowView();
				mc.RefreshView();
			}
		}
		wrap.onInitializeItem = OnInitializeItem;
		// Started by name, so the coroutine's name must match; skipped while inactive because a
		// coroutine cannot start on an inactive object.
		if(this.gameObject.activeSelf == true) StartCoroutine("ResetScrollview");
	}
	
	IEnumerator ResetScrollview()
	{
		// Sorting the children by name and resetting the scroll position happen 0.01 seconds
		// later, not within the ResetView call.
		yield return new WaitForSeconds(0.01f);
		wrap.SortAlphabetically();
		scrollView.ResetPosition();
	}
	
	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		// realIndex is the data position; an index at or past the list end leaves the child's
		// previous content.
		int newIndex = realIndex;
		if (newIndex < missionCardDataList.Count)
		{
			go.GetComponent<MissionCard>().Setup(missionCardDataList[newIndex]);
			go.GetComponent<MissionCard>().RefreshView();
		}
	}
	
	public void ResetAction()
	{
		MissionCard mc;
		for (int i = 0; i < wrap.transform.childCount; i++)
		{
			mc = wrap.transform.GetChild(i).GetComponent<MissionCard>();
			mc.RefreshView();
		}
	}
	
	public void Setup(List<MissionCardData> list)
	{
		missionCardDataList = list;
		GameObject go;
		for(int i = 0; i < wrap.transform.childCount; i++)
		{
			go = wrap.transform.GetChild(i).gameObject;
			if(go.activeSelf == true) {
				// Clears the heart-action flag on visible cards when a new list is stored.
				go.GetComponent<MissionCard>().isHeartAction = false;
			}
		}
	}	
}
