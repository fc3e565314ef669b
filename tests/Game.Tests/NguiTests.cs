/*
 * Runs NGUI components on bare GameObjects and moves time only through EngineLoop, then checks the
 * result: a position tween sampled halfway and again after a StopScript message, a toast's delayed
 * fade and close, and a button placed against a UI root's virtual width.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class NguiTests : EngineTest
	{
		[Fact]
		public void PositionTweenMovesOverFrameTimeUntilStopScriptFreezesIt()
		{
			var scissors = new GameObject("Scissors");
			var tween = scissors.AddComponent<TweenPosition>();
			tween.from = Vector3.zero;
			tween.to = new Vector3(100f, 0f, 0f);
			tween.duration = 1f;
			scissors.AddComponent<DisactivateScript_133>();

			EngineLoop.Run(0.5f);
			float x = scissors.transform.localPosition.x;
			// Halfway through a 1 s tween from 0 to 100, x is near 50. The 40–60 range allows for
			// frame steps and for the tween's curve.
			Assert.InRange(x, 40f, 60f);

			scissors.SendMessage("StopScript");  // as the cutting animation's event does
			EngineLoop.Run(1f);
			// The same x after a further second shows that no frame moved the object after the
			// stop.
			Assert.Equal(x, scissors.transform.localPosition.x);
		}

		[Fact]
		public void ToastFadesOutThroughTweenAlphaThenCloses()
		{
			var toast = new GameObject("Toast");
			var label = toast.AddComponent<UILabel>();
			var popup = toast.AddComponent<ToastPopupComponent>();

			popup.SlowClosePopup();  // waits one second, fades for 0.3 s, then closes
			EngineLoop.Run(1.1f);
			// At 1.1 s the fade has only started, so alpha sits strictly between full and zero and
			// the toast is still active.
			Assert.InRange(label.alpha, 0.1f, 0.9f);
			Assert.True(toast.activeSelf);
			EngineLoop.Run(0.3f);
			// By 1.4 s the 0.3 s fade has ended, and closing the toast also deactivates it.
			Assert.Equal(0f, label.alpha);
			Assert.False(toast.activeSelf);
		}

		[Fact]
		public void ButtonKeepsItsGapFromTheRightEdgeOfTheRootsVirtualScreen()
		{
			Screen.width = 1280;
			Screen.height = 720;
			var rootGo = new GameObject("UI Root");
			var root = rootGo.AddComponent<UIRoot>();
			root.scalingStyle = UIRoot.Scaling.FixedSize;
			root.manualHeight = 1440;
			var button = new GameObject("BtnI");
			// The button stays inactive until its root is assigned, because Unity runs the
			// component's activation callbacks only once the object becomes active.
			button.SetActive(false);
			button.transform.parent = rootGo.transform;
			// Only x is recomputed from the screen's right edge; y must keep its 10.
			button.transform.localPosition = new Vector3(900f, 10f, 0f);
			var repos = button.AddComponent<ReposBtnCom>();
			repos.root = root;
			button.SetActive(true);

			EngineLoop.Step();  // Start: 1440 / 720 doubles the 1280-wide screen; 1280 - 124 = 1156
			Assert.Equal(new Vector3(1156f, 10f, 0f), button.transform.localPosition);
		}
	}
}
