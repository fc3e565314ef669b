/*
 * Drives more game components through the same pattern of wire, activate, step: EngineLoop
 * advances time and loads registered scenes, and Input holds simulated touches and mouse state.
 * Outcomes are checked through which objects are active, where transforms end up and what public
 * fields hold. Plain and Plains build inactive placeholder objects, many of which serve only as
 * signals whose activeSelf the asserts read. Tap here sets a Began touch and steps once without
 * clearing it, so tests that need a release set a TouchPhase.Ended touch themselves. Several tests
 * send the entry message a cut-scene or timer would send, and several share one object among
 * fields the test never inspects.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GamesOtherTests : EngineTest
	{
		/// <summary>
		/// The object is returned inactive, so every field can be set before the test switches it
		/// on.
		/// </summary>
		static GameObject Plain(string name)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			return go;
		}

		/// <summary>
		/// Names are the prefix plus the index, so Plains("Dialog", 9) gives Dialog0 to Dialog8,
		/// each inactive.
		/// </summary>
		static GameObject[] Plains(string name, int count)
		{
			var gos = new GameObject[count];
			for (int i = 0; i < count; i++) gos[i] = Plain(name + i);
			return gos;
		}

		/// <summary>
		/// Unlike the other test class's Tap, the Began touch is not cleared. It stays in Input for
		/// later frames until a test sets another touch, such as the Ended touches that follow many
		/// taps here.
		/// </summary>
		static void Tap(Vector2 point)
		{
			Input.SetTouches(new Touch { position = point, phase = TouchPhase.Began });
			EngineLoop.Step();
		}

		[Fact]
		public void MazeIsBuiltBarByBarAndTheActorsRunItUpToTheFirstBox()
		{
			// A cell is a floor below the rays' height; the box and the turn checker are inactive templates.
			var cell = new GameObject("Cell");
			var bottom = new GameObject("Bottom");
			bottom.transform.parent = cell.transform;
			// The floor is a child one unit below the cell's origin and scaled to 2 by 0.1 by 2.
			// The assert on BottomWallSize.z equal to 2 reads that scale back.
			bottom.transform.localPosition = new Vector3(0f, -1f, 0f);
			bottom.transform.localScale = new Vector3(2f, 0.1f, 2f);
			bottom.AddComponent<BoxCollider>();
			bottom.AddComponent<MeshRenderer>();
			// Box and TurnChecker start inactive and are only cloned. The turn checker's small 0.2
			// box keeps its clones from reaching neighbouring cells.
			var obstacle = Plain("Box");
			obstacle.AddComponent<BoxCollider>();
			var turnChecker = Plain("TurnChecker");
			turnChecker.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);

			var escapeObj = Plain("MazeEscapeGameCon");
			var escape = escapeObj.AddComponent<MazeEscapeGameCon_E206_W2>();
			var maker = new GameObject("MazeMakeCon").AddComponent<MazeMakeCon_E206_W3>();
			// A first bar of three cells, two bars in all, and every later bar exactly two cells
			// long, because min and max are both 2.
			maker.firstMazeCellNum = 3;
			maker.mazeMakeNum = 2;
			maker.mazeCellMinNum = 2;
			maker.mazeCellMaxNum = 2;
			maker.maze = new GameObject("Maze");
			maker.cell = cell;
			maker.obstacle = obstacle;
			maker.spaceCell = new GameObject("SpaceCell");
			maker.mazeEscapeGameCon = escapeObj;

			var actor = new GameObject("Pritevio");
			// The actor starts one unit behind the first cell, with a half-unit box.
			actor.transform.position = new Vector3(0f, 0f, -1f);
			actor.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
			actor.AddComponent<Animator>();
			var rig = new GameObject("CamRig");
			var arm = new GameObject("CamArm");
			arm.transform.parent = rig.transform;
			escape.mainCam = new GameObject("MainCam").AddComponent<Camera>();
			escape.mainCam.transform.parent = arm.transform;
			escape.mazeMakeCon = maker;
			escape.actors = new[] { actor };
			escape.camFollowActor = actor;
			// No camera paths or rotations are given, so the test does not depend on camera moves.
			escape.camLCPaths = new LcPath[0];
			escape.camTargetRotationsInPath = new Transform[0];
			escape.camTransInfo = new GameObject("CamTransInfo").transform;
			escape.pathsParent = new GameObject("Paths").transform;
			escape.turnChecker = turnChecker;
			escape.actorMoveSpeed = 2f;
			escape.startCutScene = Plain("Start");
			escape.explainCutScenes = Plains("Explain", 2);
			escape.runningSound = escapeObj.AddComponent<AudioSource>();
			escape.turnSound = escape.runningSound;
			// A tenth of a second is enough for the maker to build both bars and hand over to the
			// escape game.
			EngineLoop.Run(0.1f);

			// A straight first bar of three cells, a turned bar of two, and the maker hands over.
			Assert.Equal(2, maker.cellBarInfoList.Count);
			Assert.Equal(2f, maker.BottomWallSize.z, 3);
			var first = maker.cellBarInfoList[0];
			var second = maker.cellBarInfoList[1];
			// The third cell of the first bar is at z = 6, in line with the 2-unit cell size.
			Assert.Equal(new Vector3(0f, 0f, 6f), first.Cells[2].transform.position);
			// The second bar turns at the first bar's last row: its second cell keeps z = 6 and
			// sits 4 units, two cell widths, off to the side. Only the size of x is checked,
			// because the turn may go either way.
			Assert.Equal(4f, Mathf.Abs(second.Cells[1].transform.position.x), 3);
			Assert.Equal(6f, second.Cells[1].transform.position.z, 3);
			// The box is parented to the first bar's last cell, and the second bar has no box.
			Assert.Equal(first.Cells[2].transform, first.Obstacle.transform.parent);
			Assert.Null(second.Obstacle);
			Assert.False(maker.gameObject.activeSelf);
			Assert.True(escapeObj.activeSelf);
			Assert.True(escape.startCutScene.activeSelf);
			// A turn checker must have been placed under the first bar's last cell, where the bar
			// turns.
			Assert.NotNull(first.Cells[2].transform.Find("TurnChecker"));

			// The actor runs the first bar and stops in front of its box, and the first round is explained.
			escapeObj.SendMessage("RunBegin");
			EngineLoop.Run(3f);
			Assert.True(escape.explainCutScenes[0].activeSelf);
			// The actor must be past z = 2 and still at least half a unit short of the box's z.
			Assert.InRange(actor.transform.position.z, 2f, first.Obstacle.transform.position.z - 0.5f);
		}

		[Fact]
		public void EachSecondPumpShowsTheNextBalloonStageUntilTheAnimalIsDone()
		{
			var root = Plain("BalloonsGame");
			var game = root.AddComponent<MakeAnimalBalloonsGameCon_E110_W2>();
			// One camera serves as both game cameras. The pump sits ten units in front of it with
			// a 4 by 4 box, so the screen centre falls on it.
			game.gameCam02 = new GameObject("GameCam02").AddComponent<Camera>();
			game.gameCam01 = game.gameCam02;
			game.airPump = new GameObject("AirPump");
			game.airPump.transform.position = new Vector3(0f, 0f, 10f);
			game.airPump.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 1f);
			game.animalIndexes = new[] { 0 };
			game.ui_Items = new GameObject[0];
			game.induce_UI_Item_Effs = new GameObject[0];
			game.balloons = new[] { Plain("Balloon0") };
			// One animal with five balloon stages, Stage0 to Stage4.
			game.balloonAnimations = new[] { new GameObjArray { gameObjArray = Plains("Stage", 5) } };
			game.animalDoneScenes = new[] { Plain("Done0") };
			game.waitScenes02 = new GameObject[0];
			game.pumpAnimation = Plain("Pump");
			game.pumpAnimation.AddComponent<CutsceneMgr>().steps = new CutsceneStep[0];
			game.arrowEff = Plain("Arrow");
			game.startScene = Plain("Start");
			game.pumpSound = root.AddComponent<AudioSource>();
			game.balloonBiggerSound = game.pumpSound;
			root.SetActive(true);
			EngineLoop.Step();
			// GameMode02 is picked after the first step.
			root.SendMessage("SettingGame", "GameMode02");

			var stages = game.balloonAnimations[0].gameObjArray;
			var center = new Vector2(Screen.width / 2f, Screen.height / 2f);
			// Worked count: if a stage comes with every second pump, stage k shows at pump 2(k +
			// 1). After 3 pumps only stage 0 (pump 2) is up and stage 1 (pump 4) is not; by pump
			// 10 all five are up.
			for (int pump = 1; pump <= 3; pump++) Tap(center);
			Assert.True(stages[0].activeSelf);
			Assert.False(stages[1].activeSelf);

			for (int pump = 4; pump <= 10; pump++) Tap(center);
			// After ten pumps every stage and the done scene are shown, and the arrow hint is
			// gone.
			Assert.All(stages, s => Assert.True(s.activeSelf));
			Assert.True(game.animalDoneScenes[0].activeSelf);
			Assert.False(game.arrowEff.activeSelf);
		}

		// The bridge scene: the three characters to choose from, and what it shows of each.
		static BridgeController_e204W2 Bridge()
		{
			// Each character has a collider and a set of dialogs: clear, two active colours,
			// choice, default colour and an effect. A wait time of 100 keeps idle prompts out of
			// the test.
			var bridge = Plain("Bridge").AddComponent<BridgeController_e204W2>();
			bridge.Char_Benny = new GameObject("npc_Benny");
			bridge.Char_Isa = new GameObject("npc_Isa");
			bridge.Char_Tico = new GameObject("npc_Tico");
			foreach (var c in new[] { bridge.Char_Benny, bridge.Char_Isa, bridge.Char_Tico }) c.AddComponent<BoxCollider>();
			bridge.Dialog_ClearBenny = Plain("ClearBenny");
			bridge.Dialog_ClearIsa = Plain("ClearIsa");
			bridge.Dialog_ClearTico = Plain("ClearTico");
			bridge.Dialog_ActiveBennyColor = Plains("BennyColor", 2);
			bridge.Dialog_ActiveIsaColor = Plains("IsaColor", 2);
			bridge.Dialog_ActiveTicoColor = Plains("TicoColor", 2);
			bridge.Dialog_ChoiceBenny = Plain("ChoiceBenny");
			bridge.Dialog_ChoiceIsa = Plain("ChoiceIsa");
			bridge.Dialog_ChoiceTico = Plain("ChoiceTico");
			bridge.Dialog_DefaultColorBenny = Plain("DefaultBenny");
			bridge.Dialog_DefaultColorIsa = Plain("DefaultIsa");
			bridge.Dialog_DefaultColorTico = Plain("DefaultTico");
			bridge.Eff_Benny = Plain("EffBenny");
			bridge.Eff_Isa = Plain("EffIsa");
			bridge.Eff_Tico = Plain("EffTico");
			bridge.Dialog_Start01 = Plain("Start01");
			bridge.Dialog_Start02 = Plain("Start02");
			bridge.Dialog_GameEnding = Plain("Ending");
			bridge.waitTime = 100f;
			bridge.gameObject.SetActive(true);
			return bridge;
		}

		// A round of the colour game, the same for every character.
		static GameController_e204W2 Round()
		{
			// Three draw games, one per character. Only Isa's question, answer and reaction arrays
			// are filled, because the test chooses Char_Isa.
			var game = Plain("GameController").AddComponent<GameController_e204W2>();
			game.Draw_Games = Plains("Draw", 3);
			game.Dialog_Start_Benny = Plains("StartBenny", 2);
			game.Dialog_Start_Isa = Plains("StartIsa", 2);
			game.Dialog_Start_Tico = Plains("StartTico", 2);
			game.Dialog_FirstQuestionColors_Isa = Plains("FirstIsa", 6);
			game.Dialog_SecondQuestionColors_Isa = Plains("SecondIsa", 6);
			game.Dialog_Answer_Isa = Plains("AnswerIsa", 2);
			game.Dialog_Reaction_Isa = Plains("ReactionIsa", 6);
			// The select controller lives on the game's own object, and its targetColorIndex is
			// read after the round.
			game.selectController = game.gameObject.AddComponent<SelectController_e204W2>();
			game.Dialog_LoadSceneDialog = Plain("LoadScene");
			game.gameObject.SetActive(true);
			return game;
		}

		[Fact]
		public void BridgeGameCarriesTheChosenCharacterAndItsColourThroughTheSender()
		{
			BridgeController_e204W2 bridge = null;
			GameController_e204W2 round = null;
			EngineLoop.RegisterScene("e204W2_bridge", () => bridge = Bridge());
			EngineLoop.RegisterScene("e204W2_game", () => round = Round());
			// The state sender is created once, before any scene load, and is the only component
			// here that could carry the choice across loads.
			new GameObject("StateSender").AddComponent<StateSender_e204W2>();
			EngineLoop.LoadScene("e204W2_bridge");
			EngineLoop.Step();
			Assert.True(bridge.Dialog_Start01.activeSelf);

			// touchRelease is called directly with Char_Isa, in place of a real touch.
			bridge.touchRelease(bridge.Char_Isa);
			Assert.True(bridge.Dialog_ChoiceIsa.activeSelf);

			EngineLoop.LoadScene("e204W2_game");
			EngineLoop.Step();
			// Draw game 1 and Isa's first start dialog show that the round received index 1, the
			// second of the three characters.
			Assert.True(round.Draw_Games[1].activeSelf);
			Assert.True(round.Dialog_Start_Isa[0].activeSelf);
			round.SendMessage("FirstQuestion");
			// 25 seconds takes the round from its first question to the load-scene dialog.
			EngineLoop.Run(25f);
			Assert.True(round.Dialog_LoadSceneDialog.activeSelf);
			int colour = round.selectController.targetColorIndex;
			Assert.Contains(colour, new[] { 2, 3 });  // Isa's colours, whatever was guessed

			EngineLoop.LoadScene("e204W2_bridge");
			EngineLoop.Step();
			Assert.True(bridge.Dialog_Start02.activeSelf);
			Assert.True(bridge.Dialog_ClearIsa.activeSelf);
			// Worked case: if colour is 3, then 3 - 2 gives ActiveIsaColor[1]. The bridge must
			// show Isa cleared in that colour, with her collider off and Benny untouched.
			Assert.True(bridge.Dialog_ActiveIsaColor[colour - 2].activeSelf);
			Assert.False(bridge.Char_Isa.GetComponent<Collider>().enabled);
			Assert.False(bridge.Dialog_ClearBenny.activeSelf);
		}

		// Fixed steps: the sea game's idle hint counts its ten seconds in fixed steps, and a background that
		// scrolls in FixedUpdate by its speed times Time.deltaTime keeps its speed a second.
		[Fact]
		public void FixedStepsKeepTheGamesTimersAndSpeedsToGameTime()
		{
			var game = Plain("GameController").AddComponent<GameController_010_c3>();
			game.DialogData = Plains("Dialog", 9);
			// One touch box and one wait effect are given, both for the first step.
			game.touchCheckBoxes = new[] { new SecondStepArray { Obj = new[] { Plain("Whale") } } };
			game.effWaits = new[] { new SecondStepArray { Obj = new[] { Plain("WhaleWait") } } };
			game.sndTouchWait = game.gameObject.AddComponent<AudioSource>();
			var background = Plain("Background").AddComponent<LoopBackgrounds>();
			background.targetBackground = new[] { new GameObject("Sky0"), new GameObject("Sky1") };
			// The second sky starts 20 units to the right of the first.
			background.targetBackground[1].transform.localPosition = new Vector3(20f, 0f, 0f);
			background.speed = 3f;
			background.direction = "Left";
			game.gameObject.SetActive(true);
			background.gameObject.SetActive(true);
			EngineLoop.Step();
			game.SendMessage("ActionTouch01");  // as the opening cut ends
			// At speed 3 toward Left, one second moves Sky0 from x = 0 to about 3 × 1 = -3, so the
			// assert allows -3.1 to -2.9.
			EngineLoop.Run(1f);
			Assert.InRange(background.targetBackground[0].transform.localPosition.x, -3.1f, -2.9f);

			// The ten seconds count from ActionTouch01: 1 + 8.9 = 9.9 seconds is still short of
			// the hint, and a further 0.2 seconds (10.1) is past it.
			EngineLoop.Run(8.9f);
			Assert.False(game.DialogData[(int)GameController_010_c3.SCENE_TYPE.AutoWait].activeSelf);
			EngineLoop.Run(0.2f);
			Assert.True(game.DialogData[(int)GameController_010_c3.SCENE_TYPE.AutoWait].activeSelf);
		}

		// The river game: a log carried down the hero's lane by the game's own FixedUpdate stops the river when it
		// reaches the hero (OnTriggerEnter); the hero then steps aside and, parted (OnTriggerExit), the river flows on.
		[Fact]
		public void ALogThatReachesTheHeroStopsTheRiverUntilTheHeroStepsAside()
		{
			var manager = Plain("GameManager").AddComponent<ep202C3_Game_Manager>();
			var log = Plain("Log");
			// The log and the lane both start at z = -5, five units in front of the hero at the
			// origin, and the log runs down the lane.
			log.transform.position = new Vector3(0f, 0f, -5f);  // parked at the lane's start
			log.AddComponent<BoxCollider>();
			log.AddComponent<ep202C3_ConfigMoveObject>();
			manager.object_Log = log;
			manager.object_Log1 = Plain("Log1");
			manager.start_Position = new[] { new GameObject("Lane1") };
			manager.start_Position[0].transform.position = new Vector3(0f, 0f, -5f);
			// The same empty array serves for other animals and rocks, so nothing else enters the
			// lane.
			manager.other_Animal = manager.rock = new GameObject[0];
			manager.failDialog = Plain("Fail");
			var touch = Plain("TouchMgr").AddComponent<ep202C3_Touch_Mgr>();
			// The manager's touch_Mng is a Camera added to the touch manager's object.
			manager.touch_Mng = touch.gameObject.AddComponent<Camera>();
			touch.hero = new GameObject("Tico");
			touch.hero.transform.position = new Vector3(0f, 0.137f, 0f);
			// The hero is a kinematic trigger whose collision listener reports to the manager. The
			// log's plain box entering it is what stops the river.
			touch.hero.AddComponent<BoxCollider>().isTrigger = true;
			touch.hero.AddComponent<Rigidbody>().isKinematic = true;
			touch.hero.AddComponent<ep202C3_Colleder_Listenter>().GameManager = manager.gameObject;
			touch.heroLeaf = new GameObject("Leaf");
			touch.heroPosition = new[] { new GameObject("Left"), new GameObject("Middle"), new GameObject("Right") };
			// Only the left position is moved, to x = -1.5. The middle and right stay at the
			// origin.
			touch.heroPosition[0].transform.position = new Vector3(-1.5f, 0f, 0f);
			touch.touch_Button = Plains("TouchPad", 2);
			touch.move_SE = Plain("MoveSound");
			foreach (var go in new[] { manager.gameObject, log, touch.gameObject }) go.SetActive(true);
			EngineLoop.Step();
			// The log starts moving only on this message.
			manager.SendMessage("Set_Start_Log");  // as the spawn timer does

			// The river is still running at 1.5 seconds and must be stopped by 2.5. Then, with no
			// input from the test, the hero ends at the left spot and the speed is back to 0.04.
			EngineLoop.Run(1.5f);
			Assert.False(manager.failDialog.activeSelf);
			EngineLoop.Run(1f);
			Assert.True(manager.failDialog.activeSelf);
			Assert.Equal(0f, manager._MOVE_SPEED);
			EngineLoop.Run(1.5f);
			Assert.Equal(-1.5f, touch.hero.transform.position.x);
			Assert.Equal(0.04f, manager._MOVE_SPEED);
		}

		// The acorn game: the child's voice makes the character dodge, its collider off, so the acorn falls past
		// it to the ground; the round ends there and the next one drops a new acorn.
		[Fact]
		public void TheAcornFallsPastTheDodgingCharacterToTheGroundAndTheNextRoundStarts()
		{
			var manager = Plain("GameManager").AddComponent<e102w2_GameManager>();
			var acorn = new GameObject("Acorn");
			// The acorn starts five units up as a small kinematic trigger, with a listener on it.
			acorn.transform.position = new Vector3(0f, 5f, 0f);  // up in the tree
			var acornBox = acorn.AddComponent<BoxCollider>();
			acornBox.size = new Vector3(0.2f, 0.2f, 0.2f);
			acornBox.isTrigger = true;
			acorn.AddComponent<Rigidbody>().isKinematic = true;
			var listener = acorn.AddComponent<e102w2_ColliderListener>();
			var input = Plain("InputManager").AddComponent<e102w2_InputManager>();
			manager.acorn = input.acorn = acorn;
			manager.f_sound = Plain("FailSound");
			// One placeholder stands for four action items and another for both sound scenes.
			manager.FailActionItem = manager.TimeWaitActionItem = listener.TimeWaitActionItem = listener.originSpeedActionItem = Plain("ActionItem");
			input.SuccessActionItem = input.TimeWaitActionItem = input.TouchScreenActionItem = manager.FailActionItem;
			input.InputSoundscene = listener.InputSoundCutscene = Plain("SoundScene");
			input.m_sound = Plain("Sound");
			input.cutscene = Plains("Dodge", 3);
			input.mgr = listener.Mgr = manager.gameObject;
			listener.InputMgr = input.gameObject;
			input.tico = new GameObject("Tico");
			input.ticoPosition = new[] { new GameObject("P0"), new GameObject("P1"), new GameObject("P2") };
			// Three spots at x = -2, 0 and 2, all at y = -1.5, the hero's height.
			for (int i = 0; i < 3; i++) input.ticoPosition[i].transform.position = new Vector3(2f * i - 2f, -1.5f, 0f);
			input.ticocollider = new GameObject("collider_tico");
			input.ticocollider.transform.parent = input.tico.transform;
			// The hero's collider is a child box 0.4 high on a hero placed at the middle spot,
			// under the acorn's path.
			input.ticocollider.AddComponent<BoxCollider>().size = new Vector3(1f, 0.4f, 1f);
			input.tico.transform.position = new Vector3(0f, -1.5f, 0f);  // in the middle
			// The ground is a box scaled to 10 by 1 by 10 at y = -2.2, so its top face is at y =
			// -1.7, below the hero.
			var ground = new GameObject("Cube");
			ground.transform.position = new Vector3(0f, -2.2f, 0f);
			ground.transform.localScale = new Vector3(10f, 1f, 10f);
			ground.AddComponent<BoxCollider>();
			manager.gameObject.SetActive(true);
			input.gameObject.SetActive(true);
			EngineLoop.Run(0.5f);
			Assert.InRange(acorn.transform.position.y, -0.87f, -0.85f);  // 0.002 a fixed step
			// The voice message is sent only after the acorn is half a second into its fall.
			input.SendMessage("soundInputOn");  // as the sound scene does on the child's voice

			// Eight seconds later the acorn is gone and no fail sound was played. The dodge, with
			// the hero's collider off, let the acorn reach the ground.
			EngineLoop.Run(8f);
			Assert.False(acorn.activeSelf);
			Assert.False(manager.f_sound.activeSelf);
			EngineLoop.Run(2f);
			Assert.True(acorn.activeSelf);
			// Two seconds on, an acorn is back within the band of -0.9 to -0.8, the same band the
			// first acorn was in half a second after the start.
			Assert.InRange(acorn.transform.position.y, -0.9f, -0.8f);
		}

		// The catch game: a ball that flew as a trigger and lands on the floor as a solid body hits the floor
		// (OnCollisionEnter); the dropped ball is carried off and removed.
		[Fact]
		public void ABallThatLandsOnTheFloorIsCarriedOff()
		{
			var floor = new GameObject("Floor");
			// The floor is a box scaled to 10 by 1 by 10 at the origin, so its top face is at y =
			// 0.5, below the arrival point at 0.8.
			floor.transform.localScale = new Vector3(10f, 1f, 10f);
			floor.AddComponent<BoxCollider>();
			floor.AddComponent<e208w201_FloorTrigger>();
			// The ball is an inactive template with a core child that is a kinematic trigger
			// sphere. The test finds the thrown copy by its clone name.
			var ball = Plain("Ball");
			var thrown = ball.AddComponent<e208w201_Ball>();
			thrown.core = new GameObject("Core");
			thrown.core.transform.parent = ball.transform;
			thrown.core.AddComponent<SphereCollider>().isTrigger = true;
			thrown.core.AddComponent<Rigidbody>().isKinematic = true;
			thrown.arrivalTransform = new[] { new GameObject("Arrival").transform };
			thrown.arrivalTransform[0].position = new Vector3(0f, 0.8f, 0f);
			thrown.controller = new GameObject("Controller");
			var creator = new GameObject("Creator").AddComponent<e208w201_BallCreator>();
			creator.ball = ball;
			creator.createTransform = new GameObject("Hand").transform;
			// The throw starts at (0, 3, 5), above and in front of the arrival point.
			creator.createTransform.position = new Vector3(0f, 3f, 5f);
			EngineLoop.Step();
			creator.SendMessage("Create");  // as the game throws

			EngineLoop.Run(1.5f);
			// Unity names an instantiated copy after its source plus "(Clone)".
			GameObject landed = GameObject.Find("Ball(Clone)");
			Assert.Equal(0.8f, landed.transform.position.y, 3);
			EngineLoop.Run(4f);
			// Unity's overloaded == reports a destroyed object as equal to null even while the C#
			// reference still holds it, so this compares with == rather than Assert.Null.
			Assert.True(landed == null);
		}

		// The sorting game: a finger's tap on a toy is read by the toy, which reads the mouse, and marks it with
		// an arrow; a tap on the toy box, which reads touches, sorts it and the arrow goes.
		[Fact]
		public void AFingerIsReadAsTheMouseByTheToyAndAsATouchByTheBox()
		{
			var cam = Cam();
			var game = Plain("Mgr").AddComponent<Controller_classify_game>();
			// One success action item and two sort targets. The box's index of 1 selects the
			// second target.
			game.successActionItem = new[] { new GameObject("Success0") };
			game.item = Plains("Item", 2);
			game.tutorialActionItem = Plains("Tutorial", 2);
			game.startActionItem = new GameObject("StartAction");
			game.touchWait = Plain("TouchWait");
			var toy = new GameObject("Object_benny");
			toy.transform.position = new Vector3(-2f, 0f, 0f);
			toy.AddComponent<BoxCollider>();
			var check = toy.AddComponent<Check_item_S202_C1>();
			check.minigameMgr = game;
			check.checkItem = toy;
			check.cam = cam;
			check.arrow = new GameObject("Particle");
			// One object is both the arrow's parent and its point. The arrow clone shows up as
			// Particle(Clone).
			check.particleParent = check.particlePoint = new GameObject("ArrowPoint");
			check.touchSound = toy.AddComponent<AudioSource>();
			var box = new GameObject("ToyBox");
			box.transform.position = new Vector3(2f, 0f, 0f);
			box.AddComponent<BoxCollider>();
			var boxCheck = box.AddComponent<Check_success_box_S202_C1>();
			boxCheck.minigameMgr = game;
			boxCheck.index = 1;
			boxCheck.checkItem = box;
			boxCheck.cam = cam;
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			game.SendMessage("GameStart");  // as the opening cut ends

			// Each pass is a Began frame through Tap, then an Ended frame. After the toy pass an
			// arrow clone must exist; after the box pass none may remain.
			foreach (GameObject target in new[] { toy, box })
			{
				Vector2 point = cam.WorldToScreenPoint(target.transform.position);
				Tap(point);
				Input.SetTouches(new Touch { position = point, phase = TouchPhase.Ended });
				EngineLoop.Step();
				Assert.Equal(target == toy, GameObject.Find("Particle(Clone)") != null);
			}
		}

		/// <summary>
		/// The class stands in for the game controller and counts SuccessPaint messages, which
		/// reach this private method through SendMessage.
		/// </summary>
		class PaintGame : MonoBehaviour
		{
			public int successes;
			void SuccessPaint() { successes++; }
		}

		// The 3D painter: a stroke on the object, then the finger lifts; the covered pixels are counted once and
		// the game hears of the success once.
		[Fact]
		public void A3DPainterReportsAPaintedObjectOnceForOneRelease()
		{
			var cam = Plain("Camera");
			cam.AddComponent<Camera>();
			var target = new GameObject("Wall");
			// The wall sits ten units ahead with a mesh collider and renderer, under the screen
			// centre used below.
			target.transform.position = new Vector3(0f, 0f, 10f);
			target.AddComponent<MeshCollider>();
			target.AddComponent<MeshRenderer>();
			var painter = cam.AddComponent<Painter_3D>();
			painter.objectToBePainted = target;
			painter.baseTexture_Tex = new Texture2D(8, 8);
			painter.brushTexture = new Texture2D(2, 2);
			// i % 2 and i / 2 walk the 2 by 2 brush as (0,0), (1,0), (0,1), (1,1), so every brush
			// pixel is white.
			for (int i = 0; i < 4; i++) painter.brushTexture.SetPixel(i % 2, i / 2, Color.white);
			painter.colour = Color.red;
			painter.brushOpacity = 1f;
			painter.enableTough = painter.isSuccessCheck = true;
			painter.nSpeed = 2;
			var game = new GameObject("GameController").AddComponent<PaintGame>();
			painter.gameController = game.gameObject;
			cam.SetActive(true);

			// The mouse is held at the screen centre for 0.2 seconds, released, and run for 0.2
			// more. Exactly one success is expected for the one release.
			Input.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
			Input.SetMouseButton(0, true);
			EngineLoop.Run(0.2f);
			Input.SetMouseButton(0, false);
			EngineLoop.Run(0.2f);
			Assert.Equal(1, game.successes);
		}

		// The picking game: an item tapped again counts once, so the game ends only when every item is picked.
		[Fact]
		public void AnItemTappedAgainCountsOnceAndTheGameEndsWhenEveryItemIsPicked()
		{
			var cam = Cam();
			var game = Plain("TouchManager").AddComponent<E101W1_TouchManager>();
			game.cam = cam;
			// Three apples at x = -2, 0 and 2, each with a box and a kinematic Rigidbody.
			game.checkItem = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				game.checkItem[i] = new GameObject("Apple" + i);
				game.checkItem[i].transform.position = new Vector3(2f * i - 2f, 0f, 0f);
				game.checkItem[i].AddComponent<BoxCollider>();
				game.checkItem[i].AddComponent<Rigidbody>().isKinematic = true;
			}
			game.boots = new GameObject("Boots");
			// One object serves as three action items. The end scene has its own object, which is
			// the one read.
			game.successActionItem = game.waitActionItem = game.countActionItem = new GameObject("ActionItem");
			game.endActionItem = new GameObject("EndAction");
			game.endActionItem.AddComponent<RandomShowScene>().scene = new[] { Plain("End") };
			game.touchWaitEffect = new GameObject[0];
			game.successEffect = Plain("SuccessEffect");
			game.gameObject.SetActive(true);
			EngineLoop.Step();

			// The taps go to apples 0, 0, 0 and 1, only two different apples, so the end scene
			// must still be closed.
			foreach (int i in new[] { 0, 0, 0, 1 }) Tap(cam.WorldToScreenPoint(game.checkItem[i].transform.position));
			GameObject end = game.endActionItem.GetComponent<RandomShowScene>().scene[0];
			Assert.False(end.activeSelf);
			// The third different apple completes the set and the end scene opens.
			Tap(cam.WorldToScreenPoint(game.checkItem[2].transform.position));
			Assert.True(end.activeSelf);
		}

		// The battery game: when the first drawer's batteries are all changed, the stage-clear line for that
		// first drawer plays.
		[Fact]
		public void TheFirstDrawerChangedPlaysTheFirstStageClearLine()
		{
			var se = new GameObject("SEManager").AddComponent<EP232_C3_SEManager>();
			se.CS_StageClearCount = Plains("StageClear", 3);
			var game = new GameObject("GameManager").AddComponent<EP232_C3_GameManager>();
			game.SEManager = se.gameObject;
			// The drawer stays inactive. It only gives the game a link, and its EndChangeBattery
			// is called directly.
			var drawer = Plain("Drawer0").AddComponent<EP232_C3_BatteryDrawer>();
			drawer.GameManager = game.gameObject;
			game.BatteryDrawers = new[] { drawer.gameObject };
			// One step so the SE manager and game manager have started before the drawer reports.
			EngineLoop.Step();

			drawer.EndChangeBattery();  // as the drawer does once its last battery is in
			Assert.True(se.CS_StageClearCount[0].activeSelf);
		}

		// The thorn game: a thorn once pulled out is done; swiping the same thorn again neither hides another
		// scar nor clears the game.
		[Fact]
		public void APulledThornCannotBePulledAgainToClearTheGame()
		{
			var cam = new GameObject("UICamera").AddComponent<Camera>();
			cam.transform.position = new Vector3(0f, 0f, -10f);
			var game = Plain("MiniGameManager").AddComponent<EP230_C2_MiniGameManager>();
			game.MainCamera = new GameObject("MainCamera");
			game.SecondCameraPosition = new GameObject("SecondView").transform;
			game.CS_Guides = Plains("Guide", 2);
			game.CS_Clear = Plain("Clear");
			game.CS_Hints = Plains("Hint", 1);
			game.CS_Success = Plains("Success", 1);
			game.GuideHand = Plain("GuideHand");
			game.Dragon = new GameObject("Dragon");
			game.Thorns = new GameObject[6];
			game.Scars = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				game.Thorns[i] = new GameObject("Thorn" + i);
				// Six thorns at x = 1.5i - 4, that is -4, -2.5, -1, 0.5, 2 and 3.5, each tagged
				// CollisionBox.
				game.Thorns[i].transform.position = new Vector3(1.5f * i - 4f, 0f, 0f);
				game.Thorns[i].AddComponent<BoxCollider>();
				game.Thorns[i].tag = "CollisionBox";
				// The scars are active from the start, and the asserts read which of them have
				// been hidden.
				game.Scars[i] = new GameObject("Scar" + i);
			}
			game.Eff_Touch = Plains("TouchEff", 6);
			game.Eff_Clear = Plain("ClearEff");
			// One object with one AudioSource serves as all three sounds.
			game.SE_Touch = game.SE_Clear = game.SE_Thorn = new GameObject("Sound");
			game.SE_Touch.AddComponent<AudioSource>();
			game.UICamera = cam;
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			// Each guide is closed by hand, with time between them, before any swipe.
			game.CS_Guides[0].SetActive(false);  // as each guide cut does when it ends
			EngineLoop.Run(1.1f);
			game.CS_Guides[1].SetActive(false);
			EngineLoop.Step();

			Vector2 point = cam.WorldToScreenPoint(game.Thorns[0].transform.position);
			// Thorn 0 is swiped six times: Began on it, Moved 20 pixels up, Ended there, then five
			// seconds. Only one scar may go, Scars[5], and the clear cut must not play.
			for (int pull = 0; pull < 6; pull++)
			{
				Tap(point);
				Input.SetTouches(new Touch { position = point + new Vector2(0f, 20f), phase = TouchPhase.Moved });
				EngineLoop.Step();
				Input.SetTouches(new Touch { position = point + new Vector2(0f, 20f), phase = TouchPhase.Ended });
				EngineLoop.Run(5f);
			}
			Assert.False(game.Scars[5].activeSelf);
			Assert.True(game.Scars[4].activeSelf);
			Assert.False(game.CS_Clear.activeSelf);
		}

		// The xylophone game: the first round is set up as the game starts, even where the controller starts
		// before its data manager: the correct example and a wrong one are placed.
		[Fact]
		public void TheFirstXylophoneRoundIsSetUpWhenTheControllerStartsFirst()
		{
			// The controller is switched on before the data manager, which the test title names as
			// the case under test.
			var game = Plain("ControllerGame").AddComponent<Ep139C201_ControllerGame>();
			game.actionItemPlayer = new GameObject("ActionItemPlayer");
			var data = Plain("GameDataManager").AddComponent<Ep139C201_GameDataManager>();
			game.gameDataManager = data.gameObject;
			data.example = Plains("Example", 4);
			foreach (GameObject example in data.example) example.AddComponent<MeshRenderer>();
			// Two attach points, and the assert expects exactly two examples under the UI
			// transform after the first round is set up.
			data.attachPos = new[] { new GameObject("Attach0").transform, new GameObject("Attach1").transform };
			data.uiTransform = new GameObject("UI").transform;
			game.gameObject.SetActive(true);
			data.gameObject.SetActive(true);
			EngineLoop.Run(0.1f);

			Assert.Equal(2, data.uiTransform.childCount);
			// The correct example is found by the name of its clone, as Unity gives it, and must
			// be one of the two children.
			string correct = data.example[data.GetCurIndex()].name + "(Clone)";
			Assert.True(data.uiTransform.GetChild(0).name == correct || data.uiTransform.GetChild(1).name == correct);
		}

		// The magnet game: an iron object held to the magnet is pulled in and then shown at the centre.
		[Fact]
		public void AnIronObjectPulledByTheMagnetIsShownAtTheCentre()
		{
			var manager = new GameObject("GameManager").AddComponent<EP240_C1_GameManager>();
			var magnet = new GameObject("Magnet").AddComponent<EP240_C1_Magnet>();
			// The magnet is a kinematic trigger at the origin, and the iron box half a unit off
			// overlaps it from the first step.
			magnet.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			magnet.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			magnet.GMManager = manager.gameObject;
			magnet.PullPosition = new GameObject("PullPosition");
			magnet.PullPosition.transform.position = new Vector3(0f, 1f, 0f);
			magnet.Eff_Force = Plain("Force");
			magnet.SE_PullObj = new GameObject("PullSound");
			magnet.SE_PullObj.AddComponent<AudioSource>();
			var iron = new GameObject("iron01");
			iron.transform.position = new Vector3(0.5f, 0f, 0f);  // held against the magnet
			iron.AddComponent<BoxCollider>();
			manager.IronObjects = new[] { iron };
			// The basket entry carries the same name as the iron object.
			manager.BasketObjects = new[] { Plain("iron01") };
			manager.FailObjects = new GameObject[0];
			manager.MagnetObj = magnet.gameObject;
			manager.MagnetDefaultPosition = new GameObject("MagnetDefault");
			manager.CenterPosition = new GameObject("Center");
			manager.CenterPosition.transform.position = new Vector3(0f, 3f, 0f);
			manager.SEManager = new GameObject("SEManager");
			manager.Eff_Success = Plain("Success");

			// All the objects here were created active, so the run needs no SetActive. After five
			// seconds the iron must sit exactly at the centre.
			EngineLoop.Run(5f);
			Assert.Equal(new Vector3(0f, 3f, 0f), iron.transform.position);
		}

		// The song's ball game: a tap beside the balls leaves the game listening, so the next tap on a ball
		// bounces it.
		[Fact]
		public void ATapBesideTheBallsLeavesTheSongListeningForTheNextTap()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			// The game gets no camera field, only this camera tagged MainCamera, ten units back.
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0f, 0f, -10f);
			var ball = new GameObject("Ball");
			// The ball is a unit box at the origin tagged TargetPoint. The point (3, 3, 0) of the
			// first tap lies outside it.
			ball.tag = "TargetPoint";
			ball.AddComponent<BoxCollider>();
			var game = Plain("GameController").AddComponent<GameController_e104_w3_song_2>();
			game.Actions = Plains("Bounce", 2);
			game.ObjectBalls = Plains("BallShown", 2);
			game.effectTouch = Plain("TouchEffect");
			game.sndTouch = game.gameObject.AddComponent<AudioSource>();
			game.waitTouchTime = 1f;
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			game.SendMessage("ActionStart");  // as the song's cut does

			Tap(cam.WorldToScreenPoint(new Vector3(3f, 3f, 0f)));
			Tap(cam.WorldToScreenPoint(ball.transform.position));
			// Either of the two bounce actions counts.
			Assert.Contains(game.Actions, a => a.activeSelf);
		}

		// The bus game's dot stage: once its demo dots are used up the hints stop and the brush is shown
		// again, so the child's tap on a pan still stamps a dot.
		[Fact]
		public void AfterTheLastDemoDotTheChildsTapStillStampsADot()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0f, 0f, -10f);
			var game = Plain("GameController").AddComponent<GameController_008_c3_game>();
			game.GameCamera = cam;
			game.DialogData = Plains("Dialog", 18);
			// Each dialog's cut-scene has no steps, which the comment on that line explains.
			foreach (var dialog in game.DialogData) dialog.AddComponent<CutsceneMgr>().steps = new CutsceneStep[0];  // each ends as it opens
			game.EffHandTouch = Plains("Hand", 2);
			game.sndDrawDot = game.gameObject.AddComponent<AudioSource>();
			var brush = new GameObject("Brush");
			brush.AddComponent<ActorChar>();
			var pen = new GameObject("Pen");
			// The brush holds a pen, and the pen a tip with a renderer.
			pen.transform.parent = brush.transform;
			var tip = new GameObject("Tip");
			tip.transform.parent = pen.transform;
			tip.AddComponent<MeshRenderer>();
			game.drawBrushes = new[] { brush, Plain("LineBrush") };
			game.drawPan = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				game.drawPan[i] = new GameObject("Pan" + i);
				game.drawPan[i].tag = "TargetPoint";
				// Pans at x = -3, 0 and 3, tagged TargetPoint. The one demo point goes to pan 1,
				// the centre.
				game.drawPan[i].transform.position = new Vector3(3f * i - 3f, 0f, 0f);
				game.drawPan[i].AddComponent<BoxCollider>();
			}
			game.Dots = Plains("Dot", 3);
			game.autoDotPoints = new[] { new GameObject("DemoPoint").transform };
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			game.SendMessage("GameStart");

			// 17 seconds of no input reach the prompt and the single demo dot, which ends up a
			// child of pan 1.
			EngineLoop.Run(17f);  // idle: a prompt, then the one demo dot
			Assert.Equal(1, game.drawPan[1].transform.childCount);
			EngineLoop.Run(16f);  // idle again: a prompt, then no demo is left
			Vector2 point = cam.WorldToScreenPoint(game.drawPan[0].transform.position);
			Tap(point);
			Input.SetTouches(new Touch { position = point, phase = TouchPhase.Ended });
			// After the Began and Ended frames and 1.5 seconds, pan 0 must hold one dot, so the
			// brush still answers the child.
			EngineLoop.Run(1.5f);
			Assert.Equal(1, game.drawPan[0].transform.childCount);
		}

		// The colour cannon game: the child fires the cannon of the ball at the front of the rack each time,
		// the rack brings up the next ball in turn, and eight right shots end the game.
		[Fact]
		public void FiringTheCannonOfTheFrontBallEachTimeEndsTheCannonGame()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			var game = Plain("GameController").AddComponent<GameController_e204W4G2>();
			game.targetCamera = cam;
			game.maxPlayCount = 8;
			game.Color_balls = Plains("Ball", 4);
			// Four colour balls, each with a kinematic Rigidbody.
			foreach (var ball in game.Color_balls) ball.AddComponent<Rigidbody>().isKinematic = true;
			game.ball_Pos = new Transform[4];
			game.LookPos = new Transform[4];
			game.touchTargetNameList = new string[4];
			var cannons = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				game.ball_Pos[i] = new GameObject("BallPos" + i).transform;
				game.ball_Pos[i].position = new Vector3(i - 1.5f, -3f, 10f);
				game.LookPos[i] = new GameObject("Look" + i).transform;
				// Cannons are named "0_Cannon" to "3_Cannon" at x = -4.5, -1.5, 1.5 and 4.5, and
				// the name list holds exactly those names.
				cannons[i] = new GameObject(i + "_Cannon");
				cannons[i].transform.position = new Vector3(3f * i - 4.5f, 2f, 10f);
				cannons[i].AddComponent<BoxCollider>();
				game.touchTargetNameList[i] = cannons[i].name;
			}
			game.Dialog_Start = Plain("Start");
			game.Dialog_Success = Plains("Success", 4);
			game.Dialog_Fail = Plains("Fail", 2);
			game.Dialog_Ending = Plain("Ending");
			game.Dialog_Action = Plains("Action", 4);
			game.Eff_CorrectAction = Plains("Correct", 4);
			game.Eff_CanonAction = Plains("CanonEff", 4);
			game.Eff_WaitAction = Plains("WaitEff", 3);
			game.Dialog_Waits = Plains("Wait", 2);
			game.Snd_Success = game.Snd_Fail = game.Snd_BollDrop = game.gameObject.AddComponent<AudioSource>();
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			game.SendMessage("GameStart");  // as the opening cut ends

			for (int shot = 0; shot < 8; shot++)
			{
				// The character after "Ball" gives the colour. For "Ball2(Clone)", name[4] is '2',
				// and '2' - '0' gives cannon 2. This holds only while indexes stay single digits.
				int colour = game.Stack_Color_ball[0].name[4] - '0';  // "Ball2(Clone)"
				Vector2 point = cam.WorldToScreenPoint(cannons[colour].transform.position);
				Tap(point);
				Input.SetTouches(new Touch { position = point, phase = TouchPhase.Ended });
				// Each shot is a Began frame, an Ended frame and 1.2 seconds for the rack to bring
				// up its next ball.
				EngineLoop.Run(1.2f);
			}
			EngineLoop.Run(1f);
			Assert.True(game.Dialog_Ending.activeSelf);
			// After eight shots and one more second the ending shows and no fail dialog is open.
			Assert.DoesNotContain(game.Dialog_Fail, d => d.activeSelf);
		}

		[Fact]
		public void AnimalHouseGameStartsAndEndsWithOneHouseCarriedOver()
		{
			// Only the parrot's house was built in the earlier scene; the kitty and the puppy keep their dummies.
			var carried = new GameObject("SavedParrotHouse");
			// The carried house is tagged DontDestroyObject and sits at the origin.
			carried.tag = "DontDestroyObject";
			carried.AddComponent<BoxCollider>();
			var root = Plain("MatchGame");
			var game = root.AddComponent<MatchAnimalHouseGameCon_E110_W1>();
			game.gameCam = new GameObject("GameCam").AddComponent<Camera>();
			game.cam2D = game.gameCam;
			game.dummyHouses = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				game.dummyHouses[i] = new GameObject("DummyHouse" + i);
				// The dummy houses are tagged UFO at x = -3, 0 and 3, ten units ahead.
				game.dummyHouses[i].tag = "UFO";
				game.dummyHouses[i].transform.position = new Vector3(3f * (i - 1), 0f, 10f);
				game.dummyHouses[i].AddComponent<BoxCollider>();
			}
			game.animalIndex = new[] { 0, 1, 2 };
			game.animalStartScenes = Plains("AnimalStart", 3);
			game.animalMoveToDestScenes = Plains("MoveToDest", 3);
			game.induceEffs = Plains("Induce", 3);
			game.successTouchEffs = Plains("TouchEff", 3);
			game.successEffArray01 = Plains("Star", 1);
			game.successEffArray02 = Plains("Success", 1);
			game.startScene = Plain("Start");
			game.endScene = Plain("End");
			game.waitScenes = Plains("Wait", 1);
			game.successScenes = Plains("SuccessScene", 1);
			game.failScenes = Plains("Fail", 1);
			game.successSound = root.AddComponent<AudioSource>();
			game.failSound = game.successSound;
			root.SetActive(true);
			EngineLoop.Step();
			Assert.True(game.startScene.activeSelf);

			// Each animal in turn is matched to its house, the parrot to the carried-over one.
			for (int round = 0; round < 3; round++)
			{
				// Each round the test reads which start scene opened, closes it as its cut would,
				// sends GameSetting, and taps the matching house, using the carried object for
				// animal 1.
				root.SendMessage("PlayAnimalIndexScene");
				int animal = System.Array.FindIndex(game.animalStartScenes, s => s.activeSelf);
				game.animalStartScenes[animal].SetActive(false);
				root.SendMessage("GameSetting");
				Tap(game.gameCam.WorldToScreenPoint((animal == 1 ? carried : game.dummyHouses[animal]).transform.position));
				Assert.True(game.animalMoveToDestScenes[animal].activeSelf);
			}
			// One more PlayAnimalIndexScene after the three rounds must bring the end scene.
			root.SendMessage("PlayAnimalIndexScene");
			Assert.True(game.endScene.activeSelf);
		}

		[Fact]
		public void EveryJellyBeanDropsAndTheTubeEmpties()
		{
			var tube = new GameObject("TubeBeans");
			// The tube holds four placeholder beans as children.
			for (int i = 0; i < 4; i++) new GameObject("TubeBean" + i).transform.parent = tube.transform;
			var droper = new GameObject("Droper").AddComponent<JellyBeanDroper>();
			for (int i = 0; i < 4; i++)
			{
				var bean = Plain("Bean" + i);
				bean.AddComponent<Rigidbody>();
				// Four inactive beans with Rigidbodies hang under the dropper.
				bean.transform.parent = droper.transform;
			}
			droper.tubeBean = tube;
			droper.dropDelay = 0.1f;
			droper.Snd_Drop = droper.gameObject.AddComponent<AudioSource>();
			EngineLoop.Step();

			droper.dropTrigger();
			// One second covers four drops at 0.1 seconds apart. Afterwards every bean under the
			// dropper must be active and using gravity, and the tube must be empty.
			EngineLoop.Run(1f);
			foreach (Transform bean in droper.transform) Assert.True(bean.gameObject.activeSelf && bean.rigidbody.useGravity);
			Assert.Equal(0, tube.transform.childCount);
		}

		[Fact]
		public void APianoKeyStaysDownWhileTheFingerRestsOnIt()
		{
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var key = new GameObject("Key");
			key.transform.position = new Vector3(0f, 0f, 10f);
			key.AddComponent<BoxCollider>();
			key.AddComponent<PianoKey>();
			var keyboard = new GameObject("Keyboard").AddComponent<InstrumentsMultiTouch>();
			keyboard.cam = cam;
			EngineLoop.Step();
			keyboard.SendMessage("ActionStart");

			Vector2 point = cam.WorldToScreenPoint(key.transform.position);
			// The Began touch is left in place through the whole run, standing for a finger
			// resting on the key.
			Input.SetTouches(new Touch { position = point, phase = TouchPhase.Began });
			EngineLoop.Run(1f);  // the finger rests on the key
			// A pressed key sits 0.02 in from its rest depth of 10, and after the Ended touch it
			// is back at 10.
			Assert.Equal(9.98f, key.transform.localPosition.z, 3);
			Input.SetTouches(new Touch { position = point, phase = TouchPhase.Ended });
			EngineLoop.Run(1f);
			Assert.Equal(10f, key.transform.localPosition.z, 3);
		}

		[Fact]
		public void TwoAcornsCaughtTogetherEndTheRoundOnce()
		{
			var root = Plain("RacingGame");
			var game = root.AddComponent<RacingGameCon_116_C1>();
			// Two rounds, each needing two acorns.
			game.successNums = new[] { 2, 2 };
			game.startCutScenes = Plains("Start", 2);
			game.successCutScenes = Plains("Success", 2);
			game.successReaction = Plains("Reaction", 2);
			game.ticoCar = new GameObject("TicoCar");
			var carCollider = new GameObject("ticocar_collider");
			carCollider.transform.parent = game.ticoCar.transform;
			carCollider.AddComponent<BoxCollider>();
			game.characters = Plains("Character", 4);
			game.characters[1].AddComponent<AudioSource>();
			// Eight sources for the game's sound effects.
			game.soundEffs = new AudioSource[8];
			for (int i = 0; i < 8; i++) game.soundEffs[i] = root.AddComponent<AudioSource>();
			var loop = Plain("BGLoop");
			// The background loop has no pieces and is switched on before the game.
			loop.AddComponent<BGLoop>().bgs = new Transform[0];
			loop.SetActive(true);
			game.bgLoopItem = loop;
			game.bgBounds = new GameObject[0];
			game.waitCutScene = Plain("Wait");
			game.acorn = Plain("Acorn");
			game.itembacks = Plains("ItemBack", 2);
			// Each item back gets slots named Acorn01 and Acorn02 with renderers.
			foreach (GameObject back in game.itembacks)
				for (int i = 1; i <= 2; i++)
				{
					var slot = new GameObject("Acorn0" + i);
					slot.AddComponent<MeshRenderer>();
					slot.transform.parent = back.transform;
				}
			root.SetActive(true);
			EngineLoop.Step();
			root.SendMessage("SetCurrentItemBack");

			// Both acorns of the round reach the car in the same moment.
			for (int i = 0; i < 2; i++)
			{
				// Both acorns reach OccurCollision in the same frame, with no step between them.
				var caught = new GameObject("Acorn(Clone)");
				caught.AddComponent<BoxCollider>();
				root.SendMessage("OccurCollision", caught);
			}
			EngineLoop.Run(1.5f);
			// The reactions are closed by hand, as their cuts would close them. Only the first
			// success cut may then show.
			foreach (GameObject reaction in game.successReaction) reaction.SetActive(false);
			EngineLoop.Run(0.5f);
			Assert.True(game.successCutScenes[0].activeSelf);
			Assert.False(game.successCutScenes[1].activeSelf);
		}

		[Fact]
		public void ACloudTappedWhileAPhotonFliesStaysInTheSky()
		{
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var root = Plain("RaiseTreeGame");
			var game = root.AddComponent<RaiseTreeGameCon_S106_C2>();
			game.cam = cam;
			game.photon = new GameObject("photon");
			// The photon template starts at z = -50.
			game.photon.transform.position = new Vector3(0f, 0f, -50f);
			game.photon.AddComponent<BoxCollider>();
			Transform[] path = { new GameObject("From").transform, new GameObject("To").transform };
			path[0].position = new Vector3(-2f, 0f, 10f);
			path[1].position = new Vector3(2f, 0f, 10f);
			// One two-point path, from x = -2 to x = 2 ten units ahead, serves as all three photon
			// paths.
			game.photonPath01 = game.photonPath02 = game.photonPath03 = path;
			game.photonDestinationPos = new GameObject("Tree").transform;
			game.photonDestinationPos.position = new Vector3(0f, 4f, 10f);
			game.photonTouchEff = Plain("TouchEff");
			game.tutorialTouchInduceEff = Plain("Induce");
			game.photonClonesParent = new GameObject("Photons").transform;
			// One placeholder serves as three action items.
			game.photonStartActionItem = game.reactionItem = game.rainSuccessActionItem = Plain("Action");
			game.photonTouchSound = root.AddComponent<AudioSource>();
			game.rainCloud = new GameObject("RainCloud");
			game.rainCloud.transform.position = new Vector3(0f, -3f, 10f);
			game.rainCloud.AddComponent<BoxCollider>();
			root.SetActive(true);
			EngineLoop.Step();
			// The photon is created and touch enabled, then 3.5 seconds pass before the first tap.
			root.SendMessage("CreatePhoton");
			root.SendMessage("SetIsTouchEnable");
			EngineLoop.Run(3.5f);

			// The tutorial photon is sent to the tree, and the rain cloud is tapped before it arrives.
			Tap(cam.WorldToScreenPoint(game.photonClonesParent.GetChild(0).position));
			Tap(cam.WorldToScreenPoint(game.rainCloud.transform.position));
			EngineLoop.Run(2f);
			// Two seconds later the cloud still has no parent.
			Assert.Null(game.rainCloud.transform.parent);
		}

		// The toy hunt: a tapped toy box flies off to the end zone and is gone.
		[Fact]
		public void ATappedToyBoxFliesToTheEndZoneAndIsGone()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0f, 0f, -10f);
			var game = Plain("GameController").AddComponent<GameController_e104_w3_1>();
			game.EffHand = Plain("Hand");
			// Thirteen dialogs. Only the first is closed by hand before the tap.
			game.DialogData = Plains("Dialog", 13);
			game.TargetPoint = new GameObject("TargetPoint").transform;
			game.sndFinded = game.gameObject.AddComponent<AudioSource>();
			// The box is named box_ball, sits at the origin and has its own touch component, which
			// owns the end zone five units to the right.
			var box = new GameObject("box_ball");
			box.AddComponent<BoxCollider>();
			var touch = box.AddComponent<TouchAction_e104_w3_1>();
			touch.endZone = new GameObject("EndZone").transform;
			touch.endZone.position = new Vector3(5f, 0f, 0f);
			touch.effectClear = Plain("Effect");
			// Saved data is cleared before the run and again before the asserts, so no state from
			// this test carries into another.
			SaveData.ClearData();
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			game.DialogData[0].SetActive(false);  // the start dialog ends
			EngineLoop.Run(0.5f);

			// The mouse button is held for a single step over the box.
			Input.SetMousePosition(cam.WorldToScreenPoint(box.transform.position));
			Input.SetMouseButton(0, true);
			EngineLoop.Step();
			Input.SetMouseButton(0, false);
			EngineLoop.Run(6f);
			SaveData.ClearData();
			Assert.Equal(touch.endZone.position, box.transform.position);
			Assert.False(box.activeSelf);
		}

		// The fruit sharing game: a second fruit handed over while the first is still on its way is
		// taken from the next plate and shown in the next share.
		[Fact]
		public void ASecondFruitHandedOverDuringTheFirstMoveTakesTheNextPlate()
		{
			var show = new GameObject("ShowGameObject").AddComponent<ShowGameObject_003_c2>();
			// Eight plates start active, and their eight shared counterparts start inactive.
			show.plate_fruits = new GameObject[8];
			for (int i = 0; i < 8; i++) show.plate_fruits[i] = new GameObject("Plate" + i);
			show.shared_frouts = Plains("Shared", 8);
			show.pritevio_strawberry = Plain("Strawberry");
			show.time_move = 1f;
			EngineLoop.Step();

			// The second MovingStart arrives half-way through the first one's one-second move. Two
			// seconds later the second plate must be emptied and the second share shown.
			show.SendMessage("MovingStart");
			EngineLoop.Run(0.5f);
			show.SendMessage("MovingStart");
			EngineLoop.Run(2f);
			Assert.False(show.plate_fruits[1].activeSelf);
			Assert.True(show.shared_frouts[1].activeSelf);
		}

		// The spot-the-answer game: each round every slot holds an item, none is left empty.
		[Fact]
		public void EachRoundOfTheSpotGameFillsEverySlot()
		{
			// A fixed seed makes the game's random layout repeat from run to run.
			Random.InitState(1);
			var game = Plain("SpotGame").AddComponent<SpotCorrectLoadCon_S102_C1>();
			game.answerItem = Plain("Answer");
			game.wrongItems = Plains("Wrong", 2);
			var items = new[] { game.answerItem, game.wrongItems[0], game.wrongItems[1] };
			game.itemsTransform = new Transform[3];
			for (int i = 0; i < 3; i++)
			{
				game.itemsTransform[i] = new GameObject("Slot" + i).transform;
				// Three slots at x = 0, 3 and 6. Each must end up holding an active item at
				// exactly its position.
				game.itemsTransform[i].position = new Vector3(3f * i, 0f, 0f);
			}
			game.startActionItems = Plains("Start", 2);
			game.gameCharacters = new GameObject[0];
			game.gameObject.SetActive(true);
			EngineLoop.Step();

			// Five rounds of show, check, restart, so one good layout by chance does not pass the
			// test.
			for (int round = 0; round < 5; round++)
			{
				game.SendMessage("ShowItemArray");  // as the round's opening does
				foreach (var slot in game.itemsTransform)
					Assert.Contains(items, item => item.activeSelf && item.transform.position == slot.position);
				game.SendMessage("GameRestart");
			}
		}

		// The dice track: on the day's first roll the plan is drawn for every slot; with the next chapter
		// on the very next tile and another game's slot first, the die still comes up for the tap.
		[Fact]
		public void TheDieComesUpForTheFirstRollWhenTheNextTileIsAChapter()
		{
			var track = Plain("TrackCon").AddComponent<TrackCon_E301>();
			// Eight tiles with a chapter on the second, the tile right after the start.
			track.gamesOnTrack = new[] { "S", "episode_e301_chapter1", "Catch", "Fruits", "Ball", "episode_e301_chapter2", "Maze", "Care" };
			track.trackPlanes = Plains("Track", 8);
			// Eight clear flags, all starting at 0.
			track.isTrackGamesCleared = new int[8];
			track.gameOrders = new[] { "R_Game", "C_Game" };
			track.dice = new GameObject("Dice");
			track.diceAxisX = new GameObject("DiceAxisX");
			track.diceAxisY = new GameObject("DiceAxisY");
			track.diceAxisZ = new GameObject("DiceAxisZ");
			track.blackPlane = Plain("BlackPlane");
			track.diceTouchInduceEff = Plain("DiceTouchInduceEff");
			track.diceZoomInpos = new GameObject("DiceZoomInPos").transform;
			track.blackPlaneDownPos = new GameObject("BlackPlaneDownPos").transform;
			track.gameCam = new GameObject("GameCam").AddComponent<Camera>();
			track.gameObject.SetActive(true);
			// Three seconds after start the dice induce effect must be showing.
			EngineLoop.Run(3f);

			Assert.True(track.diceTouchInduceEff.activeSelf);
		}

		// The pig game: the pig dragged into the asked-for pen and out again, then let go, is a miss.
		[Fact]
		public void APigDraggedOutOfTheAskedPenAndLetGoIsAMiss()
		{
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var game = Plain("DragMiniGameManager").AddComponent<dragMiniGameManager_214C1>();
			game.cam = cam;
			game.pig = new GameObject("Pig");
			// The pig is a half-unit kinematic box in front of the camera.
			game.pig.transform.position = new Vector3(2f, 0.25f, 14f);
			game.pig.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
			game.pig.AddComponent<Rigidbody>().isKinematic = true;
			game.pigOriginPos = new GameObject("PigOriginPos");
			game.hitCol = Plains("Pen", 3);
			// One object stands in for the camera manager and the twinkle action.
			game.camMgr = game.twinkleAction = new GameObject("Actions");
			game.mouseDownScene = Plain("MouseDown");
			game.mouseUpScene = Plain("MouseUp");
			game.startDialog = Plains("Start", 3);
			game.successDialog = Plains("Success", 1);
			game.failDialog = Plains("Fail", 1);
			game.waitDialog = Plains("Wait", 1);
			game.waitHandEff = Plain("WaitHand");
			game.buttonCol = new GameObject("ButtonCol");
			game.clickSE = game.gameObject.AddComponent<AudioSource>();
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			game.SendMessage("ClickEnable");  // as the opening cut ends

			// The press is held for one step over the pig.
			Input.SetMousePosition(cam.WorldToScreenPoint(game.pig.transform.position));
			Input.SetMouseButton(0, true);
			EngineLoop.Step();
			// The message name is built from the game's randNum, so with randNum 2 it is
			// "OnTriggerEnter2", the asked-for pen.
			game.SendMessage("OnTriggerEnter" + game.randNum);  // as the asked-for pen's trigger does
			game.SendMessage("OnTriggerExit");  // as the pig leaves it
			Input.SetMouseButton(0, false);
			// The release comes after the exit, so the pig is let go outside the pen and the fail
			// dialog, not success, must show.
			EngineLoop.Step();
			Assert.True(game.failDialog[0].activeSelf);
			Assert.False(game.successDialog[0].activeSelf);
		}

		// The letter blocks game: the child taps the block of the letter the question names, and is right.
		[Fact]
		public void TheBlockOfTheLetterTheQuestionNamesIsRight()
		{
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var game = Plain("Game1Controller").AddComponent<e106_w4_Game1Controller>();
			game.cam = cam;
			game.gameStart = Plain("GameStart");
			game.alphabetAction = Plains("Letter", 4);
			game.questionSound = Plains("Question", 4);
			game.selectUIAction = Plains("SelectUI", 4);
			game.failAction = Plains("Fail", 4);
			game.successAciton = Plains("Success", 4);
			game.rightBlock = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				game.rightBlock[i] = new GameObject("Block" + i);
				// Four blocks at x = -3, -1, 1 and 3, ten units ahead, one per letter.
				game.rightBlock[i].transform.position = new Vector3(2f * i - 3f, 0f, 10f);
				game.rightBlock[i].AddComponent<BoxCollider>();
			}
			game.wFailEffect = Plains("WFail", 4);
			game.xFailEffect = Plains("XFail", 4);
			game.yFailEffect = Plains("YFail", 4);
			game.zFailEffect = Plains("ZFail", 4);
			game.bootsSound = new GameObject("BootsSound");
			game.bootsSound.AddComponent<AudioSource>();
			// A wait delay of 100 keeps idle hints out of the eleven seconds.
			game.waitActionDelay = 100f;
			Random.InitState(2);  // a fixed draw of letters
			game.gameObject.SetActive(true);
			EngineLoop.Run(11f);  // the start and the first question

			// The asked letter is the index of the one active question sound, and the tap goes to
			// that block.
			int asked = System.Array.FindIndex(game.questionSound, q => q.activeSelf);
			Tap(cam.WorldToScreenPoint(game.rightBlock[asked].transform.position));
			Assert.True(game.successAciton[asked].activeSelf);
		}

		// The brush game: the first face answered sends the brush there and back, and the game goes on to the
		// second face; only the last face answered ends the game.
		[Fact]
		public void TheBrushGameGoesOnAfterTheFirstFaceAndEndsAfterTheLast()
		{
			var cam = Cam();
			var game = Plain("GameController").AddComponent<e111w1_Game2_GameController>();
			game.cam = cam;
			game.collider_face = new GameObject[2];
			game.trans_PathParents = new Transform[2];
			for (int i = 0; i < 2; i++)
			{
				game.collider_face[i] = new GameObject("Face" + i);
				game.collider_face[i].tag = "MiniGameItem";
				// Faces at x = -2 and 2, tagged MiniGameItem.
				game.collider_face[i].transform.position = new Vector3(4f * i - 2f, 0f, 0f);
				game.collider_face[i].AddComponent<BoxCollider>();
				game.trans_PathParents[i] = new GameObject("Path" + i).transform;
			}
			// Face 0 answers first and face 1 second.
			game.gameAnswer = new[] { 0, 1 };
			game.magicBrush = new GameObject("Brush");
			game.magicBrush.AddComponent<TweenPosition>();
			game.trans_OriginBrush = new GameObject("Origin").transform;
			game.moveTime = 0.1f;
			// One object serves as three action items, with a single cue scene.
			game.successActionItem = game.failActionItem = game.startActionItem = new GameObject("ActionItem");
			game.successActionItem.AddComponent<RandomShowScene>().scene = new[] { Plain("Cue") };
			game.endActionItem = new GameObject("EndAction");
			game.endActionItem.AddComponent<RandomShowScene>().scene = new[] { Plain("End") };
			game.guide = Plain("Guide");
			game.endEff = Plain("EndEff");
			game.waitDelayTime = 100f;
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			game.SendMessage("ActionStart");

			GameObject end = game.endActionItem.GetComponent<RandomShowScene>().scene[0];
			// A second after the first face the end scene is still closed; a second after the
			// second face it is open.
			Tap(cam.WorldToScreenPoint(game.collider_face[0].transform.position));
			EngineLoop.Run(1f);
			Assert.False(end.activeSelf);
			Tap(cam.WorldToScreenPoint(game.collider_face[1].transform.position));
			EngineLoop.Run(1f);
			Assert.True(end.activeSelf);
		}

		// The rub-to-paint game: while a finger is dragged over the item, the touch effect sits under the
		// finger at the item's depth.
		[Fact]
		public void ThePaintGamesTouchEffectFollowsTheFingerOverTheItem()
		{
			var cam = Cam();
			var game = Plain("GameController").AddComponent<e111w2_Game1_GameController>();
			game.cam = cam;
			var item = new GameObject("Item");
			item.tag = "MiniGameItem";
			item.transform.position = new Vector3(0f, 0f, 5f);
			// The item is a 4 by 4 box 0.2 deep at z = 5, facing the camera.
			item.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 0.2f);
			game.col = Plains("Col", 2);
			game.guide = Plain("Guide");
			game.touchSound = Plain("TouchSound");
			game.dragSound = Plain("DragSound");
			game.touchEff = Plain("TouchEff");
			game.waitDelayTime = 100f;
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			game.SendMessage("ActionStart");

			Tap(cam.WorldToScreenPoint(item.transform.position));
			// The finger is moved off the item's centre to (1, 0.5) at the item's depth. The
			// assert message prints where the effect actually is.
			var finger = new Vector3(1f, 0.5f, 5f);
			Input.SetTouches(new Touch { position = cam.WorldToScreenPoint(finger), phase = TouchPhase.Moved });
			EngineLoop.Step();
			Assert.True(Vector3.Distance(finger, game.touchEff.transform.position) < 0.01f, game.touchEff.transform.position.ToString());
		}

		// The wardrobe game: an item let go over empty space goes back to its start, and can then be carried
		// to the wardrobe and put away.
		[Fact]
		public void AnItemLetGoOverEmptySpaceCanStillBePutInTheWardrobe()
		{
			var cam = Cam();
			var game = Plain("GameController").AddComponent<ep124_C1_gameController>();
			game.cam = cam;
			game.moveItem = new GameObject[9];
			for (int i = 0; i < 9; i++)
			{
				// Nine items start at x = 10 to 18. The 10 second intro brings one of them to the
				// origin, and the test finds it there.
				game.moveItem[i] = new GameObject("Item" + i);
				game.moveItem[i].transform.position = new Vector3(10f + i, 0f, 0f);
				game.moveItem[i].AddComponent<BoxCollider>();
			}
			game.moveSoundOb = Plains("MoveSound", 9);
			game.appearItem = Plains("Appear", 9);
			game.effStarstamp = Plains("Stamp", 9);
			game.failSound = Plains("Fail", 2);
			game.waitSound = Plains("Wait", 2);
			game.wardrobe = game.scaleWardrobe = new GameObject("Wardrobe");
			game.table = new GameObject("Table");
			game.wardrobePlane = new GameObject("WardrobePlane");
			game.wardrobePlane.transform.position = new Vector3(-3f, 0f, 1f);
			game.wardrobePlane.AddComponent<BoxCollider>();
			// Placeholders are shared across the many sound and cue fields.
			game.boxAction = game.startSound = game.startTableSound = game.scaleSound01 = game.scaleSound02 = Plain("Sound");
			game.itemMoveSound = game.itemCorrectSound = game.ui_FailTouchSound = game.falshingSound = game.uiTouch_001 = Plain("Cue");
			game.guideHandEff = Plain("Hand");
			game.endAction = Plain("End");
			game.startPos = new GameObject("StartPos").transform;
			game.waitActionDelay = 100f;
			game.gameObject.SetActive(true);
			EngineLoop.Run(10f);

			int item = System.Array.FindIndex(game.moveItem, m => m.transform.position == Vector3.zero);
			// First drop at (3, 3, 0) over nothing, then a drag from the origin again to the
			// wardrobe plane at (-3, 0, 1).
			foreach (Vector3 drop in new[] { new Vector3(3f, 3f, 0f), game.wardrobePlane.transform.position })
				Drag(cam, Vector3.zero, drop, 2f);
			Assert.True(game.appearItem[item].activeSelf);
		}

		// The shape game: a character let go over empty space goes back, and can then be carried to the
		// triangle.
		[Fact]
		public void ACharacterLetGoOverEmptySpaceCanStillBeCarriedToTheTriangle()
		{
			var cam = Cam();
			var game = Plain("GameController").AddComponent<ep132_C3_ControllerGame2_02>();
			game.cam = cam;
			game.selectNpc = new GameObject[3];
			game.originalPos = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				game.selectNpc[i] = new GameObject("Npc" + i);
				// NPCs at x = -2, 0 and 2 at y = -3, with home markers copied from those
				// positions.
				game.selectNpc[i].transform.position = new Vector3(2f * i - 2f, -3f, 0f);
				game.selectNpc[i].AddComponent<BoxCollider>();
				game.originalPos[i] = new GameObject("NpcPos" + i);
				game.originalPos[i].transform.position = game.selectNpc[i].transform.position;
			}
			game.touchEndTriangleTarget = new[] { new GameObject("Triangle") };
			game.touchEndTriangleTarget[0].transform.position = new Vector3(0f, 3f, 1f);
			game.touchEndTriangleTarget[0].AddComponent<BoxCollider>();
			game.touchEndCircleTarget = Plains("Circle", 2);
			game.trianglePos = new[] { new GameObject("TrianglePos").transform };
			game.triangleSound = Plains("TriangleSound", 3);
			game.failSound = Plains("Fail", 3);
			game.rotateSound = Plains("Rotate", 1);
			game.uiBackItem = game.guideSound = game.blackWall = game.button_Start1 = game.game1Triangle = Plain("Intro");
			game.uiIconPosition = game.uiTouch003 = game.event_appear002 = game.miniGameSafety = Plain("Cue");
			game.guidehandEff = Plain("Hand");
			// One Animator stands for the three shape animators.
			game.square = game.triangle = game.circle = new GameObject("Shapes").AddComponent<Animator>();
			game.waitActionDelay = 100f;
			game.gameObject.SetActive(true);
			EngineLoop.Run(10f);

			// NPC 0 is dropped first at (4, 0, 0) over nothing, then dragged from its position
			// again to the triangle at (0, 3, 1). The first triangle sound must play.
			foreach (Vector3 drop in new[] { new Vector3(4f, 0f, 0f), game.touchEndTriangleTarget[0].transform.position })
				Drag(cam, game.selectNpc[0].transform.position, drop, 2f);
			Assert.True(game.triangleSound[0].activeSelf);
		}

		// The scarf and tie game: an item let go over empty space goes back, and can then be carried to its
		// board.
		[Fact]
		public void AScarfOrTieLetGoOverEmptySpaceCanStillBeHungOnItsBoard()
		{
			var cam = Cam();
			var game = Plain("GameController").AddComponent<ep124_C1_game2_Controller>();
			game.cam = cam;
			game.moveItem = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				game.moveItem[i] = new GameObject("Item" + i);
				game.moveItem[i].transform.position = new Vector3(10f + i, 0f, 0f);
				game.moveItem[i].AddComponent<BoxCollider>();
			}
			game.redCorrectPlane = new GameObject("RedBoard");
			game.redCorrectPlane.transform.position = new Vector3(-3f, 3f, 1f);
			game.redCorrectPlane.AddComponent<BoxCollider>();
			game.blueCorrectPlane = new GameObject("BlueBoard");
			game.blueCorrectPlane.transform.position = new Vector3(3f, 3f, 1f);
			game.blueCorrectPlane.AddComponent<BoxCollider>();
			game.correctField = Plains("Field", 5);
			game.scarfLastPosition = Plains("LastPos", 5);
			game.effStarStamp = Plains("Stamp", 5);
			game.startSound = Plains("Start", 3);
			game.correctSound = Plains("Correct", 3);
			game.failSound = Plains("Fail", 2);
			game.redEffField = Plain("RedEff");
			game.blueEffField = Plain("BlueEff");
			game.successSound = game.scaleSound01 = game.scaleSound02 = game.ui_FailTouchSound = game.clickSound = Plain("Sound");
			game.waitRedSound = game.waitBlueSound = game.guideHandEffRed = game.guideHandEffBlue = Plain("Hint");
			game.endAction = game.newEpisodeSound = Plain("End");
			game.startPos = new GameObject("StartPos").transform;
			game.waitActionDelay = 100f;
			game.gameObject.SetActive(true);
			EngineLoop.Run(14f);

			int item = System.Array.FindIndex(game.moveItem, m => m.transform.position == Vector3.zero);
			// Items 0 to 2 go to the red board and the others to the blue one.
			GameObject board = item < 3 ? game.redCorrectPlane : game.blueCorrectPlane;
			// First drop at (0, -3, 0) over nothing, then a drag from the origin again to the
			// matching board. Any star stamp counts.
			foreach (Vector3 drop in new[] { new Vector3(0f, -3f, 0f), board.transform.position })
				Drag(cam, Vector3.zero, drop, 2f);
			Assert.Contains(game.effStarStamp, s => s.activeSelf);
		}

		// The shape stamp game: when the time runs out before the child has picked up a character, the
		// ending still plays.
		[Fact]
		public void TheStampGameEndsWhenTheTimeRunsOutBeforeAnyCharacterIsPicked()
		{
			var game = Plain("GameController").AddComponent<ep132_C3_ControllerGame2_04>();
			game.selectNpc = Plains("Npc", 3);
			game.guideSound = Plain("Guide");
			game.cameraInAction = Plain("CameraIn");
			game.uiBackItem = Plain("UiBack");
			game.uiFrontPos = new GameObject("UiFront").transform;
			game.uiBackPos = new GameObject("UiBackPos").transform;
			game.button_Start1 = Plain("Start1");
			game.guidehandEff = Plain("Hand");
			game.uiIconPosition = Plain("Icon");
			game.Eff_startWinkle = Plains("Winkle", 4);
			game.starIdleSound = Plain("StarIdle");
			game.successSound = Plain("Success");
			game.cameraOutAction = Plain("CameraOut");
			game.waitActionDelay = 100f;
			// With a 10 second end delay, 22 seconds with no input at all must reach the
			// camera-out action.
			game.gameEndDelay = 10f;
			game.gameObject.SetActive(true);

			EngineLoop.Run(22f);
			Assert.True(game.cameraOutAction.activeSelf);
		}

		// The shape sorting game: a character dropped where there is no target goes back home, so the child
		// can pick it up again.
		[Fact]
		public void ACharacterDroppedBesideTheTargetsGoesBackHome()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			var game = Plain("GameController").AddComponent<ep132_C3_ControllerGame2_03>();
			game.cam = cam;
			game.selectNpc = new GameObject[3];
			game.originalPos = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				game.selectNpc[i] = new GameObject("Npc" + i);
				// NPCs at x = -2, 0 and 2 at y = -3, depth 10, with home markers at the same
				// spots.
				game.selectNpc[i].transform.position = new Vector3(2f * i - 2f, -3f, 10f);
				game.selectNpc[i].AddComponent<BoxCollider>();
				game.originalPos[i] = new GameObject("Home" + i);
				game.originalPos[i].transform.position = game.selectNpc[i].transform.position;
			}
			game.touchEndSquareTarget = Plains("Square", 1);
			game.touchEndTriangleTarget = Plains("Triangle", 2);
			game.guideSound = Plain("Guide");
			game.blackWall = Plain("BlackWall");
			game.uiBackItem = Plain("UiBack");
			game.button_Start1 = Plain("Start1");
			game.game1Square = Plain("Game1Square");
			game.guidehandEff = Plain("Hand");
			game.uiIconPosition = Plain("Icon");
			game.uiTouch003 = Plain("Touch");
			game.event_appear002 = Plain("Appear");
			game.waitActionDelay = 100f;
			game.gameObject.SetActive(true);
			EngineLoop.Run(9f);  // the intro

			// The drop point (-3, 3, 10) has no target, so NPC 0 must be back at its home (-2, -3,
			// 10).
			Drag(cam, game.selectNpc[0].transform.position, new Vector3(-3f, 3f, 10f), 2f);
			Assert.Equal(new Vector3(-2f, -3f, 10f), game.selectNpc[0].transform.position);
		}

		// The colour partner game: a planet piece dropped over empty space goes back to its place, so the
		// child can pick it up again.
		[Fact]
		public void APlanetPieceDroppedOverEmptySpaceGoesBackToItsPlace()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			var game = Plain("GameController").AddComponent<ep135_C1_Game02Controller>();
			game.cam = cam;
			game.uiPiecePlanetRed = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				game.uiPiecePlanetRed[i] = new GameObject("Red" + i);
				// Red pieces at x = -3, -1, 1 and 3 at y = -3, depth 10. Only they have colliders.
				game.uiPiecePlanetRed[i].transform.position = new Vector3(2f * i - 3f, -3f, 10f);
				game.uiPiecePlanetRed[i].AddComponent<BoxCollider>();
			}
			game.uiPiecePlanetBlue = Plains("Blue", 4);
			game.correctRedScale = Plains("RedScale", 4);
			game.effPieceRed = Plains("RedEffect", 4);
			game.effColiderRed = Plains("RedOutline", 4);
			game.guideColorSound = Plains("ColourGuide", 2);
			game.failSound = Plains("Fail", 2);
			game.failTouch = Plain("FailTouch");
			game.guideHandEff = Plain("Hand");
			game.uiIcon_position = Plain("Icon");
			game.uiTouch003 = Plain("Touch");
			game.waitActionDelay = 100f;
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			game.SendMessage("PingPongUiStart");  // as the intro's cut does

			// Piece 0 is dropped at (0, 3, 10), where nothing is, and must be back at y = -3.
			Drag(cam, game.uiPiecePlanetRed[0].transform.position, new Vector3(0f, 3f, 10f), 1.5f);
			Assert.Equal(-3f, game.uiPiecePlanetRed[0].transform.position.y, 3);
		}

		[Fact]
		public void AfterAFlowerTapTheNextRubbishTapStillStartsTheHoover()
		{
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var root = Plain("RubbishGame");
			var game = root.AddComponent<ep236_C1_GameController>();
			game.cam = cam;
			game.rubbish = Plains("Rubbish", 8);
			game.npcFlower = Plains("Flower", 2);
			game.rubbishCreatPos = new GameObject[8];
			for (int i = 0; i < 8; i++)
			{
				game.rubbishCreatPos[i] = new GameObject("Slot" + i);
				// Slots at x = -7 to 7 in steps of 2, ten units ahead, each with a collider.
				game.rubbishCreatPos[i].transform.position = new Vector3(2f * i - 7f, 0f, 10f);
				game.rubbishCreatPos[i].AddComponent<BoxCollider>();
			}
			game.checkCubehoover = new GameObject("HooverCube");
			// The hoover cube is parked at y = 50. The asserts read whether its collider is
			// enabled.
			game.checkCubehoover.transform.position = new Vector3(0f, 50f, 10f);
			game.checkCubehoover.AddComponent<BoxCollider>();
			game.camerMoveCon = Plain("CameraMove");
			game.uiHandEff = Plain("Hand");
			game.startSound = Plain("StartSound");
			game.waitSound = Plains("Wait", 2);
			game.failSe = Plain("FailSe");
			game.failTouchEff = Plain("FailEff");
			game.waitActionDelay = 100f;
			// An end delay of 1000 keeps the game from ending during the test.
			game.endActionTimeDelay = 1000f;
			root.SetActive(true);
			EngineLoop.Run(1.1f);
			root.SendMessage("IsTouchEnableTrue");

			// The first rubbish is vacuumed, and the slots are refilled with rubbish and two flowers.
			Tap(cam.WorldToScreenPoint(game.rubbishCreatPos[1].transform.position));
			Assert.True(game.checkCubehoover.collider.enabled);
			root.SendMessage("ActionEndCamerAction");
			// After the camera action ends, 2.1 seconds refill the slots.
			EngineLoop.Run(2.1f);

			// A flower is tapped and reacts; then a rubbish is tapped.
			int flower = -1, rubbish = -1;
			// Slots are matched to the flowers by position. A rubbish slot is one that is neither
			// slot 1 nor under flower 1, and the last such slot is kept.
			for (int i = 0; i < 8; i++)
			{
				Vector3 slot = game.rubbishCreatPos[i].transform.position;
				if (slot == game.npcFlower[0].transform.position) flower = i;
				else if (i != 1 && slot != game.npcFlower[1].transform.position) rubbish = i;
			}
			Tap(cam.WorldToScreenPoint(game.rubbishCreatPos[flower].transform.position));
			// The flower's reaction turns touch off, and the test turns it back on as the
			// reaction's end would.
			Assert.False(game.isTouchEnable);
			root.SendMessage("IsTouchEnableTrue");
			Tap(cam.WorldToScreenPoint(game.rubbishCreatPos[rubbish].transform.position));
			// The rubbish tap must start the hoover and turn touch off again.
			Assert.True(game.checkCubehoover.collider.enabled);
			Assert.False(game.isTouchEnable);
		}

		[Fact]
		public void TheElephantGameShowsItsCompletionOnce()
		{
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var root = Plain("ElephantGame");
			var game = root.AddComponent<ep239_C2_GameController>();
			game.cam = cam;
			game.touchObj = new GameObject("TouchCube");
			// The touch cube sits ten units ahead of the camera.
			game.touchObj.transform.position = new Vector3(0f, 0f, 10f);
			game.touchObj.AddComponent<BoxCollider>();
			game.mosquitoMoveObj = Plain("Mosquito");
			game.flyMoveObj = Plain("Fly");
			game.mosquitoConObj = Plain("MosquitoCon");
			game.flyConObj = Plain("FlyCon");
			game.copyTouchObj = new GameObject("CopyTouch");
			game.tailLookAt = new GameObject("TailLookAt");
			game.elephantTailBody = new GameObject("Tail");
			game.tailAction = Plain("TailAction");
			game.effHit = Plain("EffHit");
			game.touchSound = Plain("TouchSound");
			game.hitSound = Plain("HitSound");
			game.failSound = Plain("FailSound");
			game.waitSound = Plain("WaitSound");
			game.successDialog = Plains("Success", 3);
			game.failTouchDialog = Plains("Fail", 3);
			game.waitDialog = Plains("Wait", 2);
			game.completeDialog = Plain("Complete");
			game.waitActionDelay = 100f;
			game.endActionTimeDelay = 3f;
			// Touch is enabled before activation, so the first tap counts.
			game.isTouchEnable = true;
			root.SetActive(true);
			EngineLoop.Step();

			Tap(cam.WorldToScreenPoint(game.touchObj.transform.position));
			// 4.5 seconds covers the 3 second end delay.
			EngineLoop.Run(4.5f);
			Assert.True(game.completeDialog.activeSelf);

			// The completion dialog closes and does not come back.
			game.completeDialog.SetActive(false);
			EngineLoop.Run(5f);
			Assert.False(game.completeDialog.activeSelf);
		}

		[Fact]
		public void AStarTappedWhileAnotherFliesInDoesNotKeepTheFirstOnScreen()
		{
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var root = new GameObject("StarGame");
			var game = root.AddComponent<gameController_119C1>();
			game.cam = cam;
			var stars = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				// Both stars share the name "star" and the CollisionBox tag, at x = 0 and 3, ten
				// units ahead.
				stars[i] = new GameObject("star");
				stars[i].tag = "CollisionBox";
				stars[i].transform.position = new Vector3(3f * i, 0f, 10f);
				stars[i].AddComponent<BoxCollider>();
			}
			game.starEnterpath = new GameObject("StarPath");
			for (int i = 0; i < 2; i++)
			{
				var point = new GameObject("Point" + i);
				point.transform.parent = game.starEnterpath.transform;
				// The enter path runs from y = 0 to y = 5.
				point.transform.position = new Vector3(0f, 5f * i, 10f);
			}
			game.cloudObj = Plains("Cloud", 6);
			game.cloudPos = new Transform[4];
			for (int i = 0; i < 4; i++) game.cloudPos[i] = new GameObject("CloudPos" + i).transform;
			game.rocketObj = new GameObject[0];
			game.handEff = Plain("Hand");
			game.getStarDialog = Plains("GetStar", 1);
			game.enterStarDialog = Plains("EnterStar", 1);
			game.clickSE = root.AddComponent<AudioSource>();
			game.starMoveSE = game.clickSE;
			game.starGetSE = game.clickSE;
			// bStart is set before the first step, and the root was created active, so the game
			// runs from the start.
			game.bStart = true;
			EngineLoop.Step();

			// The second star is tapped while the first one flies in.
			Tap(cam.WorldToScreenPoint(stars[0].transform.position));
			EngineLoop.Run(0.2f);
			Tap(cam.WorldToScreenPoint(stars[1].transform.position));
			EngineLoop.Run(3f);
			// Three seconds after the second tap the first star must be gone.
			Assert.False(stars[0].activeSelf);
		}

		// The faces game, started, its three faces in a row.
		static gameController_e111w1 FacesGame(Camera cam)
		{
			var root = Plain("FacesGame");
			var game = root.AddComponent<gameController_e111w1>();
			game.cam = cam;
			game.Objs = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				game.Objs[i] = new GameObject("Face" + i);
				game.Objs[i].tag = "MiniGameItem";
				game.Objs[i].transform.position = new Vector3(3f * i - 3f, 0f, 10f);
				game.Objs[i].AddComponent<BoxCollider>();
				// Faces start at x = -3, 0 and 3, and each face's ObjectType is its index.
				game.Objs[i].AddComponent<objectSetting_122C2>().ObjectType = i;
			}
			game.selectEff = Plains("Select", 3);
			game.guide = Plain("Guide");
			game.touchSound = Plain("TouchSound");
			game.meetSound = Plain("MeetSound");
			game.successActionItem = Plain("Success");
			game.failActionItem = Plain("Fail");
			root.SetActive(true);
			EngineLoop.Step();
			// ActionStart follows the first step.
			root.SendMessage("ActionStart");
			return game;
		}

		[Fact]
		public void AFaceLetGoOverNothingCanBePickedAgain()
		{
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var game = FacesGame(cam);

			// The face left in place is dragged over a swapped one and dropped: a miss.
			int kept = 0;
			while (game.Objs[kept].transform.position.x != 3f * kept - 3f) kept++;
			// The modulo wraps the index, so kept 2 gives swapped 0.
			int swapped = (kept + 1) % 3;
			Vector2 keptPoint = cam.WorldToScreenPoint(game.Objs[kept].transform.position);
			Vector2 swappedPoint = cam.WorldToScreenPoint(game.Objs[swapped].transform.position);
			// A Began touch on the kept face, Moved onto the swapped face, Ended there, then one
			// second.
			Tap(keptPoint);
			Input.SetTouches(new Touch { position = swappedPoint, phase = TouchPhase.Moved });
			EngineLoop.Step();
			Input.SetTouches(new Touch { position = swappedPoint, phase = TouchPhase.Ended });
			EngineLoop.Run(1f);

			// That swapped face is then picked up and let go over nothing else; it goes back and stays
			// pickable.
			Tap(swappedPoint);
			Input.SetTouches(new Touch { position = swappedPoint, phase = TouchPhase.Ended });
			EngineLoop.Run(1f);
			Assert.True(game.Objs[swapped].collider.enabled);
		}

		// A face dragged over a swapped face and on to empty space is let go there: a miss, so the face it
		// passed stays where it is.
		[Fact]
		public void AFaceLetGoOverEmptySpaceIsNoDropOnTheFaceItPassed()
		{
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var game = FacesGame(cam);

			int kept = 0;
			while (game.Objs[kept].transform.position.x != 3f * kept - 3f) kept++;
			// The passed face is the third one, and the empty point is three units above it.
			int passed = (kept + 2) % 3;
			var passedAt = game.Objs[passed].transform.position;
			Vector2 empty = cam.WorldToScreenPoint(passedAt + new Vector3(0f, 3f, 0f));
			// The drag starts on face (kept + 1) % 3, moves over the passed face, and then moves
			// on to empty space.
			Tap(cam.WorldToScreenPoint(game.Objs[(kept + 1) % 3].transform.position));
			Input.SetTouches(new Touch { position = cam.WorldToScreenPoint(passedAt), phase = TouchPhase.Moved });
			EngineLoop.Step();
			Input.SetTouches(new Touch { position = empty, phase = TouchPhase.Moved });
			EngineLoop.Step();
			// Once the finger has left it, the passed face must no longer be highlighted.
			Assert.False(game.selectEff[passed].activeSelf);
			Input.SetTouches(new Touch { position = empty, phase = TouchPhase.Ended });
			EngineLoop.Run(1f);
			// After the release over empty space the passed face must be exactly where it was.
			Assert.Equal(passedAt, game.Objs[passed].transform.position);
		}

		// The right-answer game: picking the second right answer plays no fail sound.
		[Fact]
		public void ARightPickPlaysNoFailSound()
		{
			var cam = Cam();
			var game = Plain("TouchManager").AddComponent<touchManager_131C1>();
			game.cam = cam;
			game.bStart = true;
			game.rightObj = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				game.rightObj[i] = new GameObject("Right" + i);
				// Two right objects at x = -2 and 2. There are no fail objects.
				game.rightObj[i].transform.position = new Vector3(4f * i - 2f, 0f, 0f);
				game.rightObj[i].AddComponent<BoxCollider>();
			}
			game.failObj = new GameObject[0];
			game.successDialog = Plains("Success", 2);
			game.waitHandEff = Plain("WaitHand");
			game.blackPlane = new GameObject("BlackPlane");
			game.planeDownPos = game.centerPos = new GameObject("Pos");
			game.clickSE = game.bgmSE = game.centerSE = game.gameObject.AddComponent<AudioSource>();
			game.failSE = new GameObject("FailSE").AddComponent<AudioSource>();
			// The fail sound has its own source with a one-second clip, so isPlaying would be true
			// if it had been played.
			game.failSE.clip = new AudioClip { length = 1f };
			game.gameObject.SetActive(true);
			EngineLoop.Step();

			Tap(cam.WorldToScreenPoint(game.rightObj[1].transform.position));
			Assert.True(game.successDialog[1].activeSelf);
			Assert.False(game.failSE.isPlaying);
		}

		// The rocket game: a meteorite that falls into the black hole while it moves closer after a hit does
		// not stop it midway; it still reaches its next place.
		[Fact]
		public void AMeteoriteFallingInWhileTheBlackHoleMovesLetsItArrive()
		{
			var game = Plain("GameManager").AddComponent<EP232_C2_GameManager>();
			game.Rocket = new GameObject("Rocket");
			// The rocket is parked far below, at y = -100.
			game.Rocket.transform.position = new Vector3(0f, -100f, 0f);
			var hole = new GameObject("BlackHole").AddComponent<EP232_C2_BlackHole>();
			hole.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			hole.GameManager = game.gameObject;
			hole.BlackHolePositions = new Transform[3];
			for (int i = 0; i < 3; i++)
			{
				hole.BlackHolePositions[i] = new GameObject("Position" + i).transform;
				// Black hole positions at x = 0, 4 and 8.
				hole.BlackHolePositions[i].position = new Vector3(4f * i, 0f, 0f);
			}
			var meteorite = Plain("Meteorite").AddComponent<EP232_C2_Meteorite>();
			meteorite.gameObject.AddComponent<BoxCollider>();
			meteorite.gameObject.AddComponent<Rigidbody>();
			meteorite.GameManager = game.gameObject;
			meteorite.metorite = new GameObject("Rock");
			EngineLoop.Step();

			// The target index is passed as the string "1", the position at x = 4.
			hole.SendMessage("MoveBlackHole", "1");  // as the game manager does on a rocket hit
			EngineLoop.Run(1f);
			// A second into the move the meteorite is put at the hole's current position and
			// switched on, so it overlaps the trigger mid-move. Two seconds later the hole must be
			// at x = 4, checked to two decimals.
			meteorite.transform.position = hole.transform.position;
			meteorite.gameObject.SetActive(true);
			EngineLoop.Run(2f);
			Assert.Equal(4f, hole.transform.position.x, 2);
		}

		// The star-rescue game: on the second rescue the guide's sideways walk after the climb leads the
		// rescued star, which trails behind it instead of running ahead.
		[Fact]
		public void TheRescuedStarTrailsTheGuideOnTheSidewaysWalk()
		{
			var game = Plain("Game").AddComponent<GameController_e104_w2_1>();
			game.GameCamera = new GameObject("GameCamera");
			game.SceneCamera = new GameObject("SceneCamera");
			game.npcTico = new GameObject("Tico");
			game.npcTico.AddComponent<ActorChar>();
			// The guide starts at a fixed position, and the asserts compare the first star's x
			// with the guide's x.
			game.npcTico.transform.position = new Vector3(17f, 4.7f, -15.6f);
			game.babyStars = new GameObject[3];
			for (int i = 0; i < 3; i++) (game.babyStars[i] = new GameObject("Star" + i)).AddComponent<ActorChar>();
			game.effTears = Plains("Tear", 3);
			game.effRightAnwers = Plains("Right", 3);
			game.effRescuedStars = Plains("Rescued", 3);
			game.effStarDust = Plains("Dust", 3);
			game.effClearStars = Plains("ClearStar", 3);
			game.posCamera = new Transform[4];
			for (int i = 0; i < 4; i++) game.posCamera[i] = new GameObject("CameraPos" + i).transform;
			// The mic component's isSounded is set by the test, in place of a real sound.
			var mic = new GameObject("Plugin").AddComponent<MicComponent>();
			mic.obj_Mic = new GameObject("Sprite (UI_input_mphone)");
			game.sndFootWork = game.sndSuccess = game.gameObject.AddComponent<AudioSource>();
			game.DialogData = Plains("Dialog", 12);
			game.gameObject.SetActive(true);
			EngineLoop.Step();

			// Each round's start dialog ends, then the child makes a sound into the mic.
			for (int round = 0; round < 2; round++)
			{
				game.DialogData[round].SetActive(false);
				EngineLoop.Step();
				mic.isSounded = true;
				EngineLoop.Run(round == 0 ? 9f : 5.7f);
			}
			Assert.True(game.effRescuedStars[1].activeSelf);
			Assert.True(game.babyStars[0].transform.position.x < game.npcTico.transform.position.x);
		}

		// The duck hunt: a duck found in the first view, where Pritevio walks and gives the hints, plays
		// Pritevio's find scene.
		[Fact]
		public void ADuckFoundInPriteviosViewPlaysPritevioFindScene()
		{
			var cam = Cam();
			// One camera serves as both the main and the UI camera.
			cam.tag = "MainCamera";
			var game = Plain("GameManager").AddComponent<EP221_C2_GameManager>();
			game.MainCamera = cam.gameObject;
			game.UICamera = cam;
			game.TalkPritevio = new GameObject("TalkPritevio");
			game.BackBoard = new GameObject("BackBoard");
			game.LeftBtn = new GameObject("LeftButton");
			game.RightBtn = new GameObject("RightButton");
			game.LeftBtn.AddComponent<BoxCollider>();
			game.RightBtn.AddComponent<BoxCollider>();
			var duck = new GameObject("Duck");
			// The duck is tagged UFO and has a collider at the origin. The UI duck also gets a
			// collider.
			duck.tag = "UFO";
			duck.AddComponent<BoxCollider>();
			game.Ducks_Array = new[] { duck };
			game.UI_Ducks_Array = new[] { Plain("UiDuck") };
			// Both ducks get the duck component and an Animator.
			foreach (GameObject d in new[] { duck, game.UI_Ducks_Array[0] }) d.AddComponent<EP221_C2_Duck>().gameObject.AddComponent<Animator>();
			game.UI_Ducks_Array[0].AddComponent<BoxCollider>();
			var path = new GameObject("Path").AddComponent<LcPath>();
			// A two-point path for the game's one path entry.
			path.forms = new[] { new GameObject("From").transform, new GameObject("To").transform };
			game.Path_Array = new[] { path.transform };
			game.BoatWood = Plain("Boat");
			game.BoatWood.AddComponent<EP221_C2_AgentShip>();
			game.PritevioObj = Plain("Pritevio");
			// A stopping distance of 100 means the agent is already within its stopping distance
			// of any nearby goal.
			game.PritevioObj.AddComponent<NavMeshAgent>().stoppingDistance = 100f;
			game.PritevioObj.AddComponent<Animator>();
			var pritevio = game.PritevioObj.AddComponent<EP221_C2_AgentDLA>();
			pritevio.controller_Game = game.gameObject;
			pritevio.particle = Plain("Particle");
			pritevio.soundParticle = game.gameObject.AddComponent<AudioSource>();
			game.SE_Duck = game.SE_Success = game.SE_ShowDuck = game.gameObject;
			var cuts = new GameObject("CutScenes").AddComponent<EP221_C2_CutSceneManager>();
			cuts.Guide_CutScene = Plain("Guide");
			cuts.DFind_CutScenes = Plains("DFind", 1);
			cuts.BFind_CutScenes = Plains("BFind", 1);
			game.CutSceneManager = cuts;
			game.gameObject.SetActive(true);
			EngineLoop.Step();

			// The guide scene ends, the game starts and the child taps the duck.
			cuts.Guide_CutScene.SetActive(false);
			// Three seconds after the guide scene ends the duck is tapped, then five seconds pass.
			// Only the DFind scene may show.
			EngineLoop.Run(3f);
			Tap(cam.WorldToScreenPoint(duck.transform.position));
			EngineLoop.Run(5f);
			Assert.True(cuts.DFind_CutScenes[0].activeSelf);
			Assert.False(cuts.BFind_CutScenes[0].activeSelf);
		}

		// The pie choice: a tap beside the pies leaves the choice open, and a tap on a pie then starts its game.
		[Fact]
		public void ATapBesideThePiesLeavesThePieChoiceOpen()
		{
			var cam = Cam();
			var table = new GameObject("table");
			// The table is a box three units below the pie at the origin. The first tap hits it
			// and not the pie.
			table.transform.position = new Vector3(0f, -3f, 0f);
			table.AddComponent<BoxCollider>();
			var pie = new GameObject("heart_pie");
			// The pie is named heart_pie.
			pie.AddComponent<BoxCollider>();
			var game = Plain("TouchManager").AddComponent<touchManager_104c3>();
			game.cam = cam;
			game.gameMgr1 = Plain("GameMgr1");
			game.gameMgr2 = Plain("GameMgr2");
			game.waitDialog = Plain("Wait");
			game.clickSE = game.gameObject.AddComponent<AudioSource>();
			// bStart is set before activation, so the first tap counts.
			game.bStart = true;
			game.gameObject.SetActive(true);
			EngineLoop.Step();

			Tap(cam.WorldToScreenPoint(table.transform.position));
			Tap(cam.WorldToScreenPoint(pie.transform.position));
			Assert.True(game.gameMgr1.activeSelf);
		}

		// The two-item drag game: an item dragged over the other and on to empty space, let go there, goes back.
		[Fact]
		public void AnItemLetGoOverEmptySpaceAfterPassingAnotherGoesBack()
		{
			var cam = new GameObject("Cam").AddComponent<Camera>();
			var root = Plain("DragGame");
			var game = root.AddComponent<DragBase_AddMultiTouch>();
			game.cam = cam;
			var items = new GameObject[2];
			for (int i = 0; i < 2; i++)
			{
				items[i] = new GameObject("Item" + i);
				items[i].tag = "MiniGameItem";
				// Items at x = -1.5 and 1.5, ten units ahead, tagged MiniGameItem. The empty point
				// is three units above item 1.
				items[i].transform.position = new Vector3(3f * i - 1.5f, 0f, 10f);
				items[i].AddComponent<BoxCollider>();
			}
			game.guide = Plain("Guide");
			game.touchSound = Plain("TouchSound");
			game.meetSound = Plain("MeetSound");
			game.failActionItem = Plain("Fail");
			root.SetActive(true);
			EngineLoop.Step();
			root.SendMessage("ActionStart");

			Vector2 empty = cam.WorldToScreenPoint(items[1].transform.position + new Vector3(0f, 3f, 0f));
			// Item 0 is pressed, moved over item 1, moved on to empty space and released there.
			// After one second it must be back at its start within 0.001.
			Tap(cam.WorldToScreenPoint(items[0].transform.position));
			Input.SetTouches(new Touch { position = cam.WorldToScreenPoint(items[1].transform.position), phase = TouchPhase.Moved });
			EngineLoop.Step();
			Input.SetTouches(new Touch { position = empty, phase = TouchPhase.Moved });
			EngineLoop.Step();
			Input.SetTouches(new Touch { position = empty, phase = TouchPhase.Ended });
			EngineLoop.Run(1f);
			Assert.True(Vector3.Distance(new Vector3(-1.5f, 0f, 10f), items[0].transform.position) < 0.001f);
		}
	}
}
