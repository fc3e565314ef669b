using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The rest of the platform's jobs from the main scene: hearts, rotation play, fonts, goals and the
	// main screen's other popups.
	public class PlatformRestTests : MainSceneTest
	{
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
			PopupMission mission = Missions();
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
			// Points spent from the popup (the server grants no purchase, so the cost is reported as the
			// executor reports a purchase's) show the spending heart with the cost, as the map does.
			PritevioPlatform.EpisodeExecutor.onHeartAction(30);
			Assert.Single(PritevioPlatform.HeartActionController.GetComponentsInChildren<HeartGift>());
			Assert.Equal("-30", PritevioPlatform.HeartActionController.GetComponentsInChildren<HeartUse>()[1].labelPoint.text);

			// The map closed after the refused play throws nothing: no recommendation is left to scroll to.
			Assert.DoesNotContain(Logged(() =>
			{
				Click(MainUIManager.instance.CategoryUIController, "CloseMapUI");
				EngineLoop.Run(1f);
			}), l => l.type == LogType.Exception);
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

		// The service settings not downloaded on a first start, with none kept, the splash goes on with
		// its defaults to the agreement and the main scene.
		[Fact]
		public void AFirstStartWithoutTheServiceSettingsGoesOn()
		{
			string service = Path.Combine(AppContext.BaseDirectory, "Content", "dla", "data", "dla_service.xml");
			string shipped = File.ReadAllText(service);
			File.Delete(service);
			try { Main(); }
			finally { File.WriteAllText(service, shipped); }
			Assert.Equal("DLA_Main", Application.loadedLevelName);
		}

		// A toast shown in an episode, outside the platform's scenes, closes at once and is not kept.
		[Fact]
		public void AToastInAnEpisodeClosesAtOnce()
		{
			Main();
			MainUIManager.instance.CategoryUIController.OpenMapUI("c01");
			EngineLoop.Run(1f);
			EpisodeMapController map = MainUIManager.instance.CategoryUIController.episodeMapController;
			map.OnClickEpisodePlayBtn(map.GetComponentsInChildren<EpisodeCell>()[0]);
			Until(() => Application.loadedLevelName == "episode_e101");
			RalnerelToastController toasts = PritevioPlatform.GetRalnerelPopupManager().GetRalnerelToastController();
			Assert.False(toasts.Show("RalnerelToast_UserEmail").gameObject.activeSelf);
			Assert.Null(toasts.GetCurrentPopup());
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
			// Each sister app's page shows its own row of the list.
			DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.moreapp_dlalv1.ToString(), "1000000003");
			Assert.Equal("2-5", ((PopupMoreApps)PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup()).ageLabel.text);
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
			SignUp(UnityEngine.Object.FindObjectOfType<PopupSignUp>(), "mum@example.com");
			Play(0, "e101_chapter1", "e101_chapter2");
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

			// The sentence tab's goal starts at the first of its four and keeps the last one picked.
			Click(goal, "CloseView");
			UnityEngine.Object.FindObjectOfType<StatisMainController>().OnClickTapBtn(2);
			view = UnityEngine.Object.FindObjectOfType<StatisViewController>().statisViewArray[2];
			Click(view, "OnClickGoalSettingBtn");
			Assert.Equal(10, data.GoalSentencee_Count);
			Assert.True(goal.goalRadioButton.selectArray[0].activeSelf);
			goal.OnClickGoalBtn(3);
			Click(goal, "CloseView");
			Click(view, "OnClickGoalSettingBtn");
			Assert.Equal(50, data.GoalSentencee_Count);
			Assert.True(goal.goalRadioButton.selectArray[3].activeSelf);
		}

		// The header's quick link: a tap on the right app hops the map three times, then, the app not
		// installed, the parents' lock comes before the store.
		[Fact]
		public void TheQuickMoreAppsMapHopsToTheAppAndLocksTheStore()
		{
			Main();
			Click(MainUIManager.instance.GetComponentInChildren<HeaderComponent>(), "OnClickQuickMoreapps");
			PopupMoreAppsQuick quick = (PopupMoreAppsQuick)PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup();
			Click(quick, "OnClickRightImage");
			Until(() => quick.map.transform.localScale.x < 0.95f);
			Assert.Null(PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup());
			Until(() => PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup() != null);
			Assert.Equal("Popup_KidsLock_s3", PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup().name);
		}

		// The content host's event list: at the end of the landing flows the first event whose
		// conditions hold opens (one for signed-up members is passed over for a guest) with its
		// button, and its cancel button closes it.
		[Fact]
		public void TheLandingOpensTheEventPopupAndItCloses()
		{
			string events = Path.Combine(AppContext.BaseDirectory, "Content", "event", "ralnerel_event_popup.xml");
			string shipped = File.ReadAllText(events);
			string popup = "<event_popup><condition>1</condition><expiration_date></expiration_date><img_id></img_id><image_url></image_url>"
				+ "<invisible_popup_enable>0</invisible_popup_enable><invisible_popup_day>0</invisible_popup_day><platform_state_condition name=\"login\" value=\"{0}\"/>"
				+ "<button action_type=\"type_cancel\" action=\"\" action_detail=\"\" string_id=\"{1}\" size=\"486\" pos_x=\"0\" color=\"255,255,255\"/></event_popup>";
			File.WriteAllText(events, "<root>" + string.Format(popup, "1", "Btn_member_event") + string.Format(popup, "0", "Btn_guest_event") + "</root>");
			try { Main(); }
			finally { File.WriteAllText(events, shipped); }
			PopupWebViewEvent view = UnityEngine.Object.FindObjectOfType<PopupWebViewEvent>();
			Assert.Equal("Btn_guest_event", view.buttonTextUIlabelBundle[0].text);
			Click(view, "OnClickLeftButton");
			Assert.False(view.gameObject.activeSelf);
			Assert.Null(PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup());
		}

		// An empty event list on the content host opens no event, and the landing goes on to the main scene.
		[Fact]
		public void AnEmptyEventListOpensNoEventAndTheLandingGoesOn()
		{
			string events = Path.Combine(AppContext.BaseDirectory, "Content", "event", "ralnerel_event_popup.xml");
			string shipped = File.ReadAllText(events);
			File.WriteAllText(events, string.Empty);
			try { Main(); }
			finally { File.WriteAllText(events, shipped); }
			Assert.Null(PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup());
		}

		// An event's button that links to a category's learning objectives scrolls to the category, opens
		// its map and then the objectives of its episodes.
		[Fact]
		public void AnEventLinkOpensTheLearningObjectivesOfItsCategory()
		{
			string events = Path.Combine(AppContext.BaseDirectory, "Content", "event", "ralnerel_event_popup.xml");
			string shipped = File.ReadAllText(events);
			File.WriteAllText(events, "<root><event_popup><condition>1</condition><expiration_date></expiration_date><img_id></img_id><image_url></image_url>"
				+ "<invisible_popup_enable>0</invisible_popup_enable><invisible_popup_day>0</invisible_popup_day><platform_state_condition name=\"login\" value=\"0\"/>"
				+ "<button action_type=\"type_event\" action=\"main_categorycard_episodemap_learningobjective\" action_detail=\"c02\" string_id=\"Btn_guest_event\" size=\"486\" pos_x=\"0\" color=\"255,255,255\"/></event_popup></root>");
			try { Main(); }
			finally { File.WriteAllText(events, shipped); }
			Click(UnityEngine.Object.FindObjectOfType<PopupWebViewEvent>(), "OnClickLeftButton");
			PopupLearningObjective objective = null;
			Until(() => (objective = PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup() as PopupLearningObjective) != null);
			Assert.True(MainUIManager.instance.IsOpenEpisodeMap());
			Assert.Equal(new[] { "e103", "e104" }, Array.ConvertAll(MainUIManager.instance.CategoryUIController.episodeMapController.GetComponentsInChildren<EpisodeCell>(), c => c.GetEpisodeData().ep_id));
			Assert.Equal("e103", objective.listCenterObj[1].GetEpisodeData().ep_id);
		}

		// A Korean device (this machine's region) asks for push consent with the usage agreement; the
		// parent's choice (the push box left unticked) is kept and the landing goes on to the main scene;
		// a new install, logged in by the device's account without the agreement, asks in a popup of its own.
		[Fact]
		public void AKoreanDeviceAsksForPushConsentWithTheAgreement()
		{
			CultureInfo machine = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = new CultureInfo("en-KR");
			CultureInfo.CurrentCulture.ClearCachedData();
			NewDevice();
			try
			{
				Main<PopupUsageAgreementPushAllow>(agreement => Click(agreement, "OnClickConfirm"));
				Assert.Null(UnityEngine.Object.FindObjectOfType<PopupUsageAgreement>());
				Assert.Equal(0, PlayerPrefs.GetInt(PlayerPrefKeyData.PushMessageOnff, 1));

				// A new install that the device's account logs in, with no agreement, asks it on its own.
				PopupLoginInfo info = (PopupLoginInfo)PritevioPlatform.PopupManager.PageModalController.Show("Popup_LoginInfo");
				Click(info, "OnClickSignUp");
				SignUp(UnityEngine.Object.FindObjectOfType<PopupSignUp>(), "mum@example.com");
				Reinstall();
				PopupAppPushAgree push = null;
				Until(() => (push = UnityEngine.Object.FindObjectOfType<PopupAppPushAgree>()) != null && push.gameObject.activeInHierarchy);
				Click(push, "OnClickYes");
				Assert.Equal(1, PlayerPrefs.GetInt(PlayerPrefKeyData.PushMessageOnff));
				Until(() => !SystemGlobal.firstMainLanding);
			}
			finally
			{
				CultureInfo.CurrentCulture = machine;
				machine.ClearCachedData();
				NewDevice();
			}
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