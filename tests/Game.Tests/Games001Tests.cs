/*
 * Tests single mini-game components on their own. Each test builds the bare GameObjects, cameras
 * and colliders a component needs, fills in its public fields, then feeds it simulated mouse or
 * touch input through Input and moves time on with EngineLoop.Step or EngineLoop.Run. Assertions
 * read only visible results: texture pixels, which objects are active, counters and positions.
 * Objects made by Plain start inactive, so a component added to one is fully wired before
 * SetActive(true) switches it on. Objects that stay inactive stand in as dialogs, sounds and
 * effects, and their activeSelf shows whether the game turned them on.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class Games001Tests : EngineTest
	{
		/// <summary>
		/// Returns an inactive object. Callers that need it running call SetActive(true) only after
		/// they have set every field of the components added to it.
		/// </summary>
		static GameObject Plain(string name)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			return go;
		}

		// A picture to paint, 10 in front of the camera, with its mesh collider and renderer.
		static GameObject Picture()
		{
			var picture = new GameObject("Picture");
			// The cameras in these tests sit at the origin looking along +z, so a ray from the
			// screen centre meets this object.
			picture.transform.position = new Vector3(0f, 0f, 10f);
			picture.AddComponent<MeshCollider>();
			picture.AddComponent<MeshRenderer>();
			return picture;
		}

		/// <summary>
		/// Presses the left button for one frame and releases it on the next. Code that looks for
		/// the press and code that looks for the release each get a frame of their own.
		/// </summary>
		static void Click(Vector3 screenPoint)
		{
			Input.SetMousePosition(screenPoint);
			Input.SetMouseButton(0, true);
			EngineLoop.Step();
			Input.SetMouseButton(0, false);
			EngineLoop.Step();
		}

		[Fact]
		public void PainterBrushesAStrokeWithItsBrushAndErasesItWithItsEraser()
		{
			// A 32 by 32 texture painted directly, with no camera or input; the brush and eraser
			// are each 2 wide.
			var tex = new Texture2D(32, 32);
			var p = Plain("Painter").AddComponent<painter>();
			p.baseTex = tex;
			p.drawColors = new[] { Color.red };
			p.brush = new BrushTool_e203_w2 { width = 2f, hardness = 1f };
			p.eraser = new EraserTool_e203_w2 { width = 2f };

			// The stroke runs along row 16 from x 4 to x 28. Pixel (16,16) lies on it, (27,17) is
			// one row off but inside the width, and (16,24), eight rows away, keeps the texture's
			// untouched value.
			p.Brush(new Vector2(4f, 16f), new Vector2(28f, 16f), tex);
			Assert.Equal(Color.red, tex.GetPixel(16, 16));
			Assert.Equal(Color.red, tex.GetPixel(27, 17));
			Assert.Equal(new Color(0f, 0f, 0f, 0f), tex.GetPixel(16, 24));

			// The eraser follows the same path and writes white, not the transparent value; the
			// pixel off the stroke stays as it was.
			p.Eraser(new Vector2(4f, 16f), new Vector2(28f, 16f));
			Assert.Equal(Color.white, tex.GetPixel(16, 16));
			Assert.Equal(new Color(0f, 0f, 0f, 0f), tex.GetPixel(16, 24));
		}

		// A prop with no texture of its own stands between the camera and the picture: a stroke over it still
		// colours the picture behind it.
		[Fact]
		public void AStrokeOverAPropColoursThePictureBehindIt()
		{
			var picture = Picture();
			var prop = new GameObject("Prop");
			// The prop at z 5 lies on the centre ray before the picture at z 10, and it has only a
			// collider, with no renderer.
			prop.transform.position = new Vector3(0f, 0f, 5f);
			prop.AddComponent<BoxCollider>();
			var cam = Plain("Camera");
			cam.AddComponent<Camera>();
			var p = cam.AddComponent<Ep103C3_Painter>();
			p.baseTex = new Texture2D(16, 16);
			p.obj_PaintPlane = picture;
			p.obj_LinkPaintPlanes = new GameObject[0];
			p.obj_ClearPlanes = new GameObject[0];
			p.textures = new Texture2D[2];
			p.drawColors = new[] { Color.red };
			p.brush = new BrushTool_103 { width = 2f, hardness = 1f };
			p.bStart = true;
			// Switched on last, after every field is set.
			cam.SetActive(true);

			// Press at the screen centre, move 10 px right, then release: one frame each.
			Input.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
			Input.SetMouseButton(0, true);
			EngineLoop.Step();
			Input.SetMousePosition(new Vector3(Screen.width / 2f + 10f, Screen.height / 2f, 0f));
			EngineLoop.Step();
			Input.SetMouseButton(0, false);
			EngineLoop.Step();
			// The painted result is read from the picture's material, not from baseTex. (8,8) is
			// the middle of a 16 by 16 base.
			Assert.Equal(Color.red, ((Texture2D)picture.renderer.material.mainTexture).GetPixel(8, 8));
		}

		// The colouring game with an idle guide: the guide hides while a finger paints and comes back once the
		// finger lifts, also when it lifts off the picture.
		[Fact]
		public void IdleGuideComesBackAfterAStrokeThatEndsOffThePicture()
		{
			var picture = Picture();
			var timer = Plain("Timer").AddComponent<Ep105C3_WaitTimerChecker>();
			timer.guideEffect = new GameObject("Guide");
			timer.waitActionItem = new GameObject("Wait");
			// The guide should come back half a second after the finger lifts.
			timer.waitDelayTime = 0.5f;
			var cam = Plain("Camera");
			cam.AddComponent<Camera>();
			var p = cam.AddComponent<Ep105C3_Painter>();
			p.baseTex = new Texture2D(16, 16);
			p.obj_PaintPlane = picture;
			p.obj_LinkPaintPlanes = new GameObject[0];
			p.textures = new Texture2D[1];
			p.drawColors = new[] { Color.red };
			p.brush = new BrushTool_e203_w2 { width = 2f, hardness = 1f };
			p.timerChecker = timer.gameObject;
			p.bStart = true;
			timer.gameObject.SetActive(true);
			cam.SetActive(true);
			var center = new Vector2(Screen.width / 2f, Screen.height / 2f);

			// A touch that begins on the picture hides the guide at once.
			Input.SetTouches(new Touch { position = center, phase = TouchPhase.Began });
			EngineLoop.Step();
			Assert.False(timer.guideEffect.activeSelf);
			// The finger slides to Vector2.zero, the screen's bottom-left corner, which is off the
			// picture, and ends there.
			Input.SetTouches(new Touch { position = Vector2.zero, phase = TouchPhase.Moved });
			EngineLoop.Step();
			Input.SetTouches(new Touch { position = Vector2.zero, phase = TouchPhase.Ended });
			EngineLoop.Step();
			// With no touches left and a full second run, well past the 0.5 s delay, the guide
			// must be active again.
			Input.SetTouches();
			EngineLoop.Run(1f);
			Assert.True(timer.guideEffect.activeSelf);
		}

		// A finger lifted over a blocker (a box tagged CollisionBox in front of the picture) still ends the stroke:
		// the next stroke starts where it is put down, with no line from where the last one ended.
		[Fact]
		public void AStrokeEndedOverABlockerIsNotJoinedToTheNextStroke()
		{
			var picture = Picture();
			// The picture is scaled 8 by 8 so that both strokes below land on it.
			picture.transform.localScale = new Vector3(8f, 8f, 1f);
			var blocker = new GameObject("Blocker");
			blocker.tag = "CollisionBox";
			blocker.transform.position = new Vector3(1f, 0f, 5f);
			blocker.AddComponent<BoxCollider>();
			var cam = Plain("Camera");
			var camera = cam.AddComponent<Camera>();
			var p = cam.AddComponent<painter>();
			p.baseTex = new Texture2D(32, 32);
			p.obj_PaintPlane = picture;
			p.obj_LinkPaintPlanes = new GameObject[0];
			p.textures = new Texture2D[1];
			p.drawColors = new[] { Color.red };
			p.brush = new BrushTool_e203_w2 { width = 1f, hardness = 1f };
			p.bStart = true;
			cam.SetActive(true);
			// Turns a world point at depth 9.5, just in front of the picture at 10, into a screen
			// point. Each Touch call sets one touch and runs one frame.
			Vector2 At(float x, float y) { return camera.WorldToScreenPoint(new Vector3(x, y, 9.5f)); }
			void Touch(Vector2 point, TouchPhase phase) { Input.SetTouches(new Touch { position = point, phase = phase }); EngineLoop.Step(); }

			// First stroke: from x -2 to x -1 at height 0, ending on the blocker's screen position
			// instead of on the picture.
			Touch(At(-2f, 0f), TouchPhase.Began);
			Touch(At(-1f, 0f), TouchPhase.Moved);
			Touch(camera.WorldToScreenPoint(blocker.transform.position), TouchPhase.Ended);
			// Second stroke: a fresh Began at (-2, 2), moving to (-2, 2.5).
			Touch(At(-2f, 2f), TouchPhase.Began);
			Touch(At(-2f, 2.5f), TouchPhase.Moved);
			var tex = (Texture2D)picture.renderer.material.mainTexture;
			// (12,16) lies on the first stroke and (8,26) on the second. (10,21) lies where a line
			// joining the end of one stroke to the start of the next would pass, so it must stay
			// unpainted.
			Assert.Equal(Color.red, tex.GetPixel(12, 16));
			Assert.Equal(Color.red, tex.GetPixel(8, 26));
			Assert.NotEqual(Color.red, tex.GetPixel(10, 21));
		}

		[Fact]
		public void FarmGameIgnoresTapsWhileAnAnimalJumpsAndListensAgainAfter()
		{
			// The cow's 4 by 4 box at z 10 covers the screen centre, where every click below
			// lands.
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var cow = new GameObject("puzzle_cow_3d_001_e202w1");
			cow.transform.position = new Vector3(0f, 0f, 10f);
			cow.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 1f);
			var root = Plain("GameManager");
			var game = root.AddComponent<e202w1_GameManager>();
			game.targetCamera = cam;
			game.cow_Dialog = Plain("CowDialog");
			game.jumpPosition = new GameObject("Jump");
			game.landingPosition = new[] { new GameObject("L0"), new GameObject("L1"), new GameObject("L2"), new GameObject("L3") };
			game.jumpPosition.transform.position = game.landingPosition[3].transform.position = cow.transform.position;  // the cow lands where it stood
			game.touchEffect = new[] { new GameObject("E0"), new GameObject("E1"), new GameObject("E2"), new GameObject("E3") };
			root.SetActive(true);
			EngineLoop.Step();  // eSetup -> eTouchListner
			var center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);

			// The first tap takes CompleteCount to 3 and shows the cow's dialog.
			Click(center);
			Assert.Equal(3, game.CompleteCount);
			Assert.True(game.cow_Dialog.activeSelf);

			Click(center);  // the cow is still jumping: the game is in eNothing
			Assert.Equal(3, game.CompleteCount);

			// After 1.5 s the jump has ended, and the next tap counts again: 3 becomes 2.
			EngineLoop.Run(1.5f);
			Click(center);
			Assert.Equal(2, game.CompleteCount);
		}

		[Fact]
		public void GameItemReportsSuccessToTheManagerOnceEveryCheckItemSucceeded()
		{
			var mgrObject = new GameObject("Mgr");
			// The item is never given the manager; the tag is the only link between them set here.
			mgrObject.tag = "MiniGameMgr";
			var mgr = mgrObject.AddComponent<CbMiniGameMgr>();
			var root = Plain("GameItem");
			var item = root.AddComponent<CbGameItem_Main_S101_C0>();
			var checks = new CbCheckItem02_S101_C0[2];
			for (int i = 0; i < 2; i++)
			{
				checks[i] = new GameObject("Check" + i).AddComponent<CbCheckItem02_S101_C0>();
				// Empty collision lists leave SuccessStep as the only thing that moves each check
				// along.
				checks[i].checkCollisionItems = new GameObject[0];
				checks[i].miniGameItemScript = item;
			}
			item.checkItems = checks;
			// Running 0.2 s after activation gives the item time to start; the first check must
			// still be running.
			root.SetActive(true);
			EngineLoop.Run(0.2f);
			Assert.False(checks[0].bStopProcess);

			// One of two checks succeeding reports nothing to the manager, and the second check
			// keeps running.
			checks[0].SuccessStep();
			EngineLoop.Run(0.2f);
			Assert.Equal(0, mgr.successCount);
			Assert.False(checks[1].bStopProcess);

			// Once the second check succeeds, the manager counts exactly one success and no
			// failure.
			checks[1].SuccessStep();
			EngineLoop.Run(0.2f);
			Assert.Equal(1, mgr.successCount);
			Assert.Equal(0, mgr.failCount);
		}

		[Fact]
		public void KeyGameRefusesAKeyDroppedAwayFromTheLockItPassedOver()
		{
			var game = Plain("Game").AddComponent<GameController_235C1G2>();
			game.touchSound = Plain("TouchSound");
			game.failSound = Plain("FailSound");
			game.ui_mouseOver = new[] { Plain("OverTri"), Plain("OverSquare"), Plain("OverCircle") };
			// The lock point sits at the origin and has the same name as the key object.
			game.lockCenterPoint = new[] { new GameObject("KeyTri").transform };
			game.dialogFail = new[] { Plain("Fail") };
			game.dialogSuccess = new[] { Plain("Success") };
			game.dialogEnd = Plain("End");
			var key = new GameObject("KeyTri").AddComponent<Key_235C1G2>();
			key.successKey = Plain("SuccessKey");
			key.baseTransform = new GameObject("Base").transform;
			// The key and its base both start at x 3, away from the lock.
			key.baseTransform.position = key.transform.position = new Vector3(3f, 0f, 0f);

			// Hit, drag and drop are called directly, in the order a real drag would call them.
			game.HitObject(key.transform);
			key.transform.position = new Vector3(0.1f, 0f, 0f);
			game.DragObject(key.transform);  // over the lock: its highlight shows
			Assert.True(game.ui_mouseOver[0].activeSelf);
			key.transform.position = new Vector3(2f, 0f, 0f);
			game.DragObject(key.transform);  // and away from it again
			Assert.False(game.ui_mouseOver[0].activeSelf);
			// Dropped at x 2, away from the lock, the key is refused: no success key shows, and
			// the fail dialog does.
			game.ActionObject(key.transform);

			Assert.False(key.successKey.activeSelf);
			Assert.True(game.dialogFail[0].activeSelf);
		}

		[Fact]
		public void SpotGameShowsTheEndDialogAfterItsThirdStage()
		{
			var root = Plain("Game");
			var game = root.AddComponent<GameController_208C3_1>();
			// Four stages and four stage ends, one more than the three stages played here.
			game.stage = new[] { Plain("S0"), Plain("S1"), Plain("S2"), Plain("S3") };
			game.stageEnd = new[] { Plain("E0"), Plain("E1"), Plain("E2"), Plain("E3") };
			game.waitingDialog = Plain("Waiting");
			game.endDialog = Plain("End");
			root.SetActive(true);
			EngineLoop.Step();  // eSetup -> eStartStage
			EngineLoop.Step();  // the first stage
			// Starts the second and third stages; neither may show the end dialog.
			for (int i = 0; i < 2; i++)
			{
				game.Set_eStartStage();  // as each stage's end does
				EngineLoop.Step();
			}
			Assert.False(game.endDialog.activeSelf);

			game.Set_eStartStage();  // after the third stage
			EngineLoop.Step();
			// The second step gives the game a frame to move from starting a stage to finishing.
			EngineLoop.Step();
			Assert.True(game.endDialog.activeSelf);
		}

		[Fact]
		public void TicketShakerReturnsOnceEveryTicketIsTaken()
		{
			var shaker = Plain("Shaker").AddComponent<e201w3g3_Shaker>();
			shaker.shakeObject = new[] { new GameObject("Ticket0"), new GameObject("Ticket1") };
			// Both tickets are marked taken before the call below, which is the case being
			// checked.
			foreach (var ticket in shaker.shakeObject)
				ticket.AddComponent<e201w3g3_Applebool>().SetBool();  // as a tap on it does

			// The idle check sends ActionStart; it must come back rather than freeze the game.
			Assert.True(System.Threading.Tasks.Task.Run(() => shaker.ActionStart()).Wait(5000));
		}

		[Fact]
		public void TreasureHuntEndsOnlyOnceEveryAnswerIsFound()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0f, 0f, -10f);
			var answers = new[] { new GameObject("Answer0"), new GameObject("Answer1") };
			// The second answer starts 20 units up, off the camera's view, so only the first can
			// be clicked.
			answers[1].transform.position = new Vector3(0f, 20f, 0f);  // out of sight for now
			foreach (var answer in answers)
			{
				answer.tag = "CollisionBox";
				answer.AddComponent<BoxCollider>();
			}
			var game = new GameObject("Game").AddComponent<Controller_ClickMove_E201_w4_treasure>();
			game.actionItem_MoveCam = new GameObject("MoveCam");
			game.actionItem_FindItem = new GameObject("FindItem");
			game.actionItem_FindItemEnding = Plain("FindItemEnding");
			game.actionItem_Ending = Plain("Ending");
			game.interactionItems = new GameObject[0];
			game.answerItems = answers;
			game.temp_CamPos = new GameObject("CamPos");
			game.SetOnClick();
			var center = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);

			// Clicking the same answer twice must not count as finding both answers.
			for (int i = 0; i < 2; i++)
			{
				Click(center);  // the first answer, twice
				game.SetTargetCamera();  // as the camera does on arrival
			}
			Assert.False(game.actionItem_FindItemEnding.activeSelf);

			// The answers swap places, so the centre click now hits the second answer. With both
			// found, the ending item turns on.
			answers[0].transform.position = answers[1].transform.position;
			answers[1].transform.position = Vector3.zero;
			Click(center);
			game.SetTargetCamera();
			Assert.True(game.actionItem_FindItemEnding.activeSelf);
		}

		[Fact]
		public void HippoGameTakesADragOnceItsQuestionAsksForOne()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			// The whole scene sits 100 units down; the grass is 1.5 right of the camera's line of
			// sight.
			cam.transform.position = new Vector3(0f, -100f, -10f);
			var grass = new GameObject("grass_Big");
			grass.transform.position = new Vector3(1.5f, -100f, 0f);
			grass.AddComponent<BoxCollider>();
			var root = Plain("Game");
			root.AddComponent<AudioSource>();
			var game = root.AddComponent<ep202C2_Game_Controller2>();
			game.targetCamera = cam;
			game.hippo = new[] { new GameObject("Hippo0"), new GameObject("Hippo1"), new GameObject("Hippo2") };
			game.stage = new[] { new GameObject("Stage0"), new GameObject("Stage1"), new GameObject("Stage2") };
			game.eat_Animation = new[] { Plain("Eat0"), Plain("Eat1"), Plain("Eat2") };
			game.question_Scene = new[] { Plain("Question0"), Plain("Question1"), Plain("Question2") };
			game.success_Step2_Dialog = Plain("Done");
			game.selectFail = Plain("Fail");
			game.successSound = Plain("SuccessSound");
			game.effect01 = Plain("Effect");
			root.SetActive(true);
			// 1.2 s is enough for the first question scene to come up.
			EngineLoop.Run(1.2f);
			Assert.True(game.question_Scene[0].activeSelf);
			game.Set_eTouchListner();  // as the question scene does once it has asked
			EngineLoop.Run(1f);

			// x 1.5 at depth 10: 640 + 640 * 1.5 / (10 * tan 30° * 16/9) = 733.5 px
			Input.SetMousePosition(new Vector3(733f, Screen.height / 2f, 0f));
			// Press on the grass, drag it to the screen centre, and release, one frame each.
			Input.SetMouseButton(0, true);
			EngineLoop.Step();
			Input.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));  // to the hippo's mouth
			EngineLoop.Step();
			Input.SetMouseButton(0, false);
			EngineLoop.Step();
			// Half a second after the drop, the first hippo's eat animation must be showing.
			EngineLoop.Run(0.5f);
			Assert.True(game.eat_Animation[0].activeSelf);
		}

		// The tunnel choice: a finger put down on the right tunnel and slid slowly over it picks it once, so the
		// ride's sound, started again by the pick, plays on instead of starting again every frame.
		[Fact]
		public void AFingerSlidOverTheRightTunnelPicksItOnce()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			var background = new GameObject("Background").AddComponent<s104C3_background_manager>();
			background.backgroundParent = new GameObject("Road");
			background.se_moving = background.gameObject.AddComponent<AudioSource>();
			// A 5 s clip, so any time past 0.1 s means it played on rather than being restarted
			// from zero.
			background.se_moving.clip = new AudioClip { length = 5f };
			var manager = new GameObject("Manager").AddComponent<s104C3_game_manager>();
			manager.backgroundMgr = background.gameObject;
			manager.icecube_obj = new[] { Plain("IceCube") };
			var game = Plain("TunnelGame").AddComponent<s104C3_tunnel_select_game>();
			game.cam = cam;
			game.manager = manager.gameObject;
			// One object serves as the start, success and fail item.
			game.startActionItem = game.successActionItem = game.failActionItem = Plain("Action");
			game.checkItem = new[] { new GameObject("Tunnel0"), new GameObject("Tunnel1") };
			game.checkItem[0].transform.position = new Vector3(-1.5f, 0f, 10f);
			game.checkItem[1].transform.position = new Vector3(1.5f, 0f, 10f);
			foreach (var tunnel in game.checkItem) tunnel.AddComponent<BoxCollider>();
			manager.controller_game = new[] { game.gameObject, Plain("NextGame") };
			manager.PlayNextStep();  // as the ride's stop marker does
			EngineLoop.Step();

			// The touch begins on Tunnel0's screen point and then moves 1 px per frame for 10
			// frames, staying over it.
			Vector2 right = cam.WorldToScreenPoint(game.checkItem[0].transform.position);
			Input.SetTouches(new Touch { position = right, phase = TouchPhase.Began });
			EngineLoop.Step();
			for (int x = 1; x <= 10; x++)
			{
				Input.SetTouches(new Touch { position = right + new Vector2(x, 0f), phase = TouchPhase.Moved });
				EngineLoop.Step();
			}
			// The pick shows the ice cube. The clip's time shows the sound kept running across
			// those frames.
			Assert.True(manager.icecube_obj[0].activeSelf);
			Assert.True(background.se_moving.time > 0.1f);
		}

		// The penguin stacking game: a shape dragged up the screen goes deeper, but no further than the z scope.
		[Fact]
		public void AShapeDraggedUpTheScreenStopsAtTheZScope()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			var shape = new GameObject("Shape");
			shape.transform.position = new Vector3(0f, -1f, 10f);
			var circle = new GameObject("circle");
			circle.transform.parent = shape.transform;
			circle.transform.localPosition = Vector3.zero;
			circle.AddComponent<BoxCollider>();
			var touch = Plain("TouchController").AddComponent<Touch_Controller_235C3_01>();
			touch.targetCamera = cam;
			touch.game_Controller = Plain("GameController");
			touch.minZaxis = new GameObject("MinZ").transform;
			// MinZ and MaxZ span depths 8 to 20, but scopeMaxZ caps the depth at 12.
			touch.minZaxis.position = new Vector3(0f, -2f, 8f);
			touch.maxZaxis = new GameObject("MaxZ").transform;
			touch.maxZaxis.position = new Vector3(0f, 2f, 20f);
			touch.scopeMaxZ = 12f;
			touch.gameObject.SetActive(true);
			EngineLoop.Step();

			// The press lands on the shape's collider, and the drag goes to 10 px below the top of
			// the screen.
			Input.SetMousePosition(cam.WorldToScreenPoint(shape.transform.position));
			Input.SetMouseButton(0, true);
			EngineLoop.Step();
			Input.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height - 10f, 0f));
			EngineLoop.Step();
			// Dragged that high, the shape would pass 12 if nothing capped it; it is held at
			// exactly 12.
			Assert.Equal(12f, shape.transform.position.z);
		}
	}
}
