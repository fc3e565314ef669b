using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The platform's jobs from the main scene: episodes, reports, quests, language and options.
	public class EpisodeReportQuestTests : MainSceneTest
	{
		// The map opens the first episode not yet cleared (free here) and keeps the next one locked: a
		// tap on it shows its learning objectives instead.
		[Fact]
		public void TheMapPlaysTheOpenEpisodeAndKeepsTheNextClosed()
		{
			Main();
			// A three-episode category's map shows all three of its cells.
			MainUIManager.instance.CategoryUIController.OpenMapUI("c03");
			Assert.Equal(new[] { "e105", "e106", "e107" }, Array.ConvertAll(MainUIManager.instance.CategoryUIController.episodeMapController.GetComponentsInChildren<EpisodeCell>(), c => c.GetEpisodeData().ep_id));
			MainUIManager.instance.CategoryUIController.CloseMapUI();
			MainUIManager.instance.CategoryUIController.OpenMapUI("c01");
			EpisodeMapController map = MainUIManager.instance.CategoryUIController.episodeMapController;
			EpisodeCell[] cells = map.GetComponentsInChildren<EpisodeCell>();
			Assert.Equal("e102", cells[1].GetEpisodeData().ep_id);
			Assert.True(cells[1].IsLock);
			Assert.True(cells[0].freeObj.activeSelf);

			map.OnClickEpisodePlayBtn(cells[1]);
			EngineLoop.Run(1f);
			Assert.Equal("DLA_Main", Application.loadedLevelName);
			PopupLearningObjective objective = (PopupLearningObjective)PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup();
			Assert.Equal("e102", objective.listCenterObj[2].GetEpisodeData().ep_id);
			Assert.Same(objective.listCenterObj[2].gameObject, objective.uiCOC.centeredObject);

			map.OnClickEpisodePlayBtn(cells[0]);
			EngineLoop.Run(1f);
			Assert.Equal("DLA_DownLoadScene", Application.loadedLevelName);
			Until(() => Application.loadedLevelName == "episode_e101");
		}

		// The category row lays the table's categories on its pooled cards; a tap on a card opens
		// that category's map.
		[Fact]
		public void ATapOnACategoryCardOpensItsMap()
		{
			Main();
			CategoryUIController categories = MainUIManager.instance.CategoryUIController;
			CategoryCard card = Array.Find(categories.categoryCardController.wrapContent.GetComponentsInChildren<CategoryCard>(), c => c.categoryTitle.text == "Category 2");
			Assert.True(card.gameObject.activeInHierarchy);
			categories.OnClickCategory(card);
			Assert.True(MainUIManager.instance.IsOpenEpisodeMap());
			Assert.Equal(new[] { "e103", "e104" }, Array.ConvertAll(categories.episodeMapController.GetComponentsInChildren<EpisodeCell>(), c => c.GetEpisodeData().ep_id));
		}

		// The row scrolled by a link to a far category keeps each card in its place once the map
		// opened from it closes again.
		[Fact]
		public void TheCategoryRowKeepsItsCardsAfterTheMapCloses()
		{
			Main();
			CategoryUIController categories = MainUIManager.instance.CategoryUIController;
			DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.main_categorycard.ToString(), "c10");
			EngineLoop.Run(2f);
			Func<string[]> row = () => categories.categoryCardController.wrapContent.GetComponentsInChildren<CategoryCard>().Where(c => c.gameObject.activeInHierarchy).OrderBy(c => c.transform.localPosition.x).Select(c => c.categoryTitle.text).ToArray();
			string[] shown = row();
			Assert.Contains("Category 10", shown);
			categories.OnClickCategory(Array.Find(categories.categoryCardController.wrapContent.GetComponentsInChildren<CategoryCard>(), c => c.categoryTitle.text == "Category 10"));
			Assert.True(MainUIManager.instance.IsOpenEpisodeMap());
			categories.CloseMapUI();
			EngineLoop.Run(1f);
			Assert.Equal(shown, row());
		}

		// After play: a chapter finished in the episode comes back in the play history on the main
		// scene, and the map marks the episode as cleared.
		[Fact]
		public void AChapterFinishedInPlayComesBackInThePlayHistory()
		{
			Main();
			MainUIManager.instance.CategoryUIController.OpenMapUI("c01");
			EpisodeMapController map = MainUIManager.instance.CategoryUIController.episodeMapController;
			map.OnClickEpisodePlayBtn(map.GetComponentsInChildren<EpisodeCell>()[0]);
			Until(() => Application.loadedLevelName == "episode_e101");
			foreach (string chapter in new[] { "e101_chapter1", "e101_chapter2" })
			{
				Application.LoadLevel(chapter);
				EngineLoop.Run(6f);
			}

			PopupEpisodeOption menu = PritevioPlatform.GetContentResourceController().iMenuObj.GetComponent<PopupEpisodeOption>();
			Click(menu, "OnClickShowOption");
			Assert.Equal(0f, Time.timeScale);
			Click(menu, "OnClickHome");
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal("DLA_Main", Application.loadedLevelName);
			PlayHistoryController history = PritevioPlatform.AccountManager.PlayHistoryController;
			Until(() => history.GetEpisodeChapterProgress("e101") == 1);
			Assert.Equal(0, history.GetEpisodeChapterProgress("e102"));

			// The map stars the finished chapter; the category's reward box pays only for a whole
			// category, and until then says so.
			MainUIManager.instance.CategoryUIController.OpenMapUI("c01");
			map = MainUIManager.instance.CategoryUIController.episodeMapController;
			EngineLoop.Run(2f);
			EpisodeCell cell = map.GetComponentsInChildren<EpisodeCell>()[0];
			Assert.True(cell.starObj[0].activeSelf);
			Assert.False(cell.starObj[1].activeSelf);
			map.OnClickRewardBtn();
			Assert.True(map.rewardBox.IsOpenBubbleMsg());
			Assert.Equal("Finish every episode here to open the box!", map.rewardBox.bubbleMsg.text);
			EngineLoop.Run(1f);
			Assert.Equal(10, PritevioPlatform.PurchaseManager.GetPlatformPoint());
		}

		// A device that played the free episode online starts again with no network and the service
		// gone: it lands offline on what it kept and says so, plays the downloaded episode, and once the
		// network is back offers the restart.
		[Fact]
		public void AnOfflineStartPlaysTheDownloadedEpisodeAndOffersTheRestartOnceOnline()
		{
			Main();
			Play(0, "e101_chapter1", "e101_chapter2");
			server.Dispose();
			Application.internetReachability = NetworkReachability.NotReachable;
			try
			{
				Assert.DoesNotContain(Logged(() =>
				{
					Restart();
					Until(() => Application.loadedLevelName == "DLA_Main" && AlertText() == "This does not work offline.");
					ClickAlertCenterButton();
					// Once landed, the episode plays; back home, the main scene says again that it is offline.
					Until(() => !SystemGlobal.firstMainLanding);
					Play(0);
					Until(() => AlertText() == "This does not work offline.");
					ClickAlertCenterButton();

					Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
					Until(() => AlertText() == "The network is back. Tap OK to go online.");
				}), l => l.type == LogType.Exception);
			}
			finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		// An episode neither free nor bought, with too few points, opens the lead to payment.
		[Fact]
		public void AnUnpaidEpisodeStaysClosed()
		{
			Main();
			PritevioPlatform.EpisodeExecutor.RunEpisode("e102");
			EngineLoop.Run(1f);
			Assert.Equal("DLA_Main", Application.loadedLevelName);
			Assert.Equal("Popup_LeadPayment", PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup().name);
		}

		// The server grants nothing unpaid: a forged store receipt and a point purchase short of points are
		// refused. A child who earned 100 points opens the next episode from the map: the heart spends
		// them, the header and the server's balance drop by 100, and no pass comes of it.
		[Fact]
		public void AnEpisodeIsBoughtWithPointsAndNothingUnpaid()
		{
			Main();
			Assert.Equal("1", (string)Post(server, "sdla/buy/buyProduct", "product_id", "dla_month_1", "pay_method", "CASH", "reciept", "forged")["res"]);
			Assert.Equal("1", (string)Post(server, "sdla/buy/buyProduct", "product_id", "dla_single_e102", "pay_method", "POINT", "reciept", "none")["res"]);
			Assert.Empty(Post(server, "sdla/episode/permlist")["ep_list"].AsArray());
			Assert.Equal("10", (string)Post(server, "slp.user.get.my.point")["POINT"]);

			// The program's next start lands the points the child earned.
			server.Api.AddPoint(PritevioPlatform.GetAccountManager().GetAccountId(), 90);
			FirstLanding();
			Application.LoadLevel("DLA_SplashScene");
			Until(() => Application.loadedLevelName == "DLA_Main" && !SystemGlobal.firstMainLanding);
			Assert.Equal(100, PritevioPlatform.PurchaseManager.GetPlatformPoint());
			Play(0, "e101_chapter1", "e101_chapter2");
			MainUIManager.instance.CategoryUIController.OpenMapUI("c01");
			EngineLoop.Run(1f);
			HeaderPointView header = UnityEngine.Object.FindObjectOfType<HeaderPointView>();
			Until(() => header.mainText.text == "100");
			EpisodeMapController map = MainUIManager.instance.CategoryUIController.episodeMapController;
			EpisodeCell cell = map.GetComponentsInChildren<EpisodeCell>()[1];
			Assert.True(cell.heartObj.activeSelf);
			map.OnClickEpisodePlayBtn(cell);
			HeartUse[] hearts = null;
			Until(() => (hearts = PritevioPlatform.HeartActionController.GetComponentsInChildren<HeartUse>()).Length > 1);
			Assert.Equal("-100", hearts[1].labelPoint.text);
			Until(() => header.mainText.text == "0");
			Assert.Equal("0", (string)Post(server, "slp.user.get.my.point")["POINT"]);
			Until(() => Application.loadedLevelName == "episode_e102");

			PritevioPlatform.FlowController.NextFlow(FlowName.purchase_history);
			Until(() => FlowController.currentFlowName != FlowName.purchase_history);
			Assert.Equal("dla_single_e102", PritevioPlatform.GetPurchaseManager().ListPurchaseHistoryData.Single().product_id);
			Assert.False(PritevioPlatform.GetPurchaseManager().PurchaseHistoryController.HaveOncePurchase());
		}

		[Fact]
		public void TheReportSceneOpensFromTheMainScene()
		{
			Main();
			DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.report_main.ToString(), "0");
			EngineLoop.Run(2f);
			Assert.Equal("DLA_Report_Scene", Application.loadedLevelName);
			AllViewController overview = UnityEngine.Object.FindObjectOfType<AllViewController>();
			Assert.True(overview.gameObject.activeSelf);
			// A first visit with no report of its own is offered the sample report.
			Until(() => PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup() is PopupSampleReport);

			DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.report_theme.ToString(), "0");
			EngineLoop.Run(1f);
			Assert.False(overview.gameObject.activeSelf);
			Assert.True(UnityEngine.Object.FindObjectOfType<ThemeController>().gameObject.activeSelf);

			// A page name the selector does not know leaves the page as it is.
			DLAPageSelector.instance.GotoPage("report_nothing", "0");
			EngineLoop.Run(1f);
			Assert.Equal("DLA_Report_Scene", Application.loadedLevelName);
			Assert.True(UnityEngine.Object.FindObjectOfType<ThemeController>().gameObject.activeSelf);
		}

		[Fact]
		public void TheDailyAttendanceIsPaidOnLandingAndAMissionOnItsClaim()
		{
			Main();
			QuestController quests = PritevioPlatform.GetQuestManager().GetQuestController();
			Assert.False(quests.IsAvailableOfQuestId("checkin_1"));
			Assert.True(quests.IsAvailableOfQuestId("m_join"));
			Assert.Equal(10, PritevioPlatform.PurchaseManager.GetPlatformPoint());
			Assert.Equal("+10", PritevioPlatform.GetPopupManager().GetComponentInChildren<PopupAttendanceGift>(true).labelPoint.text);
			PopupMission mission = Missions();
			Assert.Equal("10", mission.currentMyPoint.text);
			Assert.Equal("440", mission.chancePoint.text);
			MissionCard card = mission.GetComponentInChildren<MissionCard>();
			Assert.Equal("m_join", card.missionCardData.questId);
			// The guest's join mission links to the sign-up.
			Assert.True(card.btnPageLink.activeSelf);
			mission.OnClickPageLink(card.gameObject);
			Assert.Equal("Popup_SignUp", PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup().name);

			mission.OnClickGivePoint(card.gameObject);
			Until(() => !quests.IsAvailableOfQuestId("m_join"));
			Assert.Equal(60, PritevioPlatform.PurchaseManager.GetPlatformPoint());

			// A second claim of the one-time mission is refused and pays nothing.
			mission.OnClickGivePoint(card.gameObject);
			for (int i = 0; i < 200; i++) { Thread.Sleep(1); EngineLoop.Step(); }
			Assert.Equal(60, PritevioPlatform.PurchaseManager.GetPlatformPoint());
		}

		// A new child's second mission, the report overview's, links to the report; once the child
		// has looked and come back, its card pays its points.
		[Fact]
		public void ANewChildEarnsAMissionsPointsByDoingWhatItAsks()
		{
			Main();
			PopupMission mission = Missions();
			// The page shows its pool of seven cards, the first seven of the missions.
			Assert.Equal(new[] { "Sign up", "Look at the report overview", "Look at the report of categories", "Look at the report of intelligences", "Look at the review in the report", "Look at the ranking in the report", "Look at the statistics in the report" },
				Array.ConvertAll(mission.GetComponentsInChildren<MissionCard>(), c => c.labelMissionTitle.text));
			Func<MissionCard> overview = () => Array.Find(mission.GetComponentsInChildren<MissionCard>(), c => c.labelMissionTitle.text == "Look at the report overview");
			MissionCard card = overview();
			Assert.True(card.btnPageLink.activeSelf);
			mission.OnClickPageLink(card.gameObject);
			Until(() => Application.loadedLevelName == "DLA_Report_Scene");
			EngineLoop.Run(2f);
			PritevioPlatform.GetPopupManager().Clear();
			Click(ReportUIManager.instance.reportMainController.topView, "OnClickPrevBtn");
			Until(() => Application.loadedLevelName == "DLA_Main");

			mission = Missions();
			card = overview();
			Assert.True(card.btnGivePoint.activeSelf);
			mission.OnClickGivePoint(card.gameObject);
			Until(() => PritevioPlatform.PurchaseManager.GetPlatformPoint() == 15);
		}

		[Fact]
		public void TextIsLookedUpByIdInTheDeviceLanguage()
		{
			Main();
			LocalizeManager localize = PritevioPlatform.GetLocalizeManager();
			Assert.Equal("Update", localize.ReturnId("btn_update"));
			Assert.Equal("Update", localize.ReturnId("BTN_Update"));
			Assert.Equal("no_such_id", localize.ReturnId("no_such_id"));
		}

		[Fact]
		public void TheOptionsTurnTheMusicOffAndThePushOn()
		{
			Main();
			Click(UnityEngine.Object.FindObjectOfType<BottomOptionView>(), "OnClickOption");
			PopupOption option = (PopupOption)PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup();
			Click(UnityEngine.Object.FindObjectOfType<BottomOptionView>(), "OnClickOption");
			Assert.Same(option, PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup());
			Assert.Single(UnityEngine.Object.FindObjectsOfType<PopupOption>());
			option.OnClickBGSound(false);
			Assert.False(PritevioPlatform.GetAppManager().GetObbevoPreference().IsBgmOn());
			option.OnClickPushMessage(true);
			EngineLoop.Run(0.5f);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<ToastMessage>());
		}

		// The options page's FAQ opens the service's FAQ page in the web view, which logs it.
		[Fact]
		public void TheOptionsFaqOpensItsPageInTheWebView()
		{
			Main();
			Click(UnityEngine.Object.FindObjectOfType<BottomOptionView>(), "OnClickOption");
			PopupOption option = (PopupOption)PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup();
			Assert.Contains(Logged(() => Click(option, "OnClickFAQ")), l => l.line == "[webview] http://www.learnapp.example/faq.html");
		}
	}
}
