/*
 * Lays out the category card strip. It copies the card data from CategoryUIController, sizes an
 * NGUI wrap content to the data count and panel width, and feeds each child its data as the wrap
 * content recycles it. ResetView does the full layout, while RefreshView redraws in place when the
 * data count is unchanged. ScrollCategoryCard tweens the scroll view to a given card. When the
 * tween ends, it unlocks and restarts the CategoryAction idle animations on the same object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CategoryCardController : MainView
{
    /// <summary>
    /// Holds only the callback of the latest ScrollCategoryCard call; each call replaces it.
    /// </summary>
    private OnCompleteCallBack onCompleteCallBack;
    public delegate void OnCompleteCallBack();

    public UIScrollView scrollView;
    public UIWrapContent wrapContent;

    private List<CategoryCardData> categoryGroupList = new List<CategoryCardData>();

    private Vector3 oldPos = Vector3.zero;

    public int nDefaultScrollViewItemCount = 4;
    public int nDataCount = 1;
    public int nWrapChildrenCount = 7;

    private bool isSound = false;

    public override void ShowView()
    {
        base.ShowView();
    }

    public override void CloseView()
    {
        base.CloseView();
    }

    public override void RefreshView()
    {
        if (!gameObject.activeSelf)
            return;

        // A changed data count needs the full layout pass in ResetView; otherwise active children
        // just redraw with data at the real index their position stands for.
        int sourceCount = MainUIManager.instance.CategoryUIController != null ? MainUIManager.instance.CategoryUIController.GetCategoryCardDataList().Count : 0;
        if (sourceCount != nDataCount)
        {
            ResetView();
        }
        else
        {
            GameObject tmp;
            for (int i = 0; i < wrapContent.transform.childCount; i++)
            {
                tmp = wrapContent.transform.GetChild(i).gameObject;
                if (tmp.activeInHierarchy)
                {
                    // Example: a child at local x 400 with itemSize 200 redraws data index 2.
                    OnInitializeItem(tmp, i, Mathf.RoundToInt(tmp.transform.localPosition.x / wrapContent.itemSize));
                }
            }
        }
    }

    public void ResetView()
    {
        isSound = false;

        categoryGroupList.Clear();
        if (MainUIManager.instance.CategoryUIController != null)
            categoryGroupList.AddRange(MainUIManager.instance.CategoryUIController.GetCategoryCardDataList());

        if (categoryGroupList.Count <= 0)
            nDataCount = 0;
        else
            nDataCount = categoryGroupList.Count;

        scrollView.enabled = true;
        wrapContent.onInitializeItem = OnInitializeItem;

        // Number of whole cards the panel fits. For example, width 1000 and itemSize 220 give 4.
        nDefaultScrollViewItemCount = Mathf.FloorToInt(scrollView.GetComponent<UIPanel>().width / wrapContent.itemSize);
        nWrapChildrenCount = nDefaultScrollViewItemCount;

        wrapContent.minIndex = 0;

        // With few cards, the children count works out to nDataCount. The view is made
        // unscrollable at the end of this method.
        if (nDataCount <= nDefaultScrollViewItemCount)
        {
            wrapContent.maxIndex = nDefaultScrollViewItemCount - 1;

            nWrapChildrenCount = nDefaultScrollViewItemCount - (nDefaultScrollViewItemCount - nDataCount);
        }
        else if (nDataCount >= wrapContent.transform.childCount)
        {
            wrapContent.maxIndex = nDataCount - 1;

            nWrapChildrenCount = wrapContent.transform.childCount;
        }
        else
        {
            wrapContent.maxIndex = nDataCount - 1;

            nWrapChildrenCount = nDataCount;
        }

        // Active child i starts on data index i; the remaining children are hidden.
        for (int i = 0; i < wrapContent.transform.childCount; i++)
        {
            GameObject tmp = wrapContent.transform.GetChild(i).gameObject;
            if (i < nWrapChildrenCount)
            {
                tmp.gameObject.SetActive(true);
                tmp.GetComponent<CategoryCard>().ResetView(categoryGroupList[i], i);
            }
            else
            {
                tmp.gameObject.SetActive(false);
            }
        }
        // The short wait lets the layout settle before the children are sorted and the view is
        // reset.
        StartCoroutine("RepoisitionCoroutine");

        if (nDataCount <= nDefaultScrollViewItemCount)
            scrollView.enabled = false;
    }

    public void RefreshRecommendCard()
    {
        // Asks every child, active or not, to recheck its recommend state.
        for (int i = 0; i < wrapContent.transform.childCount; i++)
        {
            GameObject tmp = wrapContent.transform.GetChild(i).gameObject;
            tmp.GetComponent<CategoryCard>().CheckCategoryRecommend();
        }
    }

    private IEnumerator RepoisitionCoroutine()
    {
        yield return new WaitForSeconds(0.01f);

        wrapContent.SortAlphabetically();
        ResetPositionScrollView();

        oldPos = scrollView.transform.position;
        // isSound stays false from the start of ResetView until repositioning finishes.
        isSound = true;
    }

    public void ResetPositionScrollView()
    {
        scrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    public List<CategoryCardData> GetCategoryCardDataList()
    {
        return categoryGroupList;
    }

    public void ScrollCategoryCard(string _CategoryID, OnCompleteCallBack callBack = null, float delay = 0)
    {
        onCompleteCallBack = null;
        onCompleteCallBack = callBack;

        int dataIndex = 0;
        for (int i = 0; i < categoryGroupList.Count; i++)
        {
            if (categoryGroupList[i].card_id.Equals(_CategoryID))
            {
                dataIndex = i;
                break;
            }
        }

        // Example: itemSize 200, panel width 800 and index 3 give -600 - 400 + 100 = -900. An id
        // not in the list falls back to index 0.
        float posX = -(wrapContent.itemSize * dataIndex) - scrollView.GetComponent<UIPanel>().width * 0.5f + wrapContent.itemSize * 0.5f;

        // A speed of 5000 makes the duration proportional to distance. SetScrollViewOffset runs
        // each frame to keep the clip region aligned.
        iTween.MoveTo(scrollView.gameObject, iTween.Hash("x", posX, "speed", 5000f, "delay", delay, "easetype", iTween.EaseType.easeOutCubic, "islocal", true,
    "onupdate", "SetScrollViewOffset", "onupdatetarget", this.gameObject,
    "oncomplete", "ScrollComplete", "oncompletetarget", this.gameObject));
    }

    void ScrollComplete()
    {
        if (onCompleteCallBack != null)
            onCompleteCallBack();

        // Expects a CategoryAction on the scroll view object. isLock must be cleared first,
        // because both Start calls return early while it is set.
        scrollView.GetComponent<CategoryAction>().isLock = false;
        scrollView.GetComponent<CategoryAction>().StartScrollAnimation();
        scrollView.GetComponent<CategoryAction>().StartAnimationCard(true);
    }

    void SetScrollViewOffset()
    {
        scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(-scrollView.transform.localPosition.x - scrollView.GetComponent<UIPanel>().baseClipRegion.x, 0);
    }

    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        int index = realIndex;

        // A real index at or beyond the data count leaves the child as it was.
        if (index < categoryGroupList.Count)
        {
            go.GetComponent<CategoryCard>().ResetView(categoryGroupList[index], index);
        }
    }

    void OnInitializeRecommendItem(GameObject go, int wrapIndex, int realIndex)
    {
        int index = realIndex;

        if (index < categoryGroupList.Count)
            go.GetComponent<CategoryCard>().CheckCategoryRecommend();
    }

    public void Recommend()
    {
        for (int i = 0; i < wrapContent.transform.childCount; i++)
        {
            GameObject tmp = wrapContent.transform.GetChild(i).gameObject;
            tmp.GetComponent<CategoryCard>().CheckCategoryRecommend();
        }
    }

    public void SetupTagData()
    {
    }
}
