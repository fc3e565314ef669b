/*
 * Provides the in-episode options overlay. ShowView resets it to the collapsed state, with only
 * the info button visible. OnClickShowOption pauses the app, opens the panel and loads voice,
 * caption type and caption switch from the preferences. OnClickCloseOption hides the panel again
 * and resumes. The voice and caption handlers write straight into the preferences, and the class
 * also lights chapter-completion stars and can leave the episode for the main scene.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
public class PopupEpisodeOption : MainView
{
	public GameObject iButton;

	public UILabel iExplain;

	public GameObject optionUI;

	public RadioButton epVoiceRadioButton;

	public SwitchComponent epSubTitleSwitchButton;

	public RadioButton epSubTitleRadioButton;

	public GameObject[] chapterStars;

	private void Start()
	{
	}

	public override void ShowView()
	{
		base.ShowView();
		this.iButton.SetActive(true);
		this.iExplain.gameObject.SetActive(false);
		this.optionUI.SetActive(false);
	}

	public override void CloseView()
	{
		base.CloseView();
	}

	public override void RefreshView()
	{
	}

	public override void ResetView()
	{
		this.RefreshView();
	}

	public void OnClickShowOption()
	{
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.ep_menu).SetCategoryID(PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(PritevioPlatform.GetAppManager().GetEpId())).SetEpisodeID(PritevioPlatform.GetAppManager().GetEpId()).SendEventLog();
		// This Pause is matched by the Resume in OnClickCloseOption, which OnClickHome and
		// BackButton also go through.
		AppPause.Pause();
		this.iButton.SetActive(false);
		this.optionUI.SetActive(true);
		string buildType = Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().buildType;
		// For the "en" build the first choice (index 0) of both radio groups is made inactive;
		// every other build enables it.
		if (buildType != "en")
		{
			this.epVoiceRadioButton.SetButtonActive(0, true);
			this.epSubTitleRadioButton.SetButtonActive(0, true);
		}
		else
		{
			this.epVoiceRadioButton.SetButtonActive(0, false);
			this.epSubTitleRadioButton.SetButtonActive(0, false);
		}
		this.epVoiceRadioButton.CallBackSelectButton = new RadioButton.OnClickCallback(this.OnClickVoice);
		this.epVoiceRadioButton.SelectRadioButton(PritevioPlatform.GetAppManager().GetObbevoPreference().GetVoiceLang());
		this.epSubTitleRadioButton.CallBackSelectButton = new RadioButton.OnClickCallback(this.OnClickSubTitle);
		this.epSubTitleRadioButton.SelectRadioButton(PritevioPlatform.GetAppManager().GetObbevoPreference().GetCaptionType());
		this.epSubTitleSwitchButton.ChangeSwitchButton(PritevioPlatform.GetAppManager().GetObbevoPreference().IsCaptionOn());
	}

	public void OnClickCloseOption()
	{
		this.iButton.SetActive(true);
		this.optionUI.SetActive(false);
		AppPause.Resume();
	}

	public void OnClickHome()
	{
		// Closing first resumes the app before the scene changes.
		this.OnClickCloseOption();
		if (PritevioPlatform.GetAppManager().GetLastAppSceneState() == AppSceneState.End)
		{
			PritevioPlatform.GetAppManager().SetCurrentAppSceneState(AppSceneState.Main);
		}
		PritevioPlatform.GetPopupManager().Clear();
		Application.LoadLevel("DLA_Main");
		EpisodeSceneChangeObserver.StopSession();

	}

	public void OnClickVoice(int nIndex)
	{
		this.epVoiceRadioButton.SelectRadioButton(nIndex);
		// Index 0 selects the main voice language and 1 the sub language; any other index only
		// moves the radio selection.
		switch (nIndex)
		{
			case 0:
				PritevioPlatform.GetAppManager().GetObbevoPreference().SetMainVoiceLang();
				break;
			case 1:
				PritevioPlatform.GetAppManager().GetObbevoPreference().SetSubVoiceLang();
				break;
		}
	}

	public void OnClickSubTitleOnOff(bool isOn)
	{
		if (isOn)
		{
			PritevioPlatform.GetAppManager().GetObbevoPreference().SetCaptionOn();
		}
		else
		{
			PritevioPlatform.GetAppManager().GetObbevoPreference().SetCaptionOff();
		}
	}

	public void OnClickSubTitle(int nIndex)
	{
		this.epSubTitleRadioButton.SelectRadioButton(nIndex);
		// Same mapping as for voice: 0 sets the main caption, 1 the sub caption.
		switch (nIndex)
		{
			case 0:
				PritevioPlatform.GetAppManager().GetObbevoPreference().SetMainCaption();
				break;
			case 1:
				PritevioPlatform.GetAppManager().GetObbevoPreference().SetSubCaption();
				break;
		}
	}

	public void BackButton()
	{
		// Works as a toggle: while the info button shows, the panel opens; otherwise it closes.
		if (this.iButton.activeInHierarchy)
		{
			this.OnClickShowOption();
		}
		else
		{
			this.OnClickCloseOption();
		}
	}

	public void ResetChapterStar()
	{
		if (this.chapterStars == null || this.chapterStars.Length == 0)
		{
			return;
		}
		// Every star is hidden first, then one is shown per chapter flag in order, so a star stays
		// off unless its chapter is complete.
		for (int i = 0; i < this.chapterStars.Length; i++)
		{
			this.chapterStars[i].SetActive(false);
		}
		bool[] chapterHistoryCompleteDataByEpisode = PritevioPlatform.AccountManager.PlayHistoryController.GetChapterHistoryCompleteDataByEpisode(PritevioPlatform.GetAppManager().GetEpId());
		for (int j = 0; j < chapterHistoryCompleteDataByEpisode.Length; j++)
		{
			this.chapterStars[j].SetActive(chapterHistoryCompleteDataByEpisode[j]);
		}
	}

	public void ChapterComplete(int chapNum)
	{
		if (this.chapterStars == null || this.chapterStars.Length == 0)
		{
			return;
		}
		// chapNum is 1-based and only 1 to 3 are used: chapNum 2 lights chapterStars[1], while 0
		// or 4 change nothing.
		if (chapNum > 0 && chapNum <= 3)
		{
			this.chapterStars[chapNum - 1].SetActive(true);
		}
	}
}
