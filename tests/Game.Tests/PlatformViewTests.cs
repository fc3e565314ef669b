using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PlatformViewTests : EngineTest
	{
		[Fact]
		public void PopupOpensThroughPopupControllerAndCloseViewTakesItOff()
		{
			// The platform's root as the start builds it: managers beneath it, wired by the filler.
			var root = new GameObject("PritevioPlatform");
			root.SetActive(false);
			new GameObject("AppManager", typeof(AppManager)).transform.SetParent(root.transform, false);
			new GameObject("PopupManager", typeof(PopupManager)).transform.SetParent(root.transform, false);
			root.AddComponent<PritevioPlatform>();
			Prefab.Fill(root);
			root.SetActive(true);

			PopupController popups = PritevioPlatform.GetPopupManager().GetPopupController();
			PopupUIView popup = popups.Show("Popup_Leave", false);   // as PopupOption opens it
			popup.ResetView();
			Assert.True(popup.gameObject.activeSelf);
			Assert.Same(popup, popups.GetCurrentPopup());

			popup.CloseView();   // outside the platform scenes the hide completes at once
			Assert.Equal(0, popups.GetPopupCount());
			Assert.False(popup.gameObject.activeSelf);
		}
	}
}
