/*
 * Runs scripted tweens (iTween paths, ping-pong scales, delayed sinks) and two reset helpers on
 * bare objects. Each test advances EngineLoop by seconds or single frames, then checks positions,
 * facing, scale, active flags or destroyed children. The collider test writes to GameInfoSingleton
 * and clears it in a finally block, so the registration does not reach other tests.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PluginsTweenScriptTests : EngineTest
	{
		[Fact]
		public void FinishActionSinksWithEasingThenItsOnCompleteHidesIt()
		{
			var item = new GameObject("Item");
			item.transform.position = new Vector3(1f, 2f, 3f);
			item.AddComponent<FinishAction>().Finish();  // delay 1.5 s, then 2 s easeInSine to y -0.1

			EngineLoop.Run(1.4f);
			Assert.Equal(2f, item.transform.position.y);  // still in its delay

			EngineLoop.Run(1.1f);  // about halfway: ease-in has covered less than half the way
			// Going linearly from 2 to -0.1, halfway would be 2 - 2.1 / 2 = 0.95. Ease-in lags
			// behind that, so y stays above 0.95 but below 2.
			Assert.InRange(item.transform.position.y, 0.95f, 1.99f);
			Assert.True(item.activeSelf);

			Assert.True(EngineLoop.RunUntil(() => !item.activeSelf, 60));  // unActivate ran
			// The 1e-4 tolerance allows for float error at the tween's end.
			Assert.True(Vector3.Distance(new Vector3(1f, -0.1f, 3f), item.transform.position) < 1e-4f);
		}

		[Fact]
		public void SeagullFliesItsNamedPathFacingAheadThenLands()
		{
			var pathObject = new GameObject("Path");
			pathObject.SetActive(false);
			var path = pathObject.AddComponent<iTweenPath>();
			path.pathName = "GullPath";
			// The first leg runs along +z and the second along +x, which are the facing checks
			// after 0.3 s and at the landing.
			path.nodes = new System.Collections.Generic.List<Vector3> { Vector3.zero, new Vector3(0f, 0f, 1f), new Vector3(2f, 0f, 1f) };
			pathObject.SetActive(true);  // registers the path under its name
			var gull = new GameObject("Gull");
			gull.SetActive(false);
			var seagull = gull.AddComponent<PathMoveSeagull_235C2>();
			seagull.animationWalk = new GameObject("Walk");
			seagull.animationStop = new GameObject("Stop");
			seagull.animationStop.SetActive(false);
			// The path is registered as "GullPath", so this lower-case name lets the test pass
			// only if the lookup ignores case.
			seagull.movePathName = "gullpath";
			seagull.moveTime = 1f;
			gull.SetActive(true);

			EngineLoop.Run(0.3f);
			Assert.True(gull.transform.forward.z > 0.5f);  // heading along the first leg
			Assert.True(EngineLoop.RunUntil(() => seagull.animationStop.activeSelf, 40));  // MoveEnd
			Assert.True(Vector3.Distance(new Vector3(2f, 0f, 1f), gull.transform.position) < 1e-4f);
			Assert.True(gull.transform.forward.x > 0.5f);  // turned along the second leg
		}

		[Fact]
		public void AlphaActionPingPongsTheScaleUntilDisableStopsIt()
		{
			var go = new GameObject("Alpha");
			go.AddComponent<AlphaAction_218>();  // OnEnable: x from 4, ping-pong to 6 each 0.5 s

			// The scale has to reach 6, come back to 4 and rise again, which proves a loop and not
			// a single run.
			Assert.True(EngineLoop.RunUntil(() => go.transform.localScale.x >= 6f, 20));
			Assert.True(EngineLoop.RunUntil(() => go.transform.localScale.x <= 4f, 20));  // and back
			Assert.True(EngineLoop.RunUntil(() => go.transform.localScale.x > 5f, 20));   // and again

			go.SetActive(false);  // OnDisable stops the tween
			go.SetActive(true);   // OnEnable starts one anew from 4
			EngineLoop.Step();
			// A single iTween shows that the disable removed the old tween and did not stack a
			// second one.
			Assert.Single(go.GetComponents<iTween>());
			Assert.InRange(go.transform.localScale.x, 4f, 4.5f);
		}

		[Fact]
		public void ShowObjectManagerLeavesCollidersInTheSingletonsArrayHidden()
		{
			var registered = new GameObject("Registered");
			var other = new GameObject("Other");
			var manager = new GameObject("Shows").AddComponent<ShowObjectManager>();
			manager.obj_Shows = new[] { registered, other };
			GameInfoSingleton.GetInstance().SetColliders(registered);
			try
			{
				EngineLoop.Step();  // Start hides both
				manager.ActionStart();
				EngineLoop.Run(0.2f);
				Assert.False(registered.activeSelf);
				Assert.True(other.activeSelf);
			}
			finally { GameInfoSingleton.GetInstance().QuitGamePlay(); }
		}

		[Fact]
		public void IceCreamResetDestroysTheConesChildrenThroughTheUnityScriptEnumerator()
		{
			var corn = new GameObject("Corn");
			var scoop1 = new GameObject("Scoop1");
			var scoop2 = new GameObject("Scoop2");
			scoop1.transform.parent = corn.transform;
			scoop2.transform.parent = corn.transform;
			// Each call makes three new objects, so the three demo arrays share none of them.
			GameObject[] Demos() => new[] { new GameObject("d0"), new GameObject("d1"), new GameObject("d2") };
			var iceCream = new GameObject("IceCream").AddComponent<IceCream_223C1>();
			iceCream.corn = corn;
			iceCream.demo01 = Demos(); iceCream.demo02 = Demos(); iceCream.demo03 = Demos();

			iceCream.ReSetDemoIceCream();
			// Unity destroys objects at the end of a frame, so the children are gone only after
			// this step.
			EngineLoop.Step();

			// A destroyed Unity object compares equal to null through Unity's overloaded ==.
			Assert.True(scoop1 == null && scoop2 == null);
			Assert.Equal(0, corn.transform.childCount);
			Assert.False(iceCream.demo03[2].activeSelf);
		}
	}
}
