using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// After play: the category's reward box, and the episode menu's options.
	public class EpisodeRewardTests : MainSceneTest
	{
		// A child on the account where a parent bought the month's pass plays every episode of the
		// category; its box then pays the server's reward once, and the reward popup shows it.
		[Fact]
		public void AFinishedCategoryPaysItsRewardBoxOnce()
		{
			Main();
			server.Api.AddMember("parent@learnapp.example", "secret12", "kid", "dla_month_1");
			PopupLogin login = (PopupLogin)PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_Login");
			login.inputEmail.value = "parent@learnapp.example";
			login.GetEmailText();
			login.inputPassWord.value = "secret12";
			login.GetPassWordText();
			Click(login, "OnClickEmailLogin");
			Until(() => PritevioPlatform.AccountManager.GetEmail() == "parent@learnapp.example" && Application.loadedLevelName == "DLA_Main");
			// The program's next start (as its own restart does) lands the account with its purchases
			// and its day's attendance.
			FirstLanding();
			Application.LoadLevel("DLA_SplashScene");
			CloseAttendance();
			Assert.True(PritevioPlatform.PurchaseManager.PermissionController.HavePermissionByEpID("e102"));
			Play(0, "e101_chapter1", "e101_chapter2");
			Play(1, "e102_chapter1", "e102_chapter2");
			EpisodeMapController map = MainUIManager.instance.CategoryUIController.episodeMapController;
			MainUIManager.instance.CategoryUIController.OpenMapUI("c01");
			EngineLoop.Run(2f);
			int points = PritevioPlatform.PurchaseManager.GetPlatformPoint();
			map.OnClickRewardBtn();
			PopupEpisodeReward reward = null;
			Until(() => (reward = UnityEngine.Object.FindObjectOfType<PopupEpisodeReward>()) != null && reward.gameObject.activeInHierarchy);
			Assert.Equal("+10", reward.pointLabel.text);
			Assert.Equal(points + 10, PritevioPlatform.PurchaseManager.GetPlatformPoint());

			// Taking it closes the map and flies the hearts; the box, shown again from the server's
			// reward history, stays open and pays no more.
			Click(reward, "OnClickGiveGiftPoint");
			Assert.False(MainUIManager.instance.IsOpenEpisodeMap());
			HeartGift[] hearts = null;
			Until(() => (hearts = PritevioPlatform.HeartActionController.GetComponentsInChildren<HeartGift>()).Length > 1);
			Assert.Equal("+10", hearts[1].labelPoint.text);
			MainUIManager.instance.CategoryUIController.OpenMapUI("c01");
			EngineLoop.Run(2f);
			Assert.Equal("sub_box_open02_btn", map.rewardBox.boxSprite.spriteName);
			map.OnClickRewardBtn();
			Assert.Equal("You already opened this box.", map.rewardBox.bubbleMsg.text);
			EngineLoop.Run(1f);
			Assert.Equal(points + 10, PritevioPlatform.PurchaseManager.GetPlatformPoint());
		}

		// In play, the episode menu offers an English device only the second voice and caption; a
		// child's pick is kept and the main scene's options show it.
		[Fact]
		public void TheEpisodeMenuKeepsTheVoiceAndCaptionPicked()
		{
			Main();
			PritevioPlatform.EpisodeExecutor.RunEpisode("e101");
			Until(() => Application.loadedLevelName == "episode_e101");
			PopupEpisodeOption menu = PritevioPlatform.GetContentResourceController().iMenuObj.GetComponent<PopupEpisodeOption>();
			Click(menu, "OnClickShowOption");
			Assert.False(menu.epVoiceRadioButton.buttonArray[0].activeSelf);
			Assert.True(menu.epVoiceRadioButton.selectArray[0].activeSelf);
			// A tap on a radio's button calls back the menu with the button's index.
			menu.epVoiceRadioButton.CallBackSelectButton(1);
			menu.epSubTitleRadioButton.CallBackSelectButton(1);
			Assert.True(menu.epVoiceRadioButton.selectArray[1].activeSelf);
			Assert.False(menu.epVoiceRadioButton.selectArray[0].activeSelf);
			Click(menu, "OnClickHome");
			Until(() => Application.loadedLevelName == "DLA_Main");

			PopupOption option = (PopupOption)PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_Option");
			Assert.True(option.epVoiceRadioButton.selectArray[1].activeSelf);
			Assert.True(option.epSubTitleRadioButton.selectArray[1].activeSelf);
			Assert.False(option.epSubTitleRadioButton.selectArray[0].activeSelf);
		}
	}
}
