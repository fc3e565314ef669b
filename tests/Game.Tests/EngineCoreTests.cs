using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class EngineCoreTests : EngineTest
	{
		[Fact]
		public void MessagesAndCoroutineRunOnTheFrameLoop()
		{
			var camera = new GameObject("UI_Camera");
			var hand = new GameObject("EffHand");
			hand.transform.position = new Vector3(1f, 2f, 3f);
			hand.SetActive(false);
			var root = new GameObject("Game");
			root.SetActive(false);
			var game = root.AddComponent<GameController_e203_w3_2>();
			game.EffHand = hand;
			root.SetActive(true);  // Awake keeps the hand's start position

			EngineLoop.Step();  // Start: finds the camera, starts drawing and the hand's coroutine
			Assert.Same(camera, game.MainCamera);
			Assert.True(game.isDrawing);
			Assert.False(hand.activeSelf);

			EngineLoop.Run(0.2f);  // the coroutine's WaitForSeconds(0.1) has passed
			Assert.True(hand.activeSelf);
			Assert.True(game.waitTime > 0f);  // FixedUpdate counts the idle time

			hand.transform.position = Vector3.zero;
			game.DeActiveEffHand();
			Assert.Equal(new Vector3(1f, 2f, 3f), hand.transform.position);

			game.sceneType = GameController_e203_w3_2.SCENE_TYPE.GameEnd;
			float waited = game.waitTime;
			EngineLoop.Run(0.2f);  // Update and FixedUpdate stop the idle timer at the game's end
			Assert.Equal(waited, game.waitTime);
		}

		[Fact]
		public void DestroyedObjectEqualsNullAtFrameEnd()
		{
			var go = new GameObject("Temp");
			Object.Destroy(go);
			Assert.False(go == null);
			EngineLoop.Step();
			Assert.True(go == null);
			Assert.Null(GameObject.Find("Temp"));
		}
	}
}
