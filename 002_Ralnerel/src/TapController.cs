/*
 * Tab bar that highlights the selected tab and scrolls the tabs with UICenterOnChild. Start
 * measures how many tabs fit and anchors the arrows and the panel to the tab stretch area.
 * SelectTap records the previous tab and refreshes. The arrow handlers and MoveCenterTap run short
 * coroutines that enable centering, wait, center on a clamped tab and disable centering again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TapController : MainView
{
	public List<TapComponent> tapComponentList;
		
	public UICenterOnChild centerOnChild;
	public UIPanel panel;
	public UIScrollView scrollView;
	public UIGrid grid;

	public UISprite leftArrow;
	public UISprite rightArrow;

	int selectTapIndex;
	int prevTapIndex;

	/// <summary>
	/// Lowest and highest tab indices that may be centered; TapSizeByResolution recomputes them
	/// when its references are set.
	/// </summary>
	public int leftLimit;
	public int rightLimit;

	/// <summary>
	/// Number of tabs that fit in the panel.
	/// </summary>
	int nDefaultCount;

	float LEFT_RATIO = 0.2f;
	float RIGHT_RATIO = 0.8f;

	void Start ()
	{
		TapSizeByResolution();

		if(ReportUIManager.instance != null)
		{
			Transform tarTra = ReportUIManager.instance.GetTapStretchTrans();
			if(tarTra != null)
			{
				if(leftArrow != null)
				{
					leftArrow.leftAnchor.target = tarTra;
					// The arrows and the panel edges hang from 20% and 80% of the stretch width,
					// with fixed offsets.
					leftArrow.leftAnchor.Set(LEFT_RATIO,-323);
					leftArrow.rightAnchor.target = tarTra;
					leftArrow.rightAnchor.Set(LEFT_RATIO,-295);

				}

				if(rightArrow != null)
				{
					rightArrow.leftAnchor.target = tarTra;
					rightArrow.leftAnchor.Set(RIGHT_RATIO,295);
					rightArrow.rightAnchor.target = tarTra;
					rightArrow.rightAnchor.Set(RIGHT_RATIO,323);
				}

				if(panel != null)
				{
					panel.leftAnchor.target = tarTra;
					panel.leftAnchor.Set(LEFT_RATIO,-222);

					panel.rightAnchor.target = tarTra;
					panel.rightAnchor.Set(RIGHT_RATIO,222);
				}

			}
		}
	}

	public override void ResetView()
	{
		RefreshView();
	}

	public override void RefreshView()
	{		
		for(int i = 0; i < tapComponentList.Count; i++)
		{
			tapComponentList[i].SetTapIndex(i);
			tapComponentList[i].SetActiveTap(i == selectTapIndex);
		}

		if(scrollView != null)
		{
			// Selecting the first tab resets the scroll, then reapplies the arrow anchors and
			// button state after a short wait.
			if(selectTapIndex == 0)
				StartCoroutine(RepoisitionCoroutine());
		}

		// The bar is recentered only when coming from tab 0 onto a tab at or beyond the visible
		// count.
		if(prevTapIndex == 0)
			if(selectTapIndex >= nDefaultCount)
				if(centerOnChild != null)
					MoveCenterTap(selectTapIndex);
	}

	IEnumerator RepoisitionCoroutine()
	{
		yield return new WaitForSeconds(0.01f);

		scrollView.ResetPosition();

		if(leftArrow != null)
		{
			leftArrow.ResetAnchors();

			ButtonComponent lBtnComp = leftArrow.GetComponent<ButtonComponent>();

			if(lBtnComp != null)
			{
				lBtnComp.OnBtnActived();
			}
		}

		if(rightArrow != null)
		{
			rightArrow.ResetAnchors();

			ButtonComponent rBtnComp = rightArrow.GetComponent<ButtonComponent>();

			if(rBtnComp != null)
			{
				rBtnComp.OnBtnActived();
			}
		}
	}

	public void SelectTap(int index)
	{
		prevTapIndex = selectTapIndex;
		selectTapIndex = index;

		ResetView();
	}

	public void TapSizeByResolution()
	{
		if(centerOnChild == null || panel == null || grid == null)
			return;

		// Centering stays off except inside the move coroutines.
		centerOnChild.enabled = false;

		// A panel 1000 wide with cells 300 wide fits 3 tabs, so mid is 1 and leftLimit is 1; with
		// 6 tabs, rightLimit is 4.
		nDefaultCount = (int)(panel.width / grid.cellWidth);

		int midIndex = nDefaultCount / 2;

		leftLimit = midIndex;

		rightLimit = tapComponentList.Count - leftLimit - 1;

		PDebug.HJLog("DefaultCount : " + nDefaultCount);
		PDebug.HJLog("Mid : " + midIndex);
		PDebug.HJLog("Right : " + rightLimit);
	}

	public void OnClickLeftArrow()
	{
		StartCoroutine(MovePrev());
	}

	public void OnClickRightArrow()
	{
		StartCoroutine(MoveNext());
	}

	public void MoveCenterTap(int index)
	{
		StartCoroutine(MoveCenter(index));
	}
	
	IEnumerator MovePrev()
	{
		// Centering is enabled and a short wait passes before centeredObject is read.
		centerOnChild.enabled = true;
		yield return new WaitForSeconds(0.01f);
		int centerIndex = centerOnChild.centeredObject.GetComponent<TapComponent>().tapIndex;

		// Stops at leftLimit instead of stepping further left.
		if(centerIndex <= leftLimit)
		{
			centerOnChild.CenterOn(tapComponentList[leftLimit].transform);
		}
		else 
		{
			centerOnChild.CenterOn(tapComponentList[centerIndex-1].transform);
		}

		centerOnChild.enabled = false;

	}


	
	IEnumerator MoveNext()
	{	
		centerOnChild.enabled = true;

		yield return new WaitForSeconds(0.01f);
		int centerIndex = centerOnChild.centeredObject.GetComponent<TapComponent>().tapIndex;
		
		// Stops at rightLimit instead of stepping further right.
		if(centerIndex >= rightLimit )
		{
			centerOnChild.CenterOn(tapComponentList[rightLimit].transform);
		}
		else 
		{
			centerOnChild.CenterOn(tapComponentList[centerIndex+1].transform);
		}

		centerOnChild.enabled = false;
	}


	IEnumerator MoveCenter(int index)
	{
		centerOnChild.enabled = true ;

		yield return new WaitForSeconds(0.01f);
		int centerIndex = index;


		// Clamps the index into leftLimit..rightLimit before centering.
		if(centerIndex < leftLimit)
		{
			centerOnChild.CenterOn(tapComponentList[leftLimit].transform);
		}
		else if(centerIndex > rightLimit)
		{
			centerOnChild.CenterOn(tapComponentList[rightLimit].transform);
		}
		else 
		{
			centerOnChild.CenterOn(tapComponentList[centerIndex].transform);
		}

		centerOnChild.enabled = false;
	}
	
}
