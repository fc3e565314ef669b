using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The report scene's views, fed by what a child played, and the report's popups.
	public class ReportTests : MainSceneTest
	{
		static T Popup<T>() where T : class
		{
			return PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup() as T;
		}

		static void Report()
		{
			DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.report_main.ToString(), "0");
			Until(() => Application.loadedLevelName == "DLA_Report_Scene");
			EngineLoop.Run(2f);
		}

		static T Shown<T>() where T : Component
		{
			foreach (T view in Object.FindObjectsOfType<T>())
				if (view.gameObject.activeInHierarchy) return view;
			return null;
		}

		// No label shown reads as a string id the table lacks.
		static void NoRawIds()
		{
			foreach (UILabel label in Object.FindObjectsOfType<UILabel>())
				Assert.DoesNotMatch("^(tab_c|Intell_)", label.text);
		}

		// A guest's first visit offers the sample report, whose button signs the parent up; once the
		// child has played two chapters of the first episode, each view shows that play as the
		// server's play history gives it, reached by the overview's buttons, back, and the tabs.
		[Fact]
		public void TheReportsViewsShowWhatTheChildPlayed()
		{
			Main();
			Report();
			PopupSampleReport sample = null;
			Until(() => (sample = Popup<PopupSampleReport>()) != null);
			// The guest's sample tags are a table episode's; the sample ranks take the table's
			// episodes 1-8 for the child and 17-24 for the world.
			ReportUIManager.instance.SelectPage(3, 1);
			EngineLoop.Run(1f);
			Assert.Equal("stuff", Shown<TagViewController>().tagCloud.tagViewList[0].tagLabel.text);
			// Each of the sample's tags is shown, and no empty word beside them.
			Assert.Equal(new[] { "activity", "game", "stuff" }, Object.FindObjectsOfType<TagView>().Where(v => v.gameObject.activeInHierarchy).Select(v => v.tagLabel.text).OrderBy(t => t));
			RankTagController rankTag = Shown<RankTagController>();
			rankTag.OnClickTap(0);
			RankingViewController ranking = Shown<RankingViewController>();
			Assert.Equal("Episode 1", ranking.rankViewArray[0].episodeTitle.text);
			Assert.Equal("Episode 8", ranking.rankViewArray[7].episodeTitle.text);
			rankTag.OnClickTap(2);
			Assert.Equal("Episode 24", ranking.rankViewArray[7].episodeTitle.text);
			Click(sample, "OnClickRightButton");
			SignUp(Popup<PopupSignUp>(), "mum@example.com");
			EngineLoop.Run(2f);
			Play(0, "e101_chapter1", "e101_chapter2");
			Until(() => PritevioPlatform.GetReportManager().IsProfileReportData());

			// The overview: the episode's three sentences this week, one of the 24 episodes cleared.
			Report();
			AllViewController overview = Shown<AllViewController>();
			Assert.False(overview.sampleArray[0].activeSelf);
			Assert.Equal("3", overview.avgViewArray[1].graphMotion.label.text);
			Assert.Equal("4%", overview.avgViewArray[3].dataValueLabel.text);
			ReportTopView top = ReportUIManager.instance.reportMainController.topView;
			// The theme overview: an all tab and a tab per category, named as the category table names
			// them, and a bar per category, the played one first at half; a category's tab shows its three
			// episodes and their tags.
			Click(overview, "OnClickProgress");
			EngineLoop.Run(1f);
			Assert.Equal("(1/24)", Shown<ThemeAllViewController>().episodeProgressLabel.text);
			ThemeController theme = Shown<ThemeController>();
			Assert.Equal(11, theme.GetComponentsInChildren<TapComponent>().Length);
			for (int i = 1; i <= 10; i++)
				Assert.Equal("Category " + i, theme.tapController.tapComponentList[i].GetComponentInChildren<UILabel>().text);
			ThemeProgressView[] bars = Shown<ThemeAllViewController>().GetComponentsInChildren<ThemeProgressView>();
			Assert.Equal(Enumerable.Range(1, 10).Select(i => "Category " + i), bars.Select(bar => bar.categoryNameLabel.text));
			Assert.Equal(0.5f, bars[0].GetComponentInChildren<UIProgressBar>().value);
			NoRawIds();
			theme.OnClickTap(3);
			Assert.Equal(3, Shown<ThemeDetailViewController>().GetComponentsInChildren<ThemeTagView>().Length);
			Assert.Equal("Episode 7", Shown<ThemeDetailViewController>().GetComponentsInChildren<ThemeEpisodeView>()[2].epiTitle.text);
			Click(top, "OnClickPrevBtn");
			Click(overview, "OnClickGraphView");
			IntellAllViewController areas = Shown<IntellAllViewController>();
			Assert.False(areas.sampleObj.activeSelf);
			// Two chapters of a one-point episode earn no whole point, so the tie names the last
			// intelligence highest and the first lowest; the highest's tab and another show their rows
			// of the table.
			Assert.Equal("Existence", areas.highestLabel.text);
			Assert.Equal("Language", areas.lowestLabel.text);
			NoRawIds();
			IntellController intell = Shown<IntellController>();
			intell.OnClickMaxIntell(Shown<IntellAllViewController>());
			Assert.Equal("Existence", Shown<IntellSubViewController>().intellTitleLabel.text);
			intell.OnClickTap(2);
			Assert.Equal("Logic", Shown<IntellSubViewController>().intellTitleLabel.text);
			Click(top, "OnClickPrevBtn");
			Click(overview, "OnClickLearningSentence");
			Assert.Equal("3", Shown<StatisView>().kidsCountLabel.text);
			// The time tab shows the week's time goal in minutes, and its goal setting offers the goal
			// table's times in minutes and hours.
			Click(top, "OnClickPrevBtn");
			Click(overview, "OnClickLearningTime");
			StatisView time = Shown<StatisView>();
			Assert.Equal("10 min", time.goalCountLabel.text);
			Click(time, "OnClickGoalSettingBtn");
			PopupGoalSetting goals = Popup<PopupGoalSetting>();
			Assert.Equal("(10 min)", goals.goalFigureLabels[0].text);
			Assert.Equal("(1 hr)", goals.goalFigureLabels[3].text);
			Click(goals, "CloseView");

			// The review tab: one card, the episode played; the bookmark tab is empty until it is
			// bookmarked.
			ReportUIManager.instance.reportMainController.OnClickTap(1);
			EngineLoop.Run(1f);
			ReviewController review = Shown<ReviewController>();
			ReviewCardView[] cards = review.viewControllerArray[0].GetComponentsInChildren<ReviewCardView>(true);
			Assert.Equal(5, cards.Length);
			Assert.Equal(5, review.viewControllerArray[1].GetComponentsInChildren<ReviewCardView>(true).Length);
			Assert.Equal("Episode 1", cards[0].themeContent.text);
			Assert.False(cards[1].gameObject.activeSelf);
			review.OnClickTap(1);
			Assert.True(review.viewControllerArray[1].noDataObject.activeSelf);
			review.OnClickActiveBookMark(cards[0]);
			review.OnClickTap(1);
			EngineLoop.Run(1f);
			Assert.False(review.viewControllerArray[1].noDataObject.activeSelf);
			Assert.True(Shown<ReviewCardView>().bookmarkSprite.activeSelf);

			// The tag tab, as the report's lead to tags opens it: the played episode's tags; the child's
			// ranking, with one episode played, says there is too little to rank.
			ReportUIManager.instance.SelectPage(3, 1);
			EngineLoop.Run(1f);
			Assert.Equal("stuff", Shown<TagViewController>().tagCloud.tagViewList[0].tagLabel.text);
			Shown<RankTagController>().OnClickTap(0);
			Assert.True(Shown<RankingViewController>().noDataObject.activeSelf);
		}

		// A link to a page of the other scene opens that page once the scene has loaded: from the main
		// scene the categories mission's link opens the report's theme page, and from the report a
		// review's go-to-play opens its episode's category map on the main scene.
		[Fact]
		public void ALinkToTheOtherSceneOpensItsPage()
		{
			Main();
			Click(PritevioPlatform.PopupManager.PageModalController.Show("Popup_LoginInfo"), "OnClickSignUp");
			SignUp(Popup<PopupSignUp>(), "mum@example.com");
			Play(0, "e101_chapter1", "e101_chapter2");
			Until(() => PritevioPlatform.GetReportManager().IsProfileReportData());
			PopupMission mission = Missions();
			MissionCard card = mission.GetComponentsInChildren<MissionCard>().Single(c => c.labelMissionTitle.text == "Look at the report of categories");
			Assert.True(card.btnPageLink.activeSelf);

			Assert.DoesNotContain(Logged(() =>
			{
				mission.OnClickPageLink(card.gameObject);
				Until(() => Application.loadedLevelName == "DLA_Report_Scene" && Shown<ThemeAllViewController>() != null);
				Assert.Equal("(1/24)", Shown<ThemeAllViewController>().episodeProgressLabel.text);
				Assert.Null(Shown<AllViewController>());

				ReportUIManager.instance.reportMainController.OnClickTap(1);
				EngineLoop.Run(1f);
				ReviewController review = Shown<ReviewController>();
				review.OnClickReviewMore(review.viewControllerArray[0].GetComponentInChildren<ReviewCardView>());
				PopupReviewMore more = Popup<PopupReviewMore>();
				Assert.Equal("Episode 1", more.episodeTitle.text);
				Click(more, "OnClickGotoPlay");
				Until(() => Application.loadedLevelName == "DLA_Main" && MainUIManager.instance.IsOpenEpisodeMap());
				Assert.Equal(new[] { "e101", "e102" }, MainUIManager.instance.CategoryUIController.episodeMapController.GetComponentsInChildren<EpisodeCell>().Select(c => c.GetEpisodeData().ep_id));
			}), l => l.type == LogType.Exception);
		}
	}
}
