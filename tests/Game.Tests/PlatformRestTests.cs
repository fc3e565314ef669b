using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The rest of the platform's jobs from the main scene: hearts, rotation play, fonts, goals and the
	// main screen's other popups.
	public class PlatformRestTests : MainSceneTest
	{
		static void Enter(UIInput input, MonoBehaviour view, string handler, string text)
		{
			input.onChange.Add(new EventDelegate(view, handler));
			input.value = text;
		}

		static UILabel Points()
		{
			return MainUIManager.instance.GetComponentInChildren<HeaderPointView>().mainText;
		}

		// A claimed mission's heart flies to the header, which counts the points when it lands; a
		// locked episode costs more points than a new user can gather, so none are spent.
		[Fact]
		public void HeartsAreGivenOnAClaimAndNotSpentBeyondThePoints()
		{
			Main();
			DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.mission_main.ToString(), "0");
			EngineLoop.Run(1f);
			PopupMission mission = (PopupMission)PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup();
			mission.OnClickGivePoint(mission.GetComponentInChildren<MissionCard>().gameObject);
			HeartGift[] hearts = null;
			Until(() => (hearts = PritevioPlatform.HeartActionController.GetComponentsInChildren<HeartGift>()).Length > 1);
			Assert.Equal("+50", hearts[1].labelPoint.text);
			EngineLoop.Run(3f);
			Assert.Equal("60", Points().text);
			Assert.Single(PritevioPlatform.HeartActionController.GetComponentsInChildren<HeartGift>(true));
			PritevioPlatform.GetPopupManager().Clear();

			MainUIManager.instance.CategoryUIController.OpenMapUI("c01");
			EpisodeMapController map = MainUIManager.instance.CategoryUIController.episodeMapController;
			map.OnClickEpisodePlayBtn(map.GetComponentsInChildren<EpisodeCell>()[1]);
			EngineLoop.Run(1f);
			PopupLearningObjective objective = (PopupLearningObjective)PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup();
			objective.OnClickEpisode(objective.listCenterObj[2]);
			EngineLoop.Run(2f);
			Assert.Equal("Popup_LeadPayment", PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup().name);
			Assert.Single(PritevioPlatform.HeartActionController.GetComponentsInChildren<HeartUse>());
			Assert.Equal(60, PritevioPlatform.PurchaseManager.GetPlatformPoint());
		}


		// The splash's font manager reads the content host's font list, keeps it for an offline start
		// and, with no font bundle for the language, keeps the built-in fonts and lets the patch go on.
		[Fact]
		public void TheSplashKeepsTheBuiltInFontsWithoutABundle()
		{
			Main();
			Assert.Null(UnityEngine.Object.FindObjectOfType<FontManager>());
			Assert.Contains("<root>", Ralnerel.Util.LocalMemory.Load<string>("dla_font_xmldata"));
		}

		// A link to a sister app shows its level and age from the app list; its start button, the app
		// not installed, asks the parents' lock before the store.
		[Fact]
		public void TheMoreAppsPopupShowsTheAppAndLocksTheStore()
		{
			Main();
			DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.moreapp_dlalv3.ToString(), "1000000005");
			EngineLoop.Run(1f);
			PopupMoreApps apps = (PopupMoreApps)PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup();
			Assert.Equal("Popup_MoreAppsDLA3", apps.name);
			Assert.Equal("1", apps.msgLabel.text);
			Assert.Equal("3-7", apps.ageLabel.text);
			Click(apps, "OnClickStartBtn");
			Assert.Equal("Popup_KidsLock_s3", PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup().name);
		}

		// The statistics page's goal: a guest's sample report refuses it; a signed-up parent whose
		// child has played picks one of the four goals, is told of the change, and finds it chosen
		// when the popup opens again.
		[Fact]
		public void AParentSetsTheChildsGoalAndAGuestCannot()
		{
			Main();
			Report(DLAPageSelector.PageType.report_stat);
			StatisView view = UnityEngine.Object.FindObjectOfType<StatisViewController>().statisViewArray[0];
			Click(view, "OnClickGoalSettingBtn");
			Assert.Null(UnityEngine.Object.FindObjectOfType<PopupGoalSetting>());

			PopupLoginInfo info = (PopupLoginInfo)PritevioPlatform.PopupManager.PageModalController.Show("Popup_LoginInfo");
			Click(info, "OnClickSignUp");
			PopupSignUp signUp = UnityEngine.Object.FindObjectOfType<PopupSignUp>();
			Enter(signUp.inputEmail, signUp, "OnClickEmailText", "mum@example.com");
			Enter(signUp.inputPassWord, signUp, "OnClickPassWordText", "secret12");
			signUp.OnClickCheckBox(signUp.cbTermsAgreeObj.gameObject);
			signUp.OnClickCheckBox(signUp.cbPersonalAgreeObj.gameObject);
			Click(signUp, "OnClickSignUpButton");
			Until(() => PritevioPlatform.GetAccountManager().GetEmail() == "mum@example.com");
			PritevioPlatform.EpisodeExecutor.RunEpisode("e101");
			Until(() => Application.loadedLevelName == "episode_e101");
			foreach (string chapter in new[] { "e101_chapter1", "e101_chapter2" })
			{
				Application.LoadLevel(chapter);
				EngineLoop.Run(6f);
			}
			Click(PritevioPlatform.GetContentResourceController().iMenuObj.GetComponent<PopupEpisodeOption>(), "OnClickHome");
			Until(() => PritevioPlatform.GetReportManager().IsProfileReportData());

			Report(DLAPageSelector.PageType.report_stat);
			view = UnityEngine.Object.FindObjectOfType<StatisViewController>().statisViewArray[0];
			Click(view, "OnClickGoalSettingBtn");
			PopupGoalSetting goal = (PopupGoalSetting)PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup();
			ReportDataManager data = ReportStaticManager.Instance.GetReportDataManager();
			Assert.Equal(10, data.GoalTime_Count);
			Assert.True(goal.goalRadioButton.selectArray[0].activeSelf);
			goal.OnClickGoalBtn(2);
			Assert.Equal(30, data.GoalTime_Count);
			Click(goal, "CloseView");
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<ToastMessage>());

			Click(view, "OnClickGoalSettingBtn");
			Assert.True(goal.goalRadioButton.selectArray[2].activeSelf);
			Assert.False(goal.goalRadioButton.selectArray[0].activeSelf);
		}

		// The report scene at that page, past the first visit's sample report.
		static void Report(DLAPageSelector.PageType page)
		{
			DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.report_main.ToString(), "0");
			Until(() => Application.loadedLevelName == "DLA_Report_Scene");
			EngineLoop.Run(2f);
			PritevioPlatform.GetPopupManager().Clear();
			DLAPageSelector.instance.GotoPage(page.ToString(), "0");
			EngineLoop.Run(1f);
		}
	}
}