/*
 * A popup for choosing one of four goal values for one of three tabs, picked by selectTabIndex: 0
 * is time, 1 is episodes, and any other value is sentences. ResetView stores the tab and the log
 * key, sends a screen log, then runs RefreshView. RefreshView colours the check images, loads that
 * tab's four goal values from the report goal table into goalCountList, fills the labels and calls
 * ShowGoalSettingPopup. ShowGoalSettingPopup matches the stored goal against the list to set both
 * openIndex and lastIndex. Each click saves through SaveGoalSettingCount, and CloseView compares
 * the two indexes to decide whether to announce a change.
 */
using System.Collections.Generic;

public class PopupGoalSetting : PopupUIView {
	public UILabel msgLabel;
	public ApplyColor[] checkImages;
	public UILabel[] goalFigureLabels;
	public UILabel[] goalFigureCheckLabels;
	public RadioButton goalRadioButton;

	/// <summary>
	/// Table row for the current tab, replaced on every RefreshView.
	/// </summary>
	private ReportGoalData goalData;
    private int selectTabIndex;
	/// <summary>
	/// Holds goal_1 to goal_4 in that order, so list index, label index and radio button index all
	/// refer to the same option.
	/// </summary>
	private List<int> goalCountList = new List<int>();
	/// <summary>
	/// Index of the option that matched the stored goal when the popup was filled; it is compared
	/// with lastIndex on close.
	/// </summary>
	private int openIndex;
	/// <summary>
	/// Index of the last saved choice; it moves away from openIndex only when SaveGoalSettingCount
	/// gets past its guest and data checks.
	/// </summary>
	private int lastIndex;
	private string stringKey = string.Empty;

	public override void SendPopupLog()
	{
		base.SendPopupLog();
		// The screen name depends on selectTabIndex, so it is only correct once ResetView has set
		// the tab.
		GASendLog.CreateBuilder()
			.SetScreenName(GATYPE.ScreenParentStatSetGoal(selectTabIndex))
			.SetStringID(stringKey)
			.SendScreenLog();
	}

	public override void ShowView()
	{
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_POPUP);
        base.ShowView();
    }

	public override void CloseView()
    {
		// A toast and a goal view refresh happen only when the saved choice differs from the
		// opening one; switching away and back to the original option shows nothing.
		if(this.openIndex != this.lastIndex)
		{
			ToastMessage toastPopup = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message");
			toastPopup.ResetView("alert_goalchange");

			ReportUIManager.instance.RefreshGoalView();
		}

		base.CloseView();
	}

	public override void RefreshView()
	{
		string _LevelId;

        _LevelId = PritevioPlatform.GetTableData().GetSequenceDataController().GetSequence().level_id;

        // The message key and the check colour follow the tab: pink for time, purple for episodes
        // and sky blue for any other index.
        if(this.selectTabIndex == 0)
		{
			this.msgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Pop_goal_time_msg");

			for(int index = 0; index < this.checkImages.Length; index++)
			{
				this.checkImages[index].ChangeColor(DLAColor.PlatformColor.pink);
			}
		}
		else if(this.selectTabIndex == 1)
		{
			this.msgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Pop_goal_plays_msg");

			for(int index = 0; index < this.checkImages.Length; index++)
			{
				this.checkImages[index].ChangeColor(DLAColor.PlatformColor.purple);
			}
		}
		else
		{
			this.msgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Pop_goal_sentence_msg");

			for(int index = 0; index < this.checkImages.Length; index++)
			{
				this.checkImages[index].ChangeColor(DLAColor.PlatformColor.skyBlue);
			}
		}

		// Cleared first because four values are appended on every refresh, and the list would
		// otherwise keep values from a previous tab.
		this.goalCountList.Clear();

		if(this.selectTabIndex == 0) // 시간 목표
		{
			this.goalData = PritevioPlatform.GetTableData().GetReportGoalDataController().GetReportGoalData("time");
			// int.Parse throws a FormatException if a table entry is not a whole-number string.
			this.goalCountList.Add(int.Parse(this.goalData.goal_1));
			this.goalCountList.Add(int.Parse(this.goalData.goal_2));
			this.goalCountList.Add(int.Parse(this.goalData.goal_3));
			this.goalCountList.Add(int.Parse(this.goalData.goal_4));

			int nGoalTime = 0;
			// The loop runs over goalFigureLabels.Length, so that array and goalFigureCheckLabels
			// can hold at most the four entries in goalCountList.
			for(int index = 0; index < this.goalFigureLabels.Length; index++)
			{
				nGoalTime = System.Convert.ToInt32(this.goalCountList[index]);
				// Values are minutes; under 60 only the minute text is shown, with its [p0]
				// placeholder replaced, e.g. 30 gives the "min" text with 30.
				if(nGoalTime < 60)
				{
					this.goalFigureLabels[index].text = string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]", this.goalCountList[index].ToString()));
					this.goalFigureCheckLabels[index].text = string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]", this.goalCountList[index].ToString()));
				}
				else
				{
					// An exact multiple of an hour shows hours only, e.g. 120 gives the "hr" text
					// with 2.
					if(nGoalTime % 60 == 0)
					{
						this.goalFigureLabels[index].text = string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("hr").Replace("[p0]", (nGoalTime / 60).ToString()));
						this.goalFigureCheckLabels[index].text = string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("hr").Replace("[p0]", (nGoalTime / 60).ToString()));
					}
					else
					{	
						// Otherwise the hour part and the remaining minutes are written as two
						// bracketed pieces, e.g. 90 gives the "hr" text with 1 followed by the
						// "min" text with 30.
						this.goalFigureLabels[index].text = string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("hr").Replace("[p0]", (nGoalTime / 60).ToString()));
						this.goalFigureCheckLabels[index].text = string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("hr").Replace("[p0]", (nGoalTime / 60).ToString()));

						this.goalFigureLabels[index].text += string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]", (nGoalTime % 60).ToString()));
						this.goalFigureCheckLabels[index].text += string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("min").Replace("[p0]", (nGoalTime % 60).ToString()));
					}
				}
			}
		}
		else if(this.selectTabIndex == 1) // 에피소드 목표
		{
			this.goalData = PritevioPlatform.GetTableData().GetReportGoalDataController().GetReportGoalData("episode");
			this.goalCountList.Add(int.Parse(this.goalData.goal_1));
			this.goalCountList.Add(int.Parse(this.goalData.goal_2));
			this.goalCountList.Add(int.Parse(this.goalData.goal_3));
			this.goalCountList.Add(int.Parse(this.goalData.goal_4));

			for(int index = 0; index < this.goalFigureLabels.Length; index++)
			{
				this.goalFigureLabels[index].text = string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("eps").Replace("[p0]", this.goalCountList[index].ToString()));
				this.goalFigureCheckLabels[index].text = string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("eps").Replace("[p0]", this.goalCountList[index].ToString()));
			}
		}
		else // 문장 목표
		{
			this.goalData = PritevioPlatform.GetTableData().GetReportGoalDataController().GetReportGoalData("sentence");
			this.goalCountList.Add(int.Parse(this.goalData.goal_1));
			this.goalCountList.Add(int.Parse(this.goalData.goal_2));
			this.goalCountList.Add(int.Parse(this.goalData.goal_3));
			this.goalCountList.Add(int.Parse(this.goalData.goal_4));

			for(int index = 0; index < this.goalFigureLabels.Length; index++)
			{
				this.goalFigureLabels[index].text = string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("sentence_number").Replace("[p0]", this.goalCountList[index].ToString()));
				this.goalFigureCheckLabels[index].text = string.Format("({0})", PritevioPlatform.GetLocalizeManager().ReturnId("sentence_number").Replace("[p0]", this.goalCountList[index].ToString()));
			}
		}

		// This must come after goalCountList is filled, because the stored goal is matched against
		// it.
		this.ShowGoalSettingPopup();
	}

	public void ResetView(int selectTabIndex, string _StringKey)
	{
		this.selectTabIndex = selectTabIndex;
        this.stringKey = _StringKey;

        this.SendPopupLog();

        this.RefreshView();
	}

	public void OnClickGoalBtn(int nIndex)
	{
		// The button is selected before saving, so for guests or profiles without report data the
		// choice is shown but not stored.
		this.goalRadioButton.SelectRadioButton(nIndex);

		SaveGoalSettingCount(nIndex);
	}

	public void ShowGoalSettingPopup()
	{
		// Defaults to the first option when no value matches the stored goal.
		this.openIndex = 0;

		// With an empty list the radio button is neither selected nor given a callback.
		if(this.goalCountList.Count <= 0)
		{
			return;
		}

		int nGoalCount = 0;
		if(this.selectTabIndex == 0) // 시간 목표
		{
			nGoalCount = ReportStaticManager.Instance.GetReportDataManager().GoalTime_Count;
		}
		else if(this.selectTabIndex == 1) // 에피소드 목표
		{
			nGoalCount = ReportStaticManager.Instance.GetReportDataManager().GoalEpisode_Count;
		}
		else // 문장 목표
		{
			nGoalCount = ReportStaticManager.Instance.GetReportDataManager().GoalSentencee_Count;
		}

		// The first equal value wins; e.g. a stored 20 with values [10, 20, 30, 60] gives
		// openIndex 1.
		for(int index = 0; index < this.goalCountList.Count; index++)
		{
			if(this.goalCountList[index] == nGoalCount)
			{
				this.openIndex = index;
				break;
			}
		}

		// Syncing lastIndex here means closing without a saved change shows no toast.
		this.lastIndex = this.openIndex;

		this.goalRadioButton.SetButtonActive(this.openIndex, true);
		this.goalRadioButton.CallBackSelectButton = OnClickGoalBtn;
		this.goalRadioButton.SelectRadioButton(this.openIndex);
	}

	private void SaveGoalSettingCount(int nIndex)
	{
		// Guests and profiles without report data return before lastIndex changes, so CloseView
		// never reports a change for them.
		if(PritevioPlatform.AccountManager.IsGuestIdMember() == true)
		{
			return;
		}

		if(PritevioPlatform.GetReportManager().IsProfileReportData() == false)
		{
			return;
		}

		this.lastIndex = nIndex;

		if(this.goalCountList.Count <= 0)
		{
			return;
		}

		// Writes the chosen value to the same per-tab property that ShowGoalSettingPopup reads
		// when the popup is filled the next time.
		if(this.selectTabIndex == 0) // 시간 목표
		{
			ReportStaticManager.Instance.GetReportDataManager().GoalTime_Count = this.goalCountList[this.lastIndex];
		}
		else if(this.selectTabIndex == 1) // 에피소드 목표
		{
			ReportStaticManager.Instance.GetReportDataManager().GoalEpisode_Count = this.goalCountList[this.lastIndex];
		}
		else // 문장 목표
		{
			ReportStaticManager.Instance.GetReportDataManager().GoalSentencee_Count = this.goalCountList[this.lastIndex];
		}
	}
}
