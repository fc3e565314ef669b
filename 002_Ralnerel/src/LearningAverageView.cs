/*
 * Draws one statistic panel of the overview, chosen by the slot index that ResetView stores. Slot
 * 0 is the episode count bar against the goal, 1 the sentence count text, 2 the learning-time pie,
 * and any other index the completed-episode pie. ShowNewIcon uses the same index to pick which
 * ReportHistoryManager check drives the new icon.
 */
using UnityEngine;

public class LearningAverageView : BaseView
{
	public UILabel titleLabel;
	public GraphMotion graphMotion;
	public ApplyColor prgBgColor;
	public UILabel dataValueLabel;
	public UILabel minLabel;
	public GameObject newIcon;
	
	/// <summary>
	/// Slot index given by AllViewController; RefreshView and ShowNewIcon both branch on it.
	/// </summary>
	private int viewIndex;
	private StatisAverageData avgData;

	public void ResetView(int nIndex, StatisAverageData data)
	{
		viewIndex = nIndex;
		avgData = data;
	}

	public override void RefreshView ()
	{
		int value = 0;
		if(viewIndex == 0)
		{
			value = avgData.learningEpisodeCount;

			int goalCount = ReportStaticManager.Instance.GetReportDataManager().GoalEpisode_Count;
			float denominator = 0f;
			// The larger of count and goal becomes the scale, so neither bar overflows: count 3
			// with goal 5 gives 0.6 and 1.0, and count 8 with goal 5 gives 1.0 and 0.625.
			if (value > goalCount)
				denominator = value;
			else
				denominator = goalCount;

			float valueRatio = value/denominator;
			float goalRatio = goalCount/denominator;

			System.Collections.Generic.List<float> tmpList = new System.Collections.Generic.List<float>();
			tmpList.Add(valueRatio);
			tmpList.Add(goalRatio);
			graphMotion.SetMotionType(GraphMotion.MotionType.PrgBarGraph);
			graphMotion.SetGraphValueData(tmpList);
			graphMotion.SetTextData(value, PritevioPlatform.GetLocalizeManager().ReturnId("times"));

			Vector3 pos = Vector3.zero;
			if (graphMotion.prgBarArray[0] != null)
			{
				if (graphMotion.prgBarArray[0].foregroundWidget != null)
				{
					// The count label is placed 10 units past the filled end, e.g. width 300 and
					// ratio 0.6 give x 190.
					pos.x += ((graphMotion.prgBarArray[0].foregroundWidget.width * valueRatio) +10f);
					graphMotion.SetLabelPosition(pos);
				}
			}
		}
		else if (viewIndex == 1)
		{
			value = avgData.learningSentenceCount;
			graphMotion.SetMotionType(GraphMotion.MotionType.CountText);
			graphMotion.SetTextData(value, string.Empty);
		}
		else if (viewIndex == 2)
		{
			value = avgData.learningTime;
			float ratio = 0f;
			// Minutes fill the pie up to one hour: 45 gives 0.75, and anything from 60 up gives a
			// full circle.
			if (value < 60)
				ratio = value / 60f;
			else
				ratio = 1f;

			graphMotion.SetMotionType(GraphMotion.MotionType.PieGraph);
			graphMotion.SetGraphValueData(ratio);
			dataValueLabel.text = value.ToString();
			// The "[p0]" placeholder is removed, so only the unit text shows beside the number.
			minLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]", string.Empty);

			if (value <= 0)
				prgBgColor.ChangeColor(DLAColor.PlatformColor.lightPink1);
			else
				prgBgColor.ChangeColor(DLAColor.PlatformColor.white);
		}
		else
		{
			value = avgData.learningCompleteEpisodeCount;
			// Completed episodes over all episodes in the table; the percent text is truncated, so
			// 1 of 4 gives 0.25 and "25%".
			float ratio = (float)value / (float)PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeDataCount();

			graphMotion.SetMotionType(GraphMotion.MotionType.PieGraph);
			graphMotion.SetGraphValueData(ratio);

			dataValueLabel.text = string.Format("{0}%", (int)(ratio * 100f));

			if (value <= 0)
				prgBgColor.ChangeColor(DLAColor.PlatformColor.lightblue1);
			else
				prgBgColor.ChangeColor(DLAColor.PlatformColor.white);
		}
		graphMotion.StartMotion();

	}

	public void ShowNewIcon(bool isSample)
	{
		if (isSample)
			newIcon.SetActive(false);
		else
		{
			bool isCheckNew = false;
			if (viewIndex == 0)
				isCheckNew = ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewLearningCount();
			else if (viewIndex == 1)
				isCheckNew = ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewSentence();
			else if (viewIndex == 2)
				isCheckNew = ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewLearningTime();
			else if (viewIndex == 3)
				isCheckNew = ReportStaticManager.Instance.GetReportHistoryManager().IsCheckNewClearChapter();

			newIcon.SetActive(isCheckNew);
		}
	}
}
