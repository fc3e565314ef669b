/*
 * Serves as the app's single persistent hub. The first instance survives scene loads, sets up
 * platform services and caches its child manager components in static fields, and every static
 * getter and property returns those cached references. Later instances are destroyed in Awake, so
 * the statics keep pointing at the first instance's children. The statics are null until that
 * first Awake runs, so they must not be used before it; only GetLocalizeManager creates its
 * component on demand. Update and the pause and focus callbacks re-apply the hidden navigation
 * bar.
 */
using UnityEngine;

public class PritevioPlatform : MonoBehaviour 
{
    private static AppManager appManager;  
	private static ContentResourceController contentResourceController;
	private static AccountManager accountManager;
	private static PopupManager popupManager;
	private static RalnerelPopupManager ralnerelPopupManager;
	private static LocalizeManager localizeManager;
	private static TableDataManager tableDataManager;
	private static StopWatchTimer playTimeStopWatch;
	private static ReportManager reportManager;
	private static PurchaseManager purchaseManager; 
	private static FlowController flowController;
	private static QuestManager questManager;
	private static CouponManager couponManager;
	private static HeartActionController heartActionController;
	private static EpisodeExecutor episodeExecutor;
	private static ApiRequestController apiRequestController;

	/// <summary>
	/// The properties and the Get methods return the same static fields, and callers use both
	/// styles.
	/// </summary>
	public static AccountManager AccountManager 
	{
		get{ return accountManager; } 
	}
	
	public static PopupManager PopupManager
	{
		get { return popupManager; }	
	}

	public static RalnerelPopupManager RalnerelPopupManager
	{
		get { return ralnerelPopupManager; }	
	}

	public static ReportManager ReportManager
	{
		get { return reportManager; }	
	}
	
	public static HeartActionController HeartActionController
	{
		get { return heartActionController; }	
	}
	
	public static EpisodeExecutor EpisodeExecutor
	{
		get { return episodeExecutor; }	
	}
	
	public static PurchaseManager PurchaseManager
	{
		get { return purchaseManager; }	
	}
	
	public static FlowController FlowController
	{
		get { return flowController; }	
	}    
	
	public static ApiRequestController ApiRequestController
	{
		get { return apiRequestController; }	
	}
	
	static PritevioPlatform instance = null;
	
	void Awake () 
	{   	
		// A second copy clears the shared offline controller and is destroyed at once, leaving the
		// first instance's statics untouched.
		if(instance != null)
		{
            global::ApiRequestController.offlineController = null;

            DestroyImmediate(gameObject);
			return;
		}
		
		instance = this;
		
		// Keeps this object and its manager children alive across scene changes so the static
		// references stay valid.
		DontDestroyOnLoad(gameObject);

		DisableSoftKey.DisableNavUI ();

		Application.targetFrameRate = 60;

		DontDestroyOnLoad(this.transform.gameObject);

		Ralnerel.RalnerelApplicationContext.Init ();

		GASendLog.Init();
		TapjoyLog.SetAppData("1.1.8");

		// Each manager is looked up among this object's children, and a missing child leaves its
		// static null. StopWatchTimer is the one component added here instead of looked up.
		appManager = GetComponentInChildren<AppManager>();
		contentResourceController = GetComponentInChildren<ContentResourceController>();
		accountManager = GetComponentInChildren<AccountManager>();
		popupManager = GetComponentInChildren<PopupManager>();
		ralnerelPopupManager = GetComponentInChildren<RalnerelPopupManager>();
		localizeManager = GetComponentInChildren<LocalizeManager>();
		tableDataManager = GetComponentInChildren<TableDataManager>();
		playTimeStopWatch = gameObject.AddComponent<StopWatchTimer>();
		reportManager = GetComponentInChildren<ReportManager>();
		flowController = GetComponentInChildren<FlowController>();
		apiRequestController = GetComponentInChildren<ApiRequestController>();
		heartActionController = GetComponentInChildren<HeartActionController>();
		episodeExecutor = GetComponentInChildren<EpisodeExecutor>();
		purchaseManager = GetComponentInChildren<PurchaseManager>();
		questManager = GetComponentInChildren<QuestManager>();
		couponManager = GetComponentInChildren<CouponManager>();
		
		// The five keys are set before the episode manager prefab, sound player and billing setup
		// that follow.
		EncryptedPlayerPrefs.keys = new string[5];
		EncryptedPlayerPrefs.keys[0] = "PREFS_KEY_PLACEHOLDER_0";
		EncryptedPlayerPrefs.keys[1] = "PREFS_KEY_PLACEHOLDER_1";
		EncryptedPlayerPrefs.keys[2] = "PREFS_KEY_PLACEHOLDER_2";
		EncryptedPlayerPrefs.keys[3] = "PREFS_KEY_PLACEHOLDER_3";
		EncryptedPlayerPrefs.keys[4] = "PREFS_KEY_PLACEHOLDER_4";
		
		AddMgrEpisode();

		AddSoundPlayer ();

		InitBilling();
	
		Debug.Log("  PritevioPlatform Awake End");
	}

	private void InitBilling()
	{
		Ralnerel.Billing.GoogleBilling.GetProvider ().BindingPurchaseRequester (new PlatformPurchaseRequestProxy());
	}
	
	private void AddMgrEpisode()
	{
		GameObject mgrEpisode = Resources.Load("Mgr_Episode") as GameObject;
		
		// Returns quietly when the prefab is missing from Resources.
		if(mgrEpisode == null)
		{
			return ;
		}
		
		GameObject mgrP = Instantiate(mgrEpisode) as GameObject;
		
		// Renaming removes the "(Clone)" suffix that Unity adds on Instantiate.
		mgrP.name = "Mgr_Episode";
	}
	
	public static void PostRequest(BaseApiRequest baseApiData)
	{
		apiRequestController.PostRequest(baseApiData);
	}

	public static AppManager GetAppManager()
	{
		return appManager;	
	}
	
	public static PurchaseManager GetPurchaseManager()
	{
		return purchaseManager;	
	}
	
	public static ReportManager GetReportManager()
	{
		return reportManager;	
	}
	
	public static QuestManager GetQuestManager()
	{
		return questManager;	
	}
	
	public static CouponManager GetCouponManager()
	{
		return couponManager;	
	}
	
	public static TableDataManager GetTableData()
	{
		return tableDataManager;	
	}
	
	public static LocalizeManager GetLocalizeManager()
	{
		// If no LocalizeManager child was found, a new standalone object is created once and
		// reused after that.
		if(localizeManager == null)
		{
			GameObject localizeObject = new GameObject("LocalizeManager");
			
			localizeManager = localizeObject.AddComponent<LocalizeManager>();
		}
		
		return localizeManager;	
	}
	
	public static AccountManager GetAccountManager()
	{
		return accountManager;	
	}
	
	public static PopupManager GetPopupManager()
	{
		return popupManager;	
	}
	
	public static RalnerelPopupManager GetRalnerelPopupManager()
	{
		return ralnerelPopupManager;	
	}	

	public static ContentResourceController GetContentResourceController()
	{
		return contentResourceController;	
	}
	
	public static StopWatchTimer GetStopWatchTimer()
	{
		return playTimeStopWatch;	
	}

	void Update()
	{
		// Re-applied every frame, as well as on pause and focus, so the navigation bar stays
		// hidden.
		DisableSoftKey.DisableNavUI ();
	}

	void OnApplicationPause(bool pause)
	{
		DisableSoftKey.DisableNavUI ();
	}

	void OnApplicationFocus()
	{
		DisableSoftKey.DisableNavUI ();
	}

	void AddSoundPlayer()
	{
		// Adds the sound player only when this object does not already have one.
		if (gameObject.GetComponent<RALNERELSoundPlayer>() == null)
		{
			gameObject.AddComponent<RALNERELSoundPlayer>();
		}
	}
}
