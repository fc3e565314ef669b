// The start: points the engine stand-in at this machine, lays out the scenes the platform loads by name
// and runs the frame loop from the first scene, DLA_SplashScene.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Server;
using UnityEngine;

public static class Program
{
	// The persistent root of DLA_SplashScene and the managers that PritevioPlatform.Awake and the
	// managers' own Awake look up among their children, and the page selector, which routes a link
	// across a scene change.
	const string PlatformRoot = @"
.: PritevioPlatform
AppManager: AppManager
AppManager/LocalSessionController: LocalSessionController
AppManager/ActionLogController: ActionLogController
AppManager/EncryptionSolveController: EncryptionSolveController
AppManager/PlatformDateTime: PlatformDateTime
AppManager/ObbevoPreference: ObbevoPreference
ContentResourceController: ContentResourceController
ContentResourceController/CutSceneManager: CutSceneManager
ContentResourceController/pritevioAppManger: -
ContentResourceController/iMenuObj: PopupEpisodeOption
ContentResourceController/iMenuObj/epVoiceRadioButton/buttonArray/0
ContentResourceController/iMenuObj/epVoiceRadioButton/buttonArray/1
ContentResourceController/iMenuObj/epVoiceRadioButton/selectArray/0
ContentResourceController/iMenuObj/epVoiceRadioButton/selectArray/1
ContentResourceController/iMenuObj/epSubTitleRadioButton/buttonArray/0
ContentResourceController/iMenuObj/epSubTitleRadioButton/buttonArray/1
ContentResourceController/iMenuObj/epSubTitleRadioButton/selectArray/0
ContentResourceController/iMenuObj/epSubTitleRadioButton/selectArray/1
AccountManager: AccountManager
AccountManager/ProfileManager: ProfileManager
AccountManager/PlayHistoryController: PlayHistoryController
AccountManager/RotationDataController: RotationDataController
PopupManager: PopupManager
RalnerelPopupManager: RalnerelPopupManager
LocalizeManager: LocalizeManager
TableDataManager: TableDataManager
ReportManager: ReportManager
FlowController: FlowController, OptionalXmlFlow
ApiRequestController: ApiRequestController
HeartActionController: HeartActionController
HeartActionController/giftHeart: HeartGift, UISprite
HeartActionController/useHeart: HeartUse, UISprite
EpisodeExecutor: EpisodeExecutor
EpisodeSceneChangeObserver: EpisodeSceneChangeObserver
PurchaseManager: PurchaseManager
QuestManager: QuestManager
CouponManager: CouponManager
DLAPageSelector: DLAPageSelector
UI Root/Camera: Camera, UICamera, PlatformUiCamera
UI Root/ProgressIndicatorController: ProgressIndicatorController
";

	const string SplashRoot = @"
.: DLASplashSceneController, PatchBundleResourceLoader
TitleObj: Animator
";

	// DLA_Main: the main screen's parts that the landing flows find by their static instance, and
	// the starter, which wakes after them.
	const string MainRoot = @"
MainUIManager: MainUIManager, HeaderController, UIPanel
LeadDownloadController: LeadDownloadController
MainSceneLandingFlow: MainSceneLandingFlow
Bottom/Option: BottomOptionView
Bottom/Notice: BottomNoticeView
Bottom/Faq: BottomFaqView
Camera: Camera, UICamera, PlatformUiCamera
MainSceneStarter: MainSceneStarter
";

	// DLA_Report_Scene: the report's root, which holds ReportMainController. Its views' slots stay empty:
	// ReportViewController loads each view's prefab the first time its tab is chosen. The top view's
	// profile picture is a root of its own, awake before the report's root draws its first view.
	const string ReportRoot = @"
.: ReportUIManager
reportMainController: ReportMainController
reportMainController/topView/profileUI: -
reportMainController/viewController: ReportViewController
reportMainController/viewController/baseView/0: -
reportMainController/viewController/baseView/1: -
reportMainController/viewController/baseView/2: -
reportMainController/viewController/baseView/3: -
reportMainController/viewController/baseView/4: -
reportMainController/viewController/baseView/5: -
reportMainController/viewController/allView: -
reportMainController/viewController/themeView: -
reportMainController/viewController/reviewView: -
reportMainController/viewController/intellView: -
reportMainController/viewController/rankView: -
reportMainController/viewController/statisView: -
";

	// DLA_DownLoadScene: the episode download's screen and its downloader (one tip, one picture).
	const string DownLoadRoot = @"
.: DownLoadScene
downLoadAndroid: DownLoadAndroid
downLoadAndroid/strTipTextKeyArray/download_tip
downLoadAndroid/strCharImgNameArray/download_char
";

	// Runs until the program quits, or for the seconds given on the command line.
	public static int Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : float.PositiveInfinity;
		using (ServiceServer server = PointAtThisMachine())
		{
			SetUpScenes();
			Stopwatch clock = Stopwatch.StartNew();
			FlowName flow = FlowController.currentFlowName;
			string scene = Application.loadedLevelName;
			string popup = null;
			int episodes = 0;
			while (!EngineLoop.QuitRequested && Time.time < seconds)
			{
				EngineLoop.Step();
				// The tables once parsed, the landing flows, the scenes and the popup on top as the program passes them.
				if (FlowController.currentFlowName != flow) Console.WriteLine("[start] flow: " + (flow = FlowController.currentFlowName));
				if (episodes == 0 && PritevioPlatform.GetTableData() != null && PritevioPlatform.GetTableData().GetEpisodeDataController() != null && (episodes = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeDataCount()) > 0)
					Console.WriteLine("[start] tables: " + episodes + " episodes");
				if (Application.loadedLevelName != scene) Console.WriteLine("[start] scene: " + (scene = Application.loadedLevelName));
				PopupUIView shown = PritevioPlatform.GetPopupManager() != null ? PritevioPlatform.GetPopupManager().GetPopupController().GetCurrentPopup() : null;
				if (shown != null && shown.name != popup) Console.WriteLine("[start] popup: " + (popup = shown.name));
				int ahead = (int)((Time.time - clock.Elapsed.TotalSeconds) * 1000);
				if (ahead > 0) Thread.Sleep(ahead);
			}
		}
		return 0;
	}

	// The data folder (a fresh one unless given) and the service hosts: the server stand-in on
	// 127.0.0.1 unless a URL is given. Returns the server it started, or null.
	public static ServiceServer PointAtThisMachine()
	{
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")))
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-start-" + Guid.NewGuid().ToString("N")));
		if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_SERVICE_URL"))) return null;
		ServiceServer server = ServiceServer.Start(0);
		Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", server.BaseUrl);
		return server;
	}

	// Registers the scenes that the platform loads by name and loads the first one.
	public static void SetUpScenes()
	{
		// The engine finds behaviours by name among the loaded assemblies: the game's is loaded first.
		System.Reflection.Assembly.Load(typeof(PritevioPlatform).Assembly.GetName());
		EngineLoop.RegisterScene("DLA_SplashScene", delegate
		{
			Spawn("PritevioPlatform", PlatformRoot, root =>
			{
				root.GetComponentInChildren<PlatformUiCamera>().typeGlobalValue = true;
				// The offline controller's prefab stays out of the scene until offline mode instantiates it.
				root.GetComponentInChildren<ApiRequestController>().offlineControllerPref = Prefab.Build("OfflineModeController", ".: OfflineModeController");
			});
			Prefab.Spawn("GALog", ".: GALog");
			Prefab.Spawn("DLASplashSceneController", SplashRoot);
		});
		EngineLoop.RegisterScene("DLA_Main", delegate { Prefab.Spawn("DLA_Main", MainRoot); });
		EngineLoop.RegisterScene("DLA_Report_Scene", delegate
		{
			SelectedProfileUI profile = Prefab.Spawn("profileUI", ".: SelectedProfileUI, UITexture").GetComponent<SelectedProfileUI>();
			Spawn("ReportUIManager", ReportRoot, root => root.GetComponentInChildren<ReportTopView>().profileUI = profile);
		});
		EngineLoop.RegisterScene("DLA_DownLoadScene", delegate { Prefab.Spawn("DownLoadScene", DownLoadRoot); });
		EngineLoop.LoadScene("DLA_SplashScene");
	}

	// A scene object whose serialized values differ from the blank ones: built, given its values,
	// then brought into the scene.
	static GameObject Spawn(string name, string text, Action<GameObject> values)
	{
		GameObject built = Prefab.Build(name, text);
		values(built);
		GameObject go = UnityEngine.Object.Instantiate(built);
		go.name = name;
		return go;
	}
}
