/*
 * Drives the engine's mouse input, GUI, physics raycasts and timed destruction through simulated
 * clicks and frame steps. Each test builds its objects in an empty engine, clicks at screen points
 * and then checks what the game components changed: the episodes' language index, a choice's
 * active state or a background's speed. The last test checks that a timed object survives until
 * its time has passed and then equals null.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class EngineInputPhysicsTests : EngineTest
	{
		/// <summary>
		/// Presses the left button in one frame and releases it in the next, so a component sees a
		/// whole click.
		/// </summary>
		static void Click(float x, float y)
		{
			Input.SetMousePosition(new Vector3(x, y, 0f));
			Input.SetMouseButton(0, true);
			EngineLoop.Step();
			Input.SetMouseButton(0, false);
			EngineLoop.Step();
		}

		[Fact]
		public void AClickOnTheLanguageButtonSwitchesTheEpisodesLanguage()
		{
			World.langIdx = 0;
			new GameObject("Language").AddComponent<SelectLanguage>();
			Click(50f, 300f);  // below the button (GUI space counts down from the top)
			Assert.Equal(0, World.langIdx);
			// On the 720-pixel-high screen this is 25 pixels from the top in GUI space, where the
			// button lies; each click toggles the index between 0 and 1.
			Click(50f, 720f - 25f);
			Assert.Equal(1, World.langIdx);
			Click(50f, 720f - 25f);
			Assert.Equal(0, World.langIdx);
		}

		[Fact]
		public void AClickSendsOnMouseDownToTheColliderUnderTheMouse()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			// The tag makes this the camera that Camera.main returns.
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0f, 0f, -10f);
			var parent = new GameObject("Choice");
			var button = new GameObject("Button");
			button.transform.parent = parent.transform;
			button.AddComponent<BoxCollider>();
			var choice = button.AddComponent<TouchObject_lv1_Review_3rd_C3>();
			choice.GameController = new GameObject("GameController");
			choice.myParent = parent;
			choice.touchSound = new GameObject("Sound");
			choice.touchSound.SetActive(false);

			Click(10f, 10f);  // nothing under the mouse
			Assert.True(parent.activeSelf);
			// The centre of the 1280 by 720 screen; the ray from the camera hits the button's
			// collider at the origin.
			Click(640f, 360f);
			Assert.True(choice.touchSound.activeSelf);
			Assert.False(parent.activeSelf);
		}

		[Fact]
		public void AClickOnTheTouchAreaFoundByTheCameraRaySpeedsTheBackgroundUp()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			cam.transform.position = new Vector3(0f, 0f, -10f);
			var area = new GameObject("TouchArea");
			area.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 1f);
			var other = new GameObject("Other");
			other.transform.position = new Vector3(4f, 0f, 0f);
			other.AddComponent<BoxCollider>();
			var background = new GameObject("Background").AddComponent<LoopBackgrounds>();
			background.enabled = false;
			var game = new GameObject("Game").AddComponent<TouchAndSpeedUp>();
			game.mainCamera = cam;
			game.loopBackground = background;
			EngineLoop.Step();  // Start: the default speed

			Click(640f, 360f);  // the screen's centre: the ray meets the area's front face
			Assert.Equal(1.5f, background.speed);

			// x = 4 at depth 9.5: 640 + 640 * 4 / (9.5 * tan 30° * 16/9) = 902.5 px
			Click(902f, 360f);
			// The ray meets Other's collider, not the touch area, so the speed stays unchanged.
			Assert.Equal(1.5f, background.speed);

			area.transform.position = new Vector3(4f, 0f, -1f);  // now in front of Other there
			Click(902f, 360f);
			Assert.Equal(2f, background.speed);
		}

		[Fact]
		public void DestroyThisTimedIsGoneOnceItsTimeHasPassed()
		{
			var timed = new GameObject("Effect").AddComponent<destroyThisTimed>();
			timed.destroyTime = 0.5f;
			// At 0.4 seconds the destroy time of 0.5 seconds has not yet passed.
			EngineLoop.Run(0.4f);
			Assert.True(timed.gameObject != null);
			// The total is now 0.6 seconds, past the destroy time, so the component compares equal
			// to null.
			EngineLoop.Run(0.2f);
			Assert.True(timed == null);
		}
	}
}
