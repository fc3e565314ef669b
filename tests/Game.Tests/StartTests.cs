using System;
using Server;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartTests : EngineTest
	{
		// The start's own scenes boot a fresh device from the splash; its user accepts the usage
		// agreement, and the main scene is reached with the tables loaded.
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
			}
		}

		public override void Dispose()
		{
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null);
			base.Dispose();
		}
	}
}
