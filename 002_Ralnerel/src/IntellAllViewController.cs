/*
 * Shows the all-intelligence summary. ResetView loads the experience values, picks the highest and
 * lowest entries and seeds each progress bar. RefreshView then scales every bar against the
 * highest value, places the crown, fills in the highest and lowest labels and starts the graph
 * motion after a short delay. ResetView must run first, since RefreshView indexes intellExpList
 * with maxIndex.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IntellAllViewController : BaseView
{
    public GraphMotion graphMotion;
    public IntellProgressBar[] intellPrgArray;
    public UISprite highestIcon;
    public UILabel highestLabel;
    public ApplyColor highestColor;
    public UISprite lowestIcon;
    public UILabel lowestLabel;
    public ApplyColor lowestColor;
    public GameObject sampleObj;

    /// <summary>
    /// Experience per intelligence in data-manager order; maxIndex and minIndex point into it after
    /// ResetView.
    /// </summary>
    private List<int> intellExpList = new List<int>();
    private int maxIndex;
    private int minIndex;

    public override void ShowView()
    {
        base.gameObject.SetActive(true);
    }

    public override void CloseView()
    {
        base.gameObject.SetActive(false);
    }

    public override void RefreshView()
    {
        Vector3 pos = Vector3.zero;
        // Each value becomes a fraction of the highest, e.g. [40, 80, 20] gives [0.5, 1, 0.25];
        // when the highest is 0, every bar gets 0 rather than a division by zero. The loop runs
        // over the graph's bars, so the list needs at least that many entries.
        float maxExp = intellExpList[maxIndex];

        List<float> dataList = new List<float>();
        graphMotion.ReadyMotion();

        for (int i = 0; i < graphMotion.prgBarArray.Length; i++)
        {
            if (maxExp > 0f)
                dataList.Add(intellExpList[i] / maxExp);
            else
                dataList.Add(0f);

            if (i < intellPrgArray.Length)
            {
                intellPrgArray[i].SetPrgValue(dataList[i]);
            }
        }
        graphMotion.SetGraphValueData(dataList);

        for (int i = 0; i < intellPrgArray.Length; i++)
        {
            intellPrgArray[i].RefreshView();
        }

        // The crown is placed only when the highest intelligence has a matching progress bar.
        if (maxIndex < intellPrgArray.Length)
        {
            pos = intellPrgArray[maxIndex].GetTopPosition();
            graphMotion.SetCrownPosition(pos);
        }


        graphMotion.SetMotionType(GraphMotion.MotionType.PrgBarGraph);

        ResetMaxMinInfo();
        // The motion starts 0.1 s later through DelayMotion, not in this frame.
        StartCoroutine(DelayMotion());
    }

    public void ResetView()
    {
        if (PritevioPlatform.GetAccountManager().IsGuestIdMember() || 
            PritevioPlatform.GetReportManager().IsProfileReportData() == false)
            ShowSampleTag(true);
        else
            ShowSampleTag(false);

        minIndex = 0;
        maxIndex = 0;
        int[] arrIndex = ReportStaticManager.Instance.GetReportDataManager().SORT_ORDER_ARRAY;
        intellExpList = ReportStaticManager.Instance.GetReportDataManager().GetIntellExpData();

        // Ties are settled with SORT_ORDER_ARRAY: the maximum moves to the entry with the larger
        // sort value, the minimum to the one with the smaller. Example: values [50, 50, 10] with
        // sort values [2, 5, 1] give maxIndex 1 and minIndex 2.
        for (int i = 1; i < intellExpList.Count; i++)
        {
            if (intellExpList[maxIndex] < intellExpList[i])
                maxIndex = i;
            else if (intellExpList[maxIndex] == intellExpList[i])
            {
                if (arrIndex[maxIndex] < arrIndex[i])
                    maxIndex = i;
            }

            if (intellExpList[i] < intellExpList[minIndex])
                minIndex = i;
            else if (intellExpList[i] == intellExpList[minIndex])
            {
                if (arrIndex[i] < arrIndex[minIndex])
                    minIndex = i;
            }
        }

        // Bars are numbered from 1, while the experience list is indexed from 0.
        for(int i=0; i < intellPrgArray.Length; i++)
            intellPrgArray[i].ResetView(i + 1, intellExpList[i]);
    }

    private void ResetMaxMinInfo()
    {
        // "{0:00}" pads the index to two digits, so 3 gives "intell_03"; colors come from every
        // third entry of intellColorArray.
        highestIcon.spriteName = string.Format("intell_{0:00}", maxIndex);
        highestLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId(string.Format("Intell_{0}", maxIndex));
        highestColor.ChangeColor(DLAColor.intellColorArray[maxIndex * 3]);
        
        lowestIcon.spriteName = string.Format("intell_{0:00}", minIndex);
        lowestLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId(string.Format("Intell_{0}", minIndex));
        lowestColor.ChangeColor(DLAColor.intellColorArray[minIndex * 3]);
    }

    private void ShowSampleTag(bool isSample)
    {
        sampleObj.SetActive(isSample);
    }

    public int GetMaxIntellIndex()
    {
        return maxIndex;
    }

    public int GetMinIntellIndex()
    {
        return minIndex;
    }

    public IntellAllViewController GetAllView()
    {
        return this;
    }

    IEnumerator DelayMotion()
    {
        yield return new WaitForSeconds(0.1f);
        graphMotion.StartMotion();
    }
}
