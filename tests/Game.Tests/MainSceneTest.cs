using System;
using System.Collections.Generic;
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
			Main<PopupUsageAgreement>(agreement => agreement.OnClickConfirm());
		}

		// The same boot with the agreement of that kind answered as given.
		protected void Main<T>(Action<T> agree) where T : MonoBehaviour
		{
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null);
			server = Program.PointAtThisMachine();
			Program.SetUpScenes();
			T agreement = null;
			Until(() => (agreement = UnityEngine.Object.FindObjectOfType<T>()) != null);
			agree(agreement);
			// The landing flows run, at a child's pace, through to the quests and the day's attendance.
			Until(() => Application.loadedLevelName == "DLA_Main" && Attended());
			CloseAttendance();
		}

		// The attendance's gift, then its board, closed as a child closes them.
		protected static void CloseAttendance()
		{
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

		protected static void Enter(UIInput input, MonoBehaviour view, string handler, string text)
		{
			input.onChange.Add(new EventDelegate(view, handler));
			input.value = text;
		}

		// The parent signs up in the sign-up popup on show, both agreements checked; the member's
		// account info reloads the main scene.
		protected static void SignUp(PopupSignUp signUp, string email)
		{
			Enter(signUp.inputEmail, signUp, "OnClickEmailText", email);
			Enter(signUp.inputPassWord, signUp, "OnClickPassWordText", "secret12");
			signUp.OnClickCheckBox(signUp.cbTermsAgreeObj.gameObject);
			signUp.OnClickCheckBox(signUp.cbPersonalAgreeObj.gameObject);
			MainSceneStarter main = UnityEngine.Object.FindObjectOfType<MainSceneStarter>();
			Click(signUp, "OnClickSignUpButton");
			Until(() => PritevioPlatform.GetAccountManager().GetEmail() == email && UnityEngine.Object.FindObjectOfType<MainSceneStarter>() != main);
		}

		// The missions page, as its link opens it.
		protected static PopupMission Missions()
		{
			DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.mission_main.ToString(), "0");
			EngineLoop.Run(1f);
			return (PopupMission)PritevioPlatform.GetPopupManager().GetPageModalController().GetCurrentPopup();
		}

		// Plays an open episode from the category's map through its chapters, then home by the episode menu.
		protected static void Play(int cell, params string[] chapters)
		{
			MainUIManager.instance.CategoryUIController.OpenMapUI("c01");
			EngineLoop.Run(1f);
			EpisodeMapController map = MainUIManager.instance.CategoryUIController.episodeMapController;
			map.OnClickEpisodePlayBtn(map.GetComponentsInChildren<EpisodeCell>()[cell]);
			string episode = map.GetComponentsInChildren<EpisodeCell>()[cell].GetEpisodeData().ep_id;
			Until(() => Application.loadedLevelName == "episode_" + episode);
			foreach (string chapter in chapters)
			{
				Application.LoadLevel(chapter);
				EngineLoop.Run(6f);
			}
			PopupEpisodeOption menu = PritevioPlatform.GetContentResourceController().iMenuObj.GetComponent<PopupEpisodeOption>();
			Click(menu, "OnClickShowOption");
			Click(menu, "OnClickHome");
			Until(() => PritevioPlatform.AccountManager.PlayHistoryController.IsEpisodeComplete(episode));
		}

		// What the program logs while the action runs.
		protected static List<(LogType type, string line)> Logged(Action action)
		{
			var lines = new List<(LogType type, string line)>();
			Action<LogType, string> keep = (type, line) => lines.Add((type, line));
			Debug.logged += keep;
			try { action(); }
			finally { Debug.logged -= keep; }
			return lines;
		}

		public override void Dispose()
		{
			base.Dispose();
			if (server != null) server.Dispose();
		}
	}
}
