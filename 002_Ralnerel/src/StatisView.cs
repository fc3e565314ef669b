/*
 * Content page for one statistics tab: 0 is time, 1 is plays and 2 is sentences. ResetView decides
 * whether sample mode applies, colors the goal button and opens the day graph. RefreshView reloads
 * the report list, then fills the total section (graphMotion[0]), the goal-versus-actual bars
 * (graphMotion[1]) and the active graph, and resets the scroll view after a short wait. The day
 * and week graphs are StatisGraphView children switched by a graph tab bar. The day graph's first
 * animation waits for StartDayGraphMotion and is rearmed on each refresh. The info buttons open a
 * question popup with a key that depends on the tab.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class StatisView : BaseView
{
	public GraphMotion[] graphMotion;
	public UILabel explainLabel;

	public ApplyColor goalBtnColor;
	public UIProgressBar goalPrg;
	public UILabel goalCountLabel;
	public UIProgressBar kidsPrg;
	public UILabel kidsCountLabel;

	public TapController graphTapController;

	public UISprite graphBg;

	public StatisGraphView dayGraphView;
	public StatisGraphView weekGraphView;

	public UILabel todayLabel;

	List<StatisResultData> statisList = new List<StatisResultData>();

	int selectIndex;

	/// <summary>
	/// 0 is the day graph; any other value is the week graph.
	/// </summary>
	int graphTapIndex = -1;

	/// <summary>
	/// Lets the day graph animate once per refresh.
	/// </summary>
	bool isFirstMotion = true;

	/// <summary>
	/// True for guests or profiles without report data; it blocks goal setting and shows the sample
	/// tags.
	/// </summary>
	bool isSample = false;

	string[] tapStringArray = {"Pop_goal_time_msg","Pop_goal_plays_msg","Pop_goal_sentence_msg"};

	public UIPanel panel;
	public UIScrollView scrollView;

	public GameObject[] sampleArray;

	/// <summary>
	/// Stretches the panel to the report background, inset 50 units on each side.
	/// </summary>
	void Start()
	{
		if(panel != null)
		{
			Transform tarTra = ReportUIManager.instance.GetBgStretchTrans();
			if(tarTra != null)
			{
				panel.leftAnchor.target = tarTra;
				panel.leftAnchor.Set(0f,50);

				panel.rightAnchor.target = tarTra;
				panel.rightAnchor.Set(1f,-50);
			}
		}
	}

	/// <summary>
	/// SelectGraphTap refreshes the chosen graph's data before DrawGraph uses it.
	/// </summary>
	public void OnClickGraphTap(int index)
	{
		if(graphTapIndex == index)
			return;

		SelectGraphTap(index);

		if(index == 0)
			dayGraphView.DrawGraph();
		else 
			weekGraphView.DrawGraph();
	}

	/// <summary>
	/// Acts only on the day tab, and only on the first call after a refresh; later calls wait until
	/// RepoisitionCoroutine rearms the flag.
	/// </summary>
	public void StartDayGraphMotion()
	{
		if(graphTapIndex != 0)
			return;
		
		if(isFirstMotion)
		{
			dayGraphView.DrawGraph();
			isFirstMotion = false;
		}
	}

	/// <summary>
	/// Shows the chosen graph and passes it the tab and mode, then refreshes its data and the tab
	/// bar.
	/// </summary>
	void SelectGraphTap(int index)
	{
		graphTapIndex = index;

		ResetGraphView();
		RefreshGraphView();
	}

	public void ResetView(int selectIndex)
	{
		this.selectIndex = selectIndex;

		if(PritevioPlatform.GetAccountManager().IsGuestIdMember() || !PritevioPlatform.GetReportManager().IsProfileReportData())
			isSample = true;
		else 
			isSample = false;

		ShowSampleTag(isSample);
		SetGoalBtn(isSample);


		graphTapIndex = -1;
		SelectGraphTap(0);
	}

	public override void RefreshView()
	{
		statisList = ReportStaticManager.Instance.GetReportDataManager().GetStatisData();

		// An index past the report list leaves every section as it was.
		if(selectIndex >= statisList.Count)
			return;

		RefreshWeeklyView();
		RefreshGoalView();
		RefreshGraphView();


		StartCoroutine(RepoisitionCoroutine());
	}

	/// <summary>
	/// Resets the scroll view after a 0.01 s wait, then rearms the day graph's first motion.
	/// </summary>
	IEnumerator RepoisitionCoroutine()
	{
		yield return new WaitForSeconds(0.01f);

		scrollView.ResetPosition();
		isFirstMotion = true;
	}

	void ResetGraphView()
	{
		if(graphTapIndex == 0)
		{
			dayGraphView.ShowView();
			dayGraphView.ResetView(selectIndex,true);
			weekGraphView.CloseView();
		}
		else 
		{
			dayGraphView.CloseView();
			weekGraphView.ShowView();
			weekGraphView.ResetView(selectIndex,false);
		}

		graphTapController.SelectTap(graphTapIndex);
	}

	void RefreshWeeklyView()
	{
		// On tab 0 the play count is a number of minutes.
		int tTotal = statisList[selectIndex].playCount;

		string tStr = string.Empty;

		if(selectIndex == 0)
		{
			// For example, 135 gives hour 2 and min 15.
			int hour = tTotal / 60;
			int min = tTotal % 60;
			StringBuilder sb = new StringBuilder();

			float pieRatio = 0f;
			string crownText = string.Empty;

			// Under an hour the pie fills by minutes, so 45 gives 0.75. From an hour on, the pie
			// is full.
			if(tTotal < 60)
			{
				sb.Append(PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]",min.ToString()));
				pieRatio = min / 60f;
				crownText = PritevioPlatform.GetLocalizeManager().ReturnId("min");
			}
			else 
			{
				if(tTotal % 60 == 0)
				{
					sb.Append(PritevioPlatform.GetLocalizeManager().ReturnId("hr").Replace("[p0]",hour.ToString()));
					crownText = PritevioPlatform.GetLocalizeManager().ReturnId("hr");
				}
				else 
				{
					sb.Append(PritevioPlatform.GetLocalizeManager().ReturnId("hr")).Replace("[p0]",hour.ToString());
					sb.Append(" ");
					sb.Append(PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]",min.ToString()));

					// The minutes template has [p0] renamed to [p1], so each part of the combined
					// text has its own placeholder.
					crownText = PritevioPlatform.GetLocalizeManager().ReturnId("hr") + " " + PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]","[p1]");
				}

				pieRatio = 1f;
			}
			tStr = PritevioPlatform.GetLocalizeManager().ReturnId("Time_total_msg").Replace("[p0]",sb.ToString());

			//Pie Graph
			graphMotion[0].SetMotionType(GraphMotion.MotionType.PieGraph);
	

			graphMotion[0].SetGraphValueData(pieRatio);
			graphMotion[0].SetTextData(tTotal,crownText);
		}
		else if(selectIndex == 1)
		{
			tStr = PritevioPlatform.GetLocalizeManager().ReturnId("plays_total_msg").Replace("[p0]",tTotal.ToString());

			graphMotion[0].SetMotionType(GraphMotion.MotionType.CountText);
			graphMotion[0].SetTextData(tTotal,PritevioPlatform.GetLocalizeManager().ReturnId("eps"));
		}
		else if(selectIndex == 2)
		{
			tStr = PritevioPlatform.GetLocalizeManager().ReturnId("sentence_total_msg").Replace("[p0]",tTotal.ToString());

			graphMotion[0].SetMotionType(GraphMotion.MotionType.CountText);
			graphMotion[0].SetTextData(tTotal,string.Empty);
		}

		explainLabel.text = tStr;
		graphMotion[0].StartMotion();
	}

	/// <summary>
	/// Both bars share one scale, set by the larger of the goal and the actual count. A goal of 60
	/// with an actual count of 30 gives a full goal bar and a half actual bar.
	/// </summary>
	public void RefreshGoalView()
	{
		int goalCount = 0;

		// Any index other than 0 or 1 uses the sentence goal.
		if(selectIndex == 0)
			goalCount = ReportStaticManager.Instance.GetReportDataManager().GoalTime_Count;
		else if(selectIndex == 1)
			goalCount = ReportStaticManager.Instance.GetReportDataManager().GoalEpisode_Count;
		else 
			goalCount = ReportStaticManager.Instance.GetReportDataManager().GoalSentencee_Count;
		
		int maxCount = 0 ;

		int kidsCount = statisList[selectIndex].playCount;

		if(goalCount > kidsCount)
			maxCount = goalCount;
		else 
			maxCount = kidsCount;

		goalPrg.value = (float)goalCount/(float)maxCount;

		float kidsCountRatio = (float)kidsCount/(float)maxCount;

		Vector3 countPivot = Vector3.zero;
		
		// Each label sits 30 units above its bar top.
		countPivot.y += goalPrg.foregroundWidget.height * goalPrg.value + 30;
		goalCountLabel.transform.localPosition = countPivot;


		countPivot = Vector3.zero;
		
		countPivot.y += kidsPrg.foregroundWidget.height * kidsCountRatio + 30;
		kidsCountLabel.transform.localPosition = countPivot;

		// The crown follows the actual-count label.
		graphMotion[1].SetCrownPosition(countPivot);

		graphMotion[1].SetMotionType(GraphMotion.MotionType.PrgBarGraph);
		graphMotion[1].SetGraphValueData(kidsCountRatio);

		// Time values are minutes. They show as minutes under 60, as whole hours when divisible by
		// 60, and as hours plus minutes otherwise; 90 gives hours 1 and minutes 30.
		if(selectIndex == 0)
		{
			if(kidsCount < 60)
			{
				kidsCountLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]",kidsCount.ToString());
			}
			else 
			{
				if(kidsCount % 60 == 0)
				{
					kidsCountLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("hr").Replace("[p0]",(kidsCount/60).ToString());
				}
				else 
				{
					kidsCountLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("hr").Replace("[p0]",(kidsCount/60).ToString());
					kidsCountLabel.text += " " + PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]",(kidsCount%60).ToString());
				}
			}

			if(goalCount < 60)
			{
				goalCountLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]",goalCount.ToString());
			}
			else 
			{
				if(goalCount % 60 == 0)
				{
					goalCountLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("hr").Replace("[p0]",(goalCount/60).ToString());
				}
				else 
				{
					goalCountLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("hr").Replace("[p0]",(goalCount/60).ToString());
					goalCountLabel.text += " " + PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]",(goalCount%60).ToString());
				}
			}
		}
		else if(selectIndex == 1)
		{
			kidsCountLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("eps").Replace("[p0]",kidsCount.ToString());
			goalCountLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("eps").Replace("[p0]",goalCount.ToString());
		}
		else 
		{
			kidsCountLabel.text = kidsCount.ToString();
			goalCountLabel.text = goalCount.ToString();
		}

		graphMotion[1].StartMotion();
	}

	void RefreshGraphView()
	{
		if(graphTapIndex == 0)
		{
			// The background is narrower for the day graph than for the week graph.
			graphBg.width = 1426;
			dayGraphView.RefreshView();
		}
		else 
		{
			graphBg.width = 1534;
			weekGraphView.RefreshView();
		}

		graphTapController.RefreshView();
	}

	/// <summary>
	/// Opens the question popup in time mode with this tab's explanation key.
	/// </summary>
	public void OnClickTimeBtn()
	{
		string keyString = string.Empty;

		if(selectIndex == 0)
			keyString = "Pop_time_total_msg";
		else if(selectIndex == 1)
			keyString = "Pop_plays_total_msg";
		else 
			keyString = "Pop_sentence_total_msg";

		string content = PritevioPlatform.GetLocalizeManager().ReturnId(keyString) ;

		PopupQuestion popup = PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_Question",false) as PopupQuestion;
		popup.ResetView("time",selectIndex,keyString,content);
	}

	public void OnClickGoalBtn()
	{
		string keyString = string.Empty;

		if(selectIndex == 0)
			keyString = "Pop_compare_time_msg";
		else if(selectIndex == 1)
			keyString = "Pop_compare_ep_msg";
		else 
			keyString = "Pop_compare_sentence_msg";
		
		string content = PritevioPlatform.GetLocalizeManager().ReturnId(keyString) ;

		PopupQuestion popup = PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_Question",false) as PopupQuestion;
		popup.ResetView("goal",selectIndex,keyString,content);
	}

	public void OnClickGraphBtn()
	{
		string keyString = string.Empty;

		if(selectIndex == 0)
			keyString = "Pop_graph_time_msg";
		else if(selectIndex == 1)
			keyString = "Pop_graph_ep_msg";
		else 
			keyString = "Pop_graph_sentence_msg";
		
		string content = PritevioPlatform.GetLocalizeManager().ReturnId(keyString) ;

		PopupQuestion popup = PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_Question",false) as PopupQuestion;
		popup.ResetView("graph",selectIndex,keyString,content);
	}

	public void OnClickGoalSettingBtn()
	{
		// In sample mode this plays the failure sound and opens nothing.
		if(isSample)
		{
			RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_CLICK_FAIL);
			return;
		}

		string tString = string.Empty;

		if(selectIndex < tapStringArray.Length)
			tString = tapStringArray[selectIndex];

		PopupGoalSetting popupGoal = PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_GoalSetting",false) as PopupGoalSetting;
		popupGoal.ResetView(selectIndex,tString);
	}

	public override void ShowView()
	{
		gameObject.SetActive(true);
	}

	public override void CloseView()
	{
		gameObject.SetActive(false);
	}
	
	void ShowSampleTag(bool _sample)
	{
		for(int i = 0; i < sampleArray.Length;i++)
		{
			sampleArray[i].SetActive(_sample);
		}
	}

	/// <summary>
	/// Gray in sample mode; otherwise one color per tab, with sky blue for any index past 1.
	/// </summary>
	void SetGoalBtn(bool _sample)
	{
		if(_sample)
		{
			goalBtnColor.ChangeColor(DLAColor.PlatformColor.veryLightGray);
		}
		else 
		{
			switch(selectIndex)
			{
			case 0:
				goalBtnColor.ChangeColor(DLAColor.PlatformColor.pink);
				break;
			case 1:
				goalBtnColor.ChangeColor(DLAColor.PlatformColor.purple);
				break;
			default:
				goalBtnColor.ChangeColor(DLAColor.PlatformColor.skyBlue);
				break;
			}
		}
	}
}
