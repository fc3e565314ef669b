using System;
using Server;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartTests : EngineTest
	{
		// The start's own scenes boot a fresh device from the splash; its user accepts the usage
		// agreement, the main scene is reached with the tables loaded, and a restart runs the landing
		// flows through to the main scene's own.
		[Fact]
		public void BootReachesTheMainSceneWithTheTablesLoaded()
		{
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null);
			using (ServiceServer server = Program.PointAtThisMachine())
			{
				Program.SetUpScenes();
				Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<PopupUsageAgreement>() != null, 200000));
				UnityEngine.Object.FindObjectOfType<PopupUsageAgreement>().OnClickConfirm();
				Assert.True(EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<MainSceneStarter>() != null, 200000));
				Assert.Equal("DLA_Main", Application.loadedLevelName);
				Assert.NotEqual(0, PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeDataCount());
				// The restart logs in with the account just made.
				Application.LoadLevel("DLA_SplashScene");
				Assert.True(EngineLoop.RunUntil(() => !SystemGlobal.firstMainLanding, 200000));
			}
		}

		// A version check that answers a forced update to another version stops the boot at the update
		// alert, before the landing flows; its Update button opens the app's store page and quits.
		[Fact]
		public void AForcedUpdateStopsTheBootAtTheUpdateAlert()
		{
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null);
			using (ServiceServer server = Program.PointAtThisMachine())
			{
				server.Api.SetVersion("1.2.0", "1");
				Program.SetUpScenes();
				Assert.True(EngineLoop.RunUntil(() => AlertText() != null, 200000));
				Assert.Equal("A new version is out. Please update the app.", AlertText());
				EngineLoop.Run(5f);
				// No landing flow's popup (on a fresh device, the usage agreement) comes up behind it.
				Assert.Null(PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup());
				Assert.Equal("Update", Alert().buttonLabels[2].text);
				ClickAlertCenterButton();
				Assert.Equal("com.syratec.dla.s3", AndroidJavaObject.StoreApp);
				Assert.True(EngineLoop.QuitRequested);
			}
		}

		public override void Dispose()
		{
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null);
			base.Dispose();
		}
	}
}
