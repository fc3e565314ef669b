/*
 * Draws the small intelligence bar graph on the overview page. ResetView loads the experience
 * values, finds the highest entry and colors the icons and line backgrounds. RefreshView scales
 * the bars against that highest value, moves the crown above it and starts the motion at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntellGraphView : BaseView
{
	public GraphMotion graphMotion;
	public UISprite[] intellIconArray;
	public List<ApplyColor> lineBgColorArray;
	public GameObject newIcon;
	
	private List<int> scoreList = new List<int>();
	private int maxIndex;
	
	public void ResetView()
	{
		scoreList = ReportStaticManager.Instance.GetReportDataManager().GetIntellExpData();
		int[] arrIndex = ReportStaticManager.Instance.GetReportDataManager().SORT_ORDER_ARRAY;
		maxIndex = 0;
		
		// Ties go to the entry with the larger SORT_ORDER_ARRAY value, the same rule
		// IntellAllViewController uses.
		for (int i=1; i< scoreList.Count; i++)
		{
			if (scoreList[maxIndex] < scoreList[i])
				maxIndex = i;
			else if (scoreList[maxIndex] == scoreList[i])
			{
				if (arrIndex[maxIndex] < arrIndex[i])
					maxIndex = i;
			}
		}

		for (int i=0; i < intellIconArray.Length; i++)
		{
			intellIconArray[i].spriteName = string.Format("intell_0{0}", i);
			// lineBgColorArray is indexed alongside the icons, so it needs at least as many
			// entries.
			lineBgColorArray[i].ChangeColor(DLAColor.intellColor70Array[i]);
		}
	}

	public override void RefreshView ()
	{
		List<float> dataList = new List<float>();
		
		float maxExp = scoreList[maxIndex];
		for (int i=0; i < graphMotion.prgBarArray.Length; i++)
		{
			if (maxExp > 0f)
				dataList.Add(scoreList[i]/maxExp);
			else
				dataList.Add(0f);
		}
		graphMotion.SetGraphValueData(dataList);
		
		if (graphMotion.hightLightObj != null)
		{
			graphMotion.hightLightObj.SetActive(false);
			if (maxIndex < graphMotion.prgBarArray.Length)
			{
				Vector3 pos = graphMotion.prgBarArray[maxIndex].transform.localPosition;
				// The crown sits 45 units above the filled top of the bar: a bar at y 0 with
				// height 200 and ratio 1 puts it at y 245.
				pos.y += (graphMotion.prgBarArray[maxIndex].foregroundWidget.height * dataList[maxIndex]) + 45f;
				graphMotion.SetCrownPosition(pos);
			}
		}
		graphMotion.SetMotionType(GraphMotion.MotionType.PrgBarGraph);
		graphMotion.StartMotion();
	}

	public void ShowNewIcon(bool isSample)
	{
		if (isSample)
			newIcon.SetActive(false);
		else
		{
			bool isCheckNew = ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewIntell();
			newIcon.SetActive(isCheckNew);
		}
	}
}
