/*
 * Wires several game components from bare GameObjects, drives time with EngineLoop and feeds
 * simulated touches and mouse state through Input, then asserts which scene and effect objects end
 * up active and where transforms or public fields end up. Plain builds objects inactive so a test
 * can fill every field before switching one on. Scene builds a one-step CutsceneMgr that sends a
 * message to a receiver. CharSeekGame chains such scenes into a two-question game. Tap presses for
 * exactly one step and then clears the touches. Most tests wire fields, activate, take a step, and
 * only then send the entry message or input that the real flow would send.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class GamesActorTests : EngineTest
	{
		// Screen points over the left and the right half of what the game camera sees.
		static readonly Vector2[] tapPoints = { new Vector2(320f, 360f), new Vector2(960f, 360f) };

		/// <summary>
		/// The object is returned already inactive, so components added to it are wired before it
		/// is switched on; tests call SetActive(true) themselves, or leave it off when only its
		/// activeSelf is read as a sign of what the game showed.
		/// </summary>
		static GameObject Plain(string name)
		{
			var go = new GameObject(name);
			go.SetActive(false);
			return go;
		}

		// A cut-scene that, after a short pause, sends the message to the receiver.
		static GameObject Scene(string name, GameObject receiver, string message)
		{
			var go = Plain(name);
			// The tests leave run time for this step's 0.1 delay. For example, the Run(0.5f) after
			// activation covers the start scene and the ask scene, at 0.1 each, before touch is
			// expected to be on.
			go.AddComponent<CutsceneMgr>().steps = new[] { new CutsceneStep { action = CutsceneStep.Action.SendMessage, delay = 0.1f, receiver = receiver, message = message } };
			return go;
		}

		// The character-seeking game with two characters, the left and the right half of the view.
		static CharSeekGameCon_E301_C5 CharSeekGame(GameObject startScene)
		{
			// The camera keeps its default pose, at the origin. The two touch areas below sit at x
			// = -5 and 5, ten units in front of it, so each falls under one of the tapPoints
			// halves.
			var cam = new GameObject("GameCam").AddComponent<Camera>();
			var root = Plain("CharSeek");
			var game = root.AddComponent<CharSeekGameCon_E301_C5>();
			game.gameCam = cam;
			// Two plays with indexes {0, 1} mean two questions, one per character, before the end
			// scene.
			game.gamePlayNum = 2;
			game.charIndexes = new[] { 0, 1 };
			game.touchAreas = new GameObject[2];
			game.askQuestionScenes = new GameObject[2];
			game.successScenes = new GameObject[2];
			game.successEffs = new GameObject[2];
			// These arrays are not fed by the loop; the first test only checks that fail scene 0
			// or 1 came up, so the third entry is just filler.
			game.waitScenes = new[] { Plain("Wait0"), Plain("Wait1") };
			game.failScenes = new[] { Plain("Fail0"), Plain("Fail1"), Plain("Fail2") };
			// Character 0 sits on the left (x = -5) and character 1 on the right (x = 5), each an
			// 8 by 8 box at depth 10. Each ask scene messages BeginGamePlay and each success scene
			// messages AskQuestion back to the root, so after a correct tap the next question
			// follows with no help from the test.
			for (int i = 0; i < 2; i++)
			{
				var area = new GameObject("Char" + i);
				area.transform.position = new Vector3(i == 0 ? -5f : 5f, 0f, 10f);
				area.AddComponent<BoxCollider>().size = new Vector3(8f, 8f, 1f);
				game.touchAreas[i] = area;
				game.askQuestionScenes[i] = Scene("Ask" + i, root, "BeginGamePlay");
				game.successScenes[i] = Scene("Success" + i, root, "AskQuestion");
				game.successEffs[i] = Plain("SuccessEff" + i);
				// The 0.2 duration is part of the 0.6 the first test runs after each correct tap:
				// effect, success scene, next question.
				game.successEffs[i].AddComponent<ParticleSystem>().duration = 0.2f;
			}
			// With null, the default start scene asks the first question on its own. The cut-scene
			// test passes its own start object and gives it steps only after this call.
			game.startScene = startScene ?? Scene("Start", root, "AskQuestion");
			game.endScene = Plain("End");
			game.induceEff = Plain("Induce");
			game.gameDoneEff = Plain("GameDone");
			// One AudioSource stands in for all three sounds; the tests never check sound.
			game.successSound = root.AddComponent<AudioSource>();
			game.failSound = game.successSound;
			game.gameDoneSound = game.successSound;
			return game;
		}

		/// <summary>
		/// The touch is cleared after the one step, so the next frame sees no finger and a later
		/// Tap counts as a fresh press rather than a held one.
		/// </summary>
		static void Tap(Vector2 point)
		{
			Input.SetTouches(new Touch { position = point, phase = TouchPhase.Began });
			EngineLoop.Step();
			Input.SetTouches();
		}

		[Fact]
		public void CharSeekGameRunsFromStartToItsEndOnTaps()
		{
			// No start scene is passed, so the default scene drives the flow: start, the first
			// question, then touch on, all within the 0.5 run.
			var game = CharSeekGame(null);
			game.gameObject.SetActive(true);
			EngineLoop.Run(0.5f);  // start scene, then the first question, then touch is on
			// A copy is taken once the first question is up, and the taps below follow that copy.
			// Each entry indexes both tapPoints and successEffs.
			int[] order = (int[])game.charIndexes.Clone();
			Assert.True(game.induceEff.activeSelf);

			// Worked case: if order[0] is 0, then 1 - 0 = 1 and the tap goes to tapPoints[1], the
			// right half, which is character 1 and the wrong one.
			Tap(tapPoints[1 - order[0]]);  // the wrong character: a fail scene, touch stays off
			Assert.True(game.failScenes[0].activeSelf || game.failScenes[1].activeSelf);
			Assert.False(game.induceEff.activeSelf);
			// The fail scenes here are plain objects with no cut-scene, so nothing else would send
			// BeginGamePlay. The test sends it to switch touch back on before the right answers.
			game.SendMessage("BeginGamePlay");

			// Each pass taps the character that question q asks for, checks that its own success
			// effect came on, and then runs long enough for the chain to reach the next question.
			for (int q = 0; q < 2; q++)
			{
				Tap(tapPoints[order[q]]);
				Assert.True(game.successEffs[order[q]].activeSelf);
				EngineLoop.Run(0.6f);  // effect, success scene, next question
			}

			// After the second success the test expects the end scene and the done effect to be
			// shown and the game's own object switched off.
			Assert.True(game.endScene.activeSelf);
			Assert.True(game.gameDoneEff.activeSelf);
			Assert.False(game.gameObject.activeSelf);
		}

		[Fact]
		public void DrumHitPlaysTheCharacterActionUntilItEnds()
		{
			// ActorChar and Drum share one object, so each SendMessage reaches both. The test
			// reads ActorChar.isIdle to tell whether the hit moved the character.
			var go = new GameObject("Drum");
			var actor = go.AddComponent<ActorChar>();
			var drum = go.AddComponent<Drum>();
			// Three sounds and three hit effects make indexes 0 to 2 valid, and the test uses both
			// ends of that range.
			drum.drumSound = new[] { go.AddComponent<AudioSource>(), go.AddComponent<AudioSource>(), go.AddComponent<AudioSource>() };
			drum.hitEffect = new[] { Plain("Hit0"), Plain("Hit1"), Plain("Hit2") };
			// One step before any message, so the components have started.
			EngineLoop.Step();

			go.SendMessage("SetIndex", 2);
			go.SendMessage("ActionStart", Vector3.zero);
			Assert.True(actor.isIdle);  // the outer ring does not move the character

			// Index 0 does move the character. The 1.1 second run lets its action finish, and the
			// character is idle again afterwards.
			go.SendMessage("SetIndex", 0);
			go.SendMessage("ActionStart", Vector3.zero);
			Assert.False(actor.isIdle);
			EngineLoop.Run(1.1f);
			Assert.True(actor.isIdle);
		}

		[Fact]
		public void CutsceneWaitsForTheActorsMoveBeforeItsNextCut()
		{
			// The actor starts at the origin and the spot is 2 units away. At speed 2 that is 2 /
			// 2 = 1 second of movement, which the two runs below straddle: still moving at 0.5,
			// arrived by 0.5 + 0.8 = 1.3.
			var actor = new GameObject("Pritevio").AddComponent<ActorChar>();
			var spot = new GameObject("Spot").transform;
			spot.position = new Vector3(2f, 0f, 0f);
			var start = Plain("Start");
			// The start object is passed in so the helper builds no default start scene. Its steps
			// are set after this call but before the game is switched on.
			var game = CharSeekGame(start);
			// The second step has no delay, so only the end of the move decides when the question
			// comes.
			start.AddComponent<CutsceneMgr>().steps = new[]
			{
				new CutsceneStep { action = CutsceneStep.Action.MoveTo, actor = actor, target = spot, speed = 2f },
				new CutsceneStep { action = CutsceneStep.Action.SendMessage, receiver = game.gameObject, message = "AskQuestion" },
			};
			game.gameObject.SetActive(true);

			EngineLoop.Run(0.5f);
			// Half-way through the move the actor is still busy, the start scene is still open,
			// and no question has been asked, so the induce effect is still off.
			Assert.False(actor.isIdle);
			Assert.True(start.activeSelf);
			Assert.False(game.induceEff.activeSelf);

			EngineLoop.Run(0.8f);  // arrived after one second: the next cut asks the first question
			Assert.Equal(spot.position, actor.transform.position);
			Assert.False(start.activeSelf);
			Assert.True(game.induceEff.activeSelf);
		}

		// The running game's path choice: a path that has no last-time speech takes the tap on the right way.
		[Fact]
		public void APathWithoutTheLastTimeSpeechTakesTheTapOnTheRightWay()
		{
			var cam = Cam();
			var choose = Plain("choosePath01").AddComponent<ChoosePath_107_C3>();
			choose.tempCamera = cam;
			choose.gameCamera_showPath = Plain("ShowPathCam").AddComponent<ActorCam>();
			choose.correctScene = Plain("Correct");
			choose.wrongScene = Plain("Wrong");
			choose.runningGame = Plain("RunningGame");
			choose.runningGame.AddComponent<RunningGame_107_C3>();
			choose.pritevio = new GameObject("Pritevio").AddComponent<ActorChar>();
			choose.boots = new GameObject("Boots").AddComponent<ActorChar>();
			choose.balloon = new GameObject("Balloon").AddComponent<ActorObject>();
			choose.fake_balloon = new GameObject("FakeBalloon");
			// The touch area is a child of the chooser, named touchArea01, with a default box
			// collider at the child's own position.
			var area = new GameObject("touchArea01");
			area.transform.parent = choose.transform;
			area.AddComponent<BoxCollider>();
			choose.gameObject.SetActive(true);
			// One step before the tap, so the chooser has started.
			EngineLoop.Step();

			// WorldToScreenPoint returns a Vector3; passing it to Tap drops its depth.
			Tap(cam.WorldToScreenPoint(area.transform.position));
			Assert.True(choose.correctScene.activeSelf);
			Assert.False(choose.gameObject.activeSelf);
		}

		// The birds' race: a tap speeds the race up once, however many frames the finger stays down.
		[Fact]
		public void ATapHeldDownSpeedsTheRaceUpOnce()
		{
			var cam = new GameObject("UICamera").AddComponent<Camera>();
			cam.transform.position = new Vector3(0f, 0f, -10f);
			new GameObject("CheckItem").AddComponent<BoxCollider>();
			var race = Plain("RaceGame").AddComponent<Controller_RaceGame_Birds>();
			race.ui_Camera = cam;
			race.actor_birds = new ActorBase[] { new GameObject("Bird").AddComponent<ActorObject>() };
			race.actor_Pritevio = new GameObject("Pritevio").AddComponent<ActorChar>();
			race.actor_Boots = new GameObject("Boots").AddComponent<ActorChar>();
			race.pos_end_birds = new[] { new GameObject("BirdsEnd").transform };
			// All three end points are one transform, set 100 units away.
			race.pos_end_Pritevio = race.pos_end_Boots = race.pos_end_birds[0];
			race.pos_end_birds[0].position = new Vector3(100f, 0f, 0f);
			race.obj_Cam = new GameObject("GameCam");
			race.pos_reset_lookat = new GameObject("LookAt");
			race.repeatDialogue = Plain("Repeat");
			race.Sand_dust_effect = Plain("SandDust");
			race.EndActionItem = new GameObject("EndAction");
			race.sound_touch = race.gameObject.AddComponent<AudioSource>();
			race.gameObject.SetActive(true);
			// The race runs for 0.6 seconds before any input.
			EngineLoop.Run(0.6f);

			Input.SetMousePosition(cam.WorldToScreenPoint(Vector3.zero));
			// The button stays down for a 0.2 second run, many frames, then is released for one
			// more step. The expected speed of 0.54, checked to three decimals, must come out the
			// same however many of those frames saw the button down.
			Input.SetMouseButton(0, true);
			EngineLoop.Run(0.2f);
			Input.SetMouseButton(0, false);
			EngineLoop.Step();
			Assert.Equal(0.54f, race.speed_birds, 3);
		}

		// The trampoline-flower game, one round, its one flower bouncing between its two lowest steps.
		static s205C1_Controller_Trampolinflower_game TrampolineGame()
		{
			var cam = Cam();
			// randomMaxStatus of 2 limits the flower to its two lowest steps, as the comment above
			// states.
			var flower = Plain("Flower").AddComponent<s205C1_Trampolinflower>();
			flower.randomMaxStatus = 2;
			flower.head = new GameObject("Head");
			var face = new GameObject("Face");
			face.AddComponent<Animator>();
			face.AddComponent<ActorChar>();
			// The face goes under the head and the stem under the flower. Each carries its own
			// Animator and ActorChar.
			face.transform.parent = flower.head.transform;
			var stem = new GameObject("Stem");
			// The stem is tagged Player and has the box collider. The tap at the flower's position
			// lands on it, because the stem sits at the flower's origin.
			stem.tag = "Player";
			stem.AddComponent<Animator>();
			stem.AddComponent<ActorChar>();
			stem.AddComponent<BoxCollider>();
			stem.transform.parent = flower.transform;
			var game = Plain("Game").AddComponent<s205C1_Controller_Trampolinflower_game>();
			game.cam = cam;
			game.trampolinFlowers = new[] { flower.gameObject };
			game.startActionItem = new[] { new GameObject("Start") };
			// One object stands in for four action items, since these tests only look at the end
			// and wait scenes.
			game.successActionItem_guide = game.successActionItem = game.failActionItem = new GameObject("ActionItem");
			game.waitActionItem_guide = new GameObject("WaitGuide");
			game.waitActionItem = new GameObject("Wait");
			// Each RandomShowScene has a single scene, so whatever the game picks, the tests know
			// which object to read.
			game.waitActionItem.AddComponent<RandomShowScene>().scene = new[] { Plain("Hint") };
			game.endActionItem = new GameObject("EndAction");
			game.endActionItem.AddComponent<RandomShowScene>().scene = new[] { Plain("End") };
			flower.gameObject.SetActive(true);
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			// The game is active and has stepped once before ActionStart, which starts the first
			// round.
			game.SendMessage("ActionStart");  // as the round's start cut does
			return game;
		}

		static void TapFlowerAtItsLowestStep(s205C1_Controller_Trampolinflower_game game)
		{
			Transform flower = game.trampolinFlowers[0].transform;
			// Frames are stepped until the flower's y scale drops to 0.65 or below. The cap of 600
			// keeps the loop finite if the scale never gets there.
			for (int i = 0; i < 600 && flower.localScale.y > 0.65f; i++) EngineLoop.Step();
			// This game is given a touch that is Ended, not Began, at the flower's screen
			// position, and the touches are cleared after one step.
			Input.SetTouches(new Touch { position = game.cam.WorldToScreenPoint(flower.position), phase = TouchPhase.Ended });
			EngineLoop.Step();
			Input.SetTouches();
		}

		// The trampoline-flower game: the first round asks for the lowest step, and a tap there wins it.
		[Fact]
		public void ATrampolineFlowerTappedAtItsLowestStepWinsTheFirstRound()
		{
			var game = TrampolineGame();
			TapFlowerAtItsLowestStep(game);
			// The end action item's one scene is what the game shows when the round is won.
			Assert.True(game.endActionItem.GetComponent<RandomShowScene>().scene[0].activeSelf);
		}

		// The trampoline-flower game: once the last round is won, no idle hint plays any more.
		[Fact]
		public void NoIdleHintPlaysAfterTheLastTrampolineRound()
		{
			var game = TrampolineGame();
			TapFlowerAtItsLowestStep(game);
			// The run lasts one idle delay plus a second, past the point where a wait hint would
			// have started.
			EngineLoop.Run(game.waitDelayTime + 1f);
			Assert.False(game.waitActionItem.GetComponent<RandomShowScene>().scene[0].activeSelf);
		}

		// The house items game: tapping an item already answered leaves the player free to pick the next one.
		[Fact]
		public void AnItemTappedAgainAfterItsRightCardLeavesTheNextItemOpen()
		{
			var cam = Cam();
			// The game and its sub-game point at each other through controller and
			// subGameController, so messages between them resolve in both directions.
			var game = Plain("ControllerGame").AddComponent<E301C202_ControllerGame>();
			var sub = new GameObject("SubGame").AddComponent<E301C202_ControllerSubGame>();
			game.cam = cam;
			game.actionItemPlayer = new GameObject("ActionItemPlayer");
			game.subGameController = sub.gameObject;
			sub.controller = game.gameObject;
			// Four guide effects on the game side. The sub-game has two guide cut-scenes, and the
			// second of them is what the test finally checks.
			game.guideEffect = new[] { Plain("Guide0"), Plain("Guide1"), Plain("Guide2"), Plain("Guide3") };
			game.checkItem = new GameObject[2];
			sub.guideCutscene = new[] { Plain("GuideCut0"), Plain("GuideCut1") };
			sub.guideEffect = new GameObject[0];
			sub.ui01 = new GameObject[2];
			sub.ui02 = new GameObject[2];
			// Item i sits at x = 4i - 2 (so -2 and 2) at y = -2. Its two cards sit at y = 2: card
			// 0, the correct one, at x = -2 goes into ui01, and card 1 at x = 2 goes into ui02.
			for (int i = 0; i < 2; i++)
			{
				game.checkItem[i] = new GameObject("Item" + i);
				// The items are tagged CollisionBox and the cards TargetPoint. The tags tell the
				// two kinds of hit apart.
				game.checkItem[i].tag = "CollisionBox";
				game.checkItem[i].transform.position = new Vector3(4f * i - 2f, -2f, 0f);
				game.checkItem[i].AddComponent<BoxCollider>();
				for (int c = 0; c < 2; c++)
				{
					var card = Plain("Card" + i + c);
					card.tag = "TargetPoint";
					card.transform.position = new Vector3(4f * c - 2f, 2f, 0f);
					card.AddComponent<BoxCollider>();
					var check = card.AddComponent<E301C202_UICheckItem>();
					check.bCorrect = c == 0;
					// One transform stands for the left, right and correct places of each card.
					check.leftTransform = check.rightTransform = check.correctTransform = card.transform;
					(c == 0 ? sub.ui01 : sub.ui02)[i] = card;
				}
			}
			sub.randomItemIndex = sub.gameObject.AddComponent<E301C2_RandomItemIndex>();
			// Four counts of 1 are given to E301C2_RandomItemIndex before the game is switched on.
			sub.randomItemIndex.itemTotalCount = new[] { 1, 1, 1, 1 };
			game.gameObject.SetActive(true);
			EngineLoop.Step();

			// ActionStart is sent before each of the first three taps, as the real flow does
			// between steps: pick item 0, pick its right card, then tap item 0 again.
			game.SendMessage("ActionStart");
			Tap(cam.WorldToScreenPoint(game.checkItem[0].transform.position));
			game.SendMessage("ActionStart");
			Tap(cam.WorldToScreenPoint(sub.ui01[0].transform.position));  // the right card
			game.SendMessage("ActionStart");
			Tap(cam.WorldToScreenPoint(game.checkItem[0].transform.position));
			// Item 1 is tapped with no ActionStart in between. The second guide cut-scene must
			// come up, so the repeated tap on item 0 did not leave the game stuck.
			Tap(cam.WorldToScreenPoint(game.checkItem[1].transform.position));
			Assert.True(sub.guideCutscene[1].activeSelf);
		}

		// The dice game: a second piece dropped on a face that already holds one goes back.
		[Fact]
		public void ASecondPieceDroppedOnAFilledDiceFaceGoesBack()
		{
			var cam = Cam();
			var game = Plain("DiceGame").AddComponent<E301C6_GameController>();
			game.cam = cam;
			game.actionItemPlayer = new GameObject("ActionItemPlayer");
			game.dice = new[] { new GameObject("Dice") };
			// The one face is tagged TargetPoint and sits at (0, 2, 0) with a collider. The pieces
			// below start on the other side, at y = -2.
			game.triggerChecker = new[] { new GameObject("Face0") };
			game.triggerChecker[0].tag = "TargetPoint";
			game.triggerChecker[0].transform.position = new Vector3(0f, 2f, 0f);
			game.triggerChecker[0].AddComponent<BoxCollider>();
			game.triggerChecker[0].AddComponent<E301C6_TriggerChecker>().boundaryEffect = Plain("Boundary");
			var pieces = new E301C6_DragItem[2];
			for (int i = 0; i < 2; i++)
			{
				var go = new GameObject("Piece" + i);
				go.tag = "CollisionBox";
				go.transform.position = new Vector3(4f * i - 2f, -2f, 0f);
				go.AddComponent<BoxCollider>();
				pieces[i] = go.AddComponent<E301C6_DragItem>();
				pieces[i].index = i;
				// Both pieces point at the same face transform for attaching and parenting, so the
				// second drop asks for a face that is already taken.
				pieces[i].attachTransform = pieces[i].parentTransform = new[] { game.triggerChecker[0].transform };
				pieces[i].successEffect = Plain("SuccessEffect" + i);
				// One AudioSource per piece stands in for its three sounds.
				pieces[i].pressSound = pieces[i].successSound = pieces[i].failSound = go.AddComponent<AudioSource>();
			}
			game.gameObject.SetActive(true);
			EngineLoop.Step();
			game.SendMessage("ActionStart");  // as the dice does once it has moved in

			// The pieces are dragged one after the other from their own spots to the face. Only
			// the first one's success effect may come on.
			foreach (var piece in pieces) Drag(cam, piece.transform.position, game.triggerChecker[0].transform.position, 0.01f);
			Assert.True(pieces[0].successEffect.activeSelf);
			Assert.False(pieces[1].successEffect.activeSelf);
		}

		// The clothing game: a tap in the moment an idle hint begins, before the icons pulse, leaves their size alone.
		[Fact]
		public void ATapAsTheClothingHintBeginsLeavesTheIconsTheirSize()
		{
			var cam = Cam();
			var game = Plain("Game1").AddComponent<ep124_C3_game1_Controller>();
			game.cam = cam;
			game.waitActionDelay = 1f;
			// One two-element array is shared by six fields, and one object by several fields
			// below. The test reads only the icon scales.
			game.cameraZoomUp = game.imaginationCloud = game.cloudIconArrary = game.questionSound01 = game.questionSound02 = game.failSound = new[] { Plain("Thing0"), Plain("Thing1") };
			game.eff_fleecyCloud = game.eff_CloudSound = game.buble_down = game.pingPongSound = game.waitSound = Plain("Effect");
			game.touchWaitEffLeft = game.touchWaitEffRight = game.uiTouchActive = game.ui_touchFail = game.eff_fleecyCloud;
			game.boots = new GameObject("Boots");
			game.ui_ItemBack = new GameObject("ItemBack");
			game.uiStartPos = game.bootsStartPos = game.bootsEndPos = new GameObject("Spot").transform;
			game.correct_icon = new[] { Plain("Correct0"), Plain("Correct1"), Plain("Correct2"), Plain("Correct3") };
			// Five icons at x = 2i - 4, that is -4, -2, 0, 2 and 4. Icon 3, the one tapped, is at
			// x = 2.
			game.clothes_icon = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				game.clothes_icon[i] = Plain("Icon" + i);
				game.clothes_icon[i].transform.position = new Vector3(2f * i - 4f, 0f, 0f);
				game.clothes_icon[i].AddComponent<BoxCollider>();
			}
			game.gameObject.SetActive(true);
			// RunUntil's result is asserted, so the test stops here if touch never becomes enabled
			// within RunUntil's limit.
			Assert.True(EngineLoop.RunUntil(() => game.isTouchEnable, 2000));

			EngineLoop.Run(game.waitActionDelay + 0.2f);  // the hint has begun, the icons not yet pulsing
			Tap(cam.WorldToScreenPoint(game.clothes_icon[3].transform.position));
			// Both the tapped icon and the first correct icon must still be at scale one after the
			// tap.
			Assert.Equal(Vector3.one, game.clothes_icon[3].transform.localScale);
			Assert.Equal(Vector3.one, game.correct_icon[0].transform.localScale);
		}

		// The free xylophone: a finger kept on the first key plays the success cut once.
		[Fact]
		public void AFingerKeptOnTheFirstXylophoneKeyPlaysTheSuccessCutOnce()
		{
			var cam = Cam();
			var game = Plain("Xylophone").AddComponent<s205C3_Controller_Xylophone_Free_Game>();
			game.cam = game.ui_cam = cam;
			// A wait delay of 100 keeps the idle hint out of the few frames this test runs.
			game.waitDelayTime = 100f;
			// One object serves as all four plain action items.
			game.startActionItem = game.endActionItem = game.waitActionItem = game.buttonGuideActionItem = new GameObject("ActionItem");
			game.effect_touch = new[] { Plain("Effect") };
			var cut = Plain("SuccessCut");
			// The success cut has a single step with only a 0.1 delay. It is the object the test
			// watches switch on and then off.
			cut.AddComponent<CutsceneMgr>().steps = new[] { new CutsceneStep { delay = 0.1f } };
			game.successActionItem = new GameObject("Success");
			game.successActionItem.AddComponent<RandomShowScene>().scene = new[] { cut };
			var key = new GameObject("Key");
			key.tag = "CollisionBox";
			// The key is tagged CollisionBox, has a box collider at the origin and carries the
			// check item, which shares its one image object across three states.
			key.AddComponent<BoxCollider>();
			var item = key.AddComponent<s205C3_Xylophone_Key_CheckItem>();
			item.sound_key = key.AddComponent<AudioSource>();
			item.img_press = item.img_normal = item.img_guide = Plain("Image");
			game.gameObject.SetActive(true);
			EngineLoop.Step();

			Vector2 point = cam.WorldToScreenPoint(key.transform.position);
			// The first frame of the finger, a Began touch, must already have opened the success
			// cut.
			Input.SetTouches(new Touch { position = point, phase = TouchPhase.Began });
			EngineLoop.Step();
			Assert.True(cut.activeSelf);
			// Ten more frames follow with the same finger Moved on the key. At the end the cut
			// must be closed, so the held finger did not start it again.
			for (int i = 0; i < 10; i++)
			{
				Input.SetTouches(new Touch { position = point, phase = TouchPhase.Moved });
				EngineLoop.Step();
			}
			Assert.False(cut.activeSelf);
		}

		// The tent board: a passer-by entering it first does not keep the balloon that follows from spinning it.
		[Fact]
		public void ATentBoardSpinsForABalloonThatFollowsAPasserBy()
		{
			var board = new GameObject("Tent").AddComponent<ep132_C1_BoardCrush>();
			// The board is a trigger at the origin. The passer-by below, with a collider and a
			// Rigidbody, also sits at the origin, so it overlaps the board from the first step.
			board.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			board.waterBallon = new[] { Plain("WaterBallon0"), Plain("WaterBallon1"), Plain("WaterBallon2"), Plain("WaterBallon3") };
			var npc = new GameObject("Npc");
			npc.AddComponent<BoxCollider>();
			npc.AddComponent<Rigidbody>();
			EngineLoop.Step();

			// The balloon gets its collider and Rigidbody only now and is switched on at the
			// origin, so it enters the board after the passer-by.
			var balloon = board.waterBallon[0];
			balloon.AddComponent<BoxCollider>();
			balloon.AddComponent<Rigidbody>();
			balloon.SetActive(true);
			EngineLoop.Run(1f);
			// A second later the board must have turned to 180 degrees about y, checked to one
			// decimal.
			Assert.Equal(180f, board.transform.eulerAngles.y, 1);
		}

		// The river review game: when the rowing run ends, the river's water texture speeds up with the boat.
		[Fact]
		public void TheRiverWaterScrollsFasterWhenTheRowingRunEnds()
		{
			var river = Plain("BackGround").AddComponent<e204_C2_RiverMoveController>();
			// Three river pieces, four next positions and two water objects, each water object
			// with a renderer and its own UV scroller.
			river.riverObj = new[] { new GameObject("River0"), new GameObject("River1"), new GameObject("River2") };
			river.nextRiverPos = new Transform[4];
			for (int i = 0; i < 4; i++) river.nextRiverPos[i] = new GameObject("RiverPos" + i).transform;
			river.uvScrolling = new[] { new GameObject("Water0"), new GameObject("Water1") };
			foreach (var water in river.uvScrolling) { water.AddComponent<MeshRenderer>(); water.AddComponent<e204_C2_UvScrolling>(); }
			var game = Plain("ReviewGame").AddComponent<e204_C2_ReviewGameController>();
			game.pritevioAni = new GameObject("Pritevio").AddComponent<Animator>();
			game.bootsAni = new GameObject("Boots").AddComponent<Animator>();
			game.guideHand = game.gameObject.AddComponent<Animation>();
			game.bgBackGround = river.gameObject;
			game.npcCrocodileObj = new GameObject("Crocodile");
			// A success delay of 100 keeps the success step out of this run, while the 0.5 end
			// delay falls inside the 0.7 second run.
			game.successDelayTime = 100f;
			game.endActionTimeDelay = 0.5f;
			river.gameObject.SetActive(true);
			game.gameObject.SetActive(true);

			EngineLoop.Run(0.7f);
			// The first water's scroll speed in x must be 5 once the rowing run has ended.
			Assert.Equal(5f, river.uvScrolling[0].GetComponent<e204_C2_UvScrolling>().uvAnimationSpeed.x, 3);
		}
	}
}
