using System;
using System.Threading;
using Server;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// A test that starts from the main scene, booted as the start boots it against the server stand-in.
	public abstract class MainSceneTest : EngineTest
	{
		protected ServiceServer server;

		// Boots from the splash to the main scene as the start does, the usage agreement accepted.
		protected void Main()
		{
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null);
			FirstLanding();
			server = Program.PointAtThisMachine();
			Program.SetUpScenes();
			Until(() => UnityEngine.Object.FindObjectOfType<PopupUsageAgreement>() != null);
			UnityEngine.Object.FindObjectOfType<PopupUsageAgreement>().OnClickConfirm();
			// The landing flows run, at a child's pace, through to the quests and the day's attendance.
			Until(() => Application.loadedLevelName == "DLA_Main" && Attended());
			// The attendance's gift, then its board, closed as a child closes them.
			PopupAttendanceGift gift = null;
			Until(() => (gift = UnityEngine.Object.FindObjectOfType<PopupAttendanceGift>()) != null && gift.gameObject.activeInHierarchy);
			Click(gift, "OnClickClose");
			EngineLoop.Run(1f);
			Click(UnityEngine.Object.FindObjectOfType<PopupAttendanceCheck>(), "CloseView");
			EngineLoop.Run(1f);
		}

		// Frames at a child's pace (the server's answers take real time) until the condition holds.
		protected static void Until(Func<bool> condition)
		{
			Assert.True(EngineLoop.RunUntil(() => { Thread.Sleep(1); return condition(); }, 60000));
		}

		static bool Attended()
		{
			QuestManager quests = PritevioPlatform.GetQuestManager();
			return quests.GetQuestController() != null && quests.GetQuestServerDataBundle() != null && !quests.GetQuestController().IsAvailableOfQuestId("checkin_1");
		}

		// A button wired to the view's handler as the scene wires it, clicked through NGUI.
		protected static void Click(MonoBehaviour view, string handler)
		{
			GameObject button = new GameObject(handler);
			button.transform.parent = view.transform;
			button.AddComponent<UIEventTrigger>().onClick.Add(new EventDelegate(view, handler));
			UICamera.Notify(button, "OnClick", null);
			for (int i = 0; i < 30; i++) EngineLoop.Step();
		}

		// The landing flags as a fresh start of the program has them (statics outlive the engine's reset).
		static void FirstLanding()
		{
			SystemGlobal.firstMainLanding = SystemGlobal.firstReportLanding = SystemGlobal.firstRecommendLanding = true;
		}

		public override void Dispose()
		{
			base.Dispose();
			FirstLanding();
			if (server != null) server.Dispose();
		}
	}
}
