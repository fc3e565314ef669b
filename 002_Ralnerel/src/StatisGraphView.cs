/*
 * Lays out one statistics graph, daily or weekly, for the tab chosen through ResetView.
 * RefreshView picks that tab's day or week averages from the report data, derives a rounded axis
 * top and fills the date and day labels. DrawGraph then turns each value into a height ratio and
 * places the point, line pivot and count label for each bar. It rotates and stretches the
 * connecting line sprites and hands the ratios to GraphMotion to animate. DrawGraph reads
 * valueList and maxValue, so RefreshView must run first after any ResetView.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class StatisGraphView : BaseView
{
	public Transform todayTran;

	public UILabel[] countLabel;
	public UIProgressBar[] dayLinePrg;

	public UISprite[] pointSprite;
	public UISprite[] linePivotSprite;

	public UILabel[] dateLabel;
	public UILabel[] dayLabel;

	public UILabel totalLabel;

	public UILabel maxPivotLabel;
	public UILabel midPivotLabel;

	public GraphMotion graphMotion;

	/// <summary>
	/// Tab index 0, 1 or 2; it selects which statistics entry is read and the gaps, units and label
	/// text used for it.
	/// </summary>
	int statisTapIndex = 0;

	bool isDayGraph = false;

	/// <summary>
	/// Set by RefreshView. DrawGraph reads one value per bar, so the list must hold at least
	/// dayLinePrg.Length entries.
	/// </summary>
	List<int> valueList;

	int nGapLineToSpot = 0; //바에서 점까지 간격
	int nGapSpotToText = 0; //점에서 텍스트까지 간격
	int nGapSpotToToday = 0; //점에서 오늘 버튼까지 간격
	/// <summary>
	/// Axis top from GetMaxValueByUnit; every bar height is a value divided by it.
	/// </summary>
	int maxValue = 0;

	StringBuilder sb = new StringBuilder();

	/// <summary>
	/// Only stores the tab and the day/week mode; nothing changes on screen until RefreshView and
	/// DrawGraph run.
	/// </summary>
	public void ResetView(int statisTapIndex,bool isDay)
	{
		this.statisTapIndex = statisTapIndex;
		isDayGraph = isDay;
	}

	public override void ShowView()
	{
		gameObject.SetActive(true);
	}

	public override void CloseView()
	{
		gameObject.SetActive(false);
	}

	public override void RefreshView()
	{
		List<StatisResultData> statisList = ReportStaticManager.Instance.GetReportDataManager().GetStatisData();

		if(statisList == null)
			return;

		if(isDayGraph)
			valueList = statisList[statisTapIndex].dayAverageArray;
		else 
			valueList = statisList[statisTapIndex].weekAverageArray;

		// Ends on the first largest value. Starting at index 0 means the list must not be empty.
		int tMaxIndex= 0;

		for(int i = 1; i < valueList.Count; i++)
		{
			if(valueList[i] > valueList[tMaxIndex])
				tMaxIndex = i;
		}

		maxValue = GetMaxValueByUnit(valueList[tMaxIndex]);

		RefreshDateTime();

		graphMotion.ReadyMotion();
	}

	void RefreshDateTime()
	{
		if(isDayGraph)
		{
			System.DateTime tNow = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();

			// Label i shows the day 6 - i days before now, so with seven labels the last one is
			// today and the first is six days back.
			for(int i = dateLabel.Length-1; i >= 0; i--)
			{
				dateLabel[i].text = tNow.AddDays(-6 + i).ToString ("MM/dd");

				// The first three letters of the day name form the localization key, e.g. Monday
				// gives Mon_s.
				string tDay = tNow.AddDays(-6 + i).DayOfWeek.ToString().Substring(0,3);

				dayLabel[i].text = PritevioPlatform.GetLocalizeManager().ReturnId(tDay + "_s");
			}
		}
		else 
		{
			// Each week string holds a parseable date before a comma and a week id after it; the
			// date feeds the month label and the id the week key.
			string[] tWeeks = CalendarController.Calendar.GetWeekList(PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime(),8);
			System.DateTime[] weeks = new System.DateTime[tWeeks.Length];

			for(int i = 0; i < tWeeks.Length; i++)
				weeks[i] = System.DateTime.Parse(tWeeks[i].Split(',')[0]);


			int tTemp = 0;

			// Labels are filled from the last one backwards while tTemp counts up, so the first
			// week string lands on the last label.
			for(int i = dateLabel.Length-1; i >= 0; i--)
			{
				// Korean uses a localized month keyed by month number, e.g. month2_3 for March;
				// other languages use the culture's short month name.
				if(Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().language == "kr")
				{
					dateLabel[i].text = PritevioPlatform.GetLocalizeManager().ReturnId("month2_" + weeks[tTemp].Month);
				}
				else 
				{
					dateLabel[i].text = weeks[tTemp].ToString("MMM");
				}
				
				dayLabel[i].text = PritevioPlatform.GetLocalizeManager().ReturnId("week" + tWeeks[tTemp].Split(',')[1]);
				tTemp++;
			}

			// Only the weekly graph shows a total, the sum of all values, formatted by tab as
			// minutes, episodes or a bare number.
			int tTotal = 0;
			for(int i = 0; i < valueList.Count; i++)
			{
				tTotal += valueList[i];
			}

			switch(statisTapIndex)
			{
			case 0:
				totalLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]",tTotal.ToString());
				break;
			case 1:
				totalLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("eps").Replace("[p0]",tTotal.ToString());
				break;
			case 2:
				totalLabel.text = tTotal.ToString();
				break;
			}
		}
	}

	/// <summary>
	/// Rounds up to the next multiple of the unit strictly above the value (5 for tab 1, 10
	/// otherwise), so the top bar stays below the axis top: 37 gives 40, 40 gives 50, and 12 on tab
	/// 1 gives 15. Values below one unit, such as 7, are kept as they are. Zero or less falls back
	/// to a fixed default per tab, so the result is always positive. The pivot labels are written
	/// here too.
	/// </summary>
	int GetMaxValueByUnit(int _maxValue)
	{
		int nUnit = 0;
		
		if(statisTapIndex == 1)
			nUnit = 5;
		else 
			nUnit = 10;


		if( _maxValue / nUnit != 0)
			_maxValue = nUnit * (_maxValue / nUnit + 1);

		if(_maxValue <= 0)
		{
			if(statisTapIndex == 0)
				_maxValue = 60;
			else if(statisTapIndex == 1)
				_maxValue = 10;
			else 
				_maxValue = 50;
		}

		maxPivotLabel.text = _maxValue.ToString();
		// Computed as a float, so an odd top such as 15 shows 7.5.
		midPivotLabel.text = (_maxValue  / 2f).ToString();

		return _maxValue;
	}

	/// <summary>
	/// Must follow RefreshView for the same tab so that valueList and maxValue match.
	/// </summary>
	public void DrawGraph()
	{
		if(null == graphMotion)
			return;

		graphMotion.ReadyMotion();


		string pivotText = string.Empty;

		// Per-tab spacing and text. Only tab 0 lifts points off the bar top, and tab 2 has no unit
		// template, so its labels show the bare count.
		switch(statisTapIndex)
		{
		case 0:
			nGapLineToSpot = 50;
			nGapSpotToText = 35;
			nGapSpotToToday = 80;

			pivotText = PritevioPlatform.GetLocalizeManager().ReturnId("min");
			graphMotion.SetMotionType(GraphMotion.MotionType.PolygonalLine_Graph);
			break;
		case 1:
			nGapLineToSpot = 0;
			nGapSpotToText = 35;
			nGapSpotToToday = 75;

			pivotText = PritevioPlatform.GetLocalizeManager().ReturnId("eps");
			graphMotion.SetMotionType(GraphMotion.MotionType.Continuous_PrgBarGraph);
			break;
		case 2:
			nGapLineToSpot = 0;
			nGapSpotToText = 25;
			nGapSpotToToday = 105;

			graphMotion.SetMotionType(GraphMotion.MotionType.PolygonalLine_Graph);
			break;
		}

		Vector3 tPivotVec = Vector3.zero;

		float tMaxValue = maxValue;
		float tRatio = 0;
		List<float> ratioList = new List<float>();

		for(int i =0; i < dayLinePrg.Length; i++)
		{
			if(tMaxValue > 0)
				tRatio = valueList[i]/tMaxValue;
			else 
				tRatio = 0f;

			ratioList.Add(tRatio);

			tPivotVec = dayLinePrg[i].transform.position;
			// Points start at -180 and climb by the bar's foreground height times the ratio. With
			// height 300 and ratio 0.5 the point sits at -30, and the tab 0 gap lifts it to 20.
			tPivotVec.y = -180f + dayLinePrg[i].foregroundWidget.height * tRatio;

			// Empty bars get no gap, so their point stays on the baseline.
			if(tRatio != 0)
				tPivotVec.y += nGapLineToSpot;

			linePivotSprite[i].transform.localPosition = tPivotVec;
			pointSprite[i].transform.localPosition = tPivotVec;

			tPivotVec.y += nGapSpotToText;

			// In the day graph the last column has no positioned count label; the today marker
			// goes there instead, a further nGapSpotToToday higher. Its text is still set below.
			if(isDayGraph)
			{
				if(i != countLabel.Length -1)
				{
					countLabel[i].transform.localPosition = tPivotVec;
				}
				else//오늘 표시하기 버튼은 마지막꺼만 실행 
				{
					if(todayTran != null)
					{
						tPivotVec.y += nGapSpotToToday;
						todayTran.localPosition = tPivotVec;
					}
				}
			}
			else 
			{
				if(statisTapIndex == 2 && i == countLabel.Length-1)//문장보기는 마지막꺼 위치 별도 지정
					tPivotVec.y += nGapSpotToText;

				countLabel[i].transform.localPosition = tPivotVec;
			}
			
			// A unit template gets the value in place of [p0]; without one the number is shown as
			// is.
			if(string.IsNullOrEmpty(pivotText))
				countLabel[i].text = valueList[i].ToString();
			else 
				countLabel[i].text = pivotText.Replace("[p0]",valueList[i].ToString());
		}

		// Line sprite i runs from point i to point i+1, so the last point has no outgoing line.
		// This reads the positions set by the loop above, so it must come after it.
		for(int i = 0; i < valueList.Count -1 ; i++)
		{
			Vector3 diff = pointSprite[i + 1].transform.position - pointSprite[i].transform.position;
			float rotAngle = Mathf.Atan2(diff.y,diff.x) * 57.29578f; //rad angle * 180 / pi
			
			linePivotSprite[i].transform.rotation=Quaternion.Euler(new Vector3(0, 0, rotAngle));
			
			// The world-space distance is scaled by 580 to give the sprite width.
			float hypo = Vector3.Distance(pointSprite[i].transform.position,pointSprite[i+1].transform.position);

			linePivotSprite[i].width = (int)(hypo * 580f);

		}

		// Ratios are handed over only after every sprite is placed, and then the animation starts.
		graphMotion.SetGraphValueData(ratioList);
		graphMotion.StartMotion();

	}
}
