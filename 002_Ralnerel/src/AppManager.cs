/*
 * Holds app-wide state: it hands out the helper components found among its children, keeps the
 * current episode id and checks the loaded scene by name. References are gathered in Awake, so
 * code that reads them must run after it. The episode id is cleared whenever an "OnLogout" message
 * is broadcast.
 */
using UnityEngine;

public class AppManager : MonoBehaviour {
	private AppSceneState appSceneState;
	private LocalSessionController localSessionController;
	private ActionLogController actionLogController;
	private EncryptionSolveController encryptionSolveController;
	private PlatformDateTime platformDateTime;
	private ObbevoPreference obbevoPreference;

	
	private string epId;
	
	/// <summary>
	/// Created directly rather than looked up among child objects.
	/// </summary>
	private AppPushController appPushController = new AppPushController();

	/// <summary>
	/// GetComponentInChildren returns null for a component that is absent or inactive at this
	/// point, and the matching getter then returns null.
	/// </summary>
	void Awake () {
		Messenger.AddListener("OnLogout",LogoutPritevioPlatformDefaultValue);
		localSessionController = GetComponentInChildren<LocalSessionController>();
		actionLogController = GetComponentInChildren<ActionLogController>();
		encryptionSolveController = GetComponentInChildren<EncryptionSolveController>();
		platformDateTime = GetComponentInChildren<PlatformDateTime>();
		obbevoPreference = GetComponentInChildren<ObbevoPreference>();
	}
	
	public void SetEpId(string epId)
	{
		this.epId = epId;
	}

	public string GetEpId()
	{
		return epId;
	}	
	
	void LogoutPritevioPlatformDefaultValue ()
	{
		epId = string.Empty;
	}

	public AppSceneState GetLastAppSceneState(){
		return this.appSceneState;
	}

	public void SetCurrentAppSceneState(AppSceneState currentSceneState){
		this.appSceneState = currentSceneState;
	}

	public ObbevoPreference GetObbevoPreference(){
		return obbevoPreference;
	}
	public PlatformDateTime GetPlatformDateTime(){
		return platformDateTime;
	}

	public AppPushController GetAppPushController(){
		return appPushController;
	}

	public LocalSessionController GetLocalSessionController(){
		return localSessionController;
	}

	public ActionLogController GetActionLogController(){
		return actionLogController;
	}

	public EncryptionSolveController GetEncryptionSolveController(){
		return encryptionSolveController;
	}

	public bool IsSplashScene()
	{
		if (Application.loadedLevelName == "DLA_SplashScene")
			return true;
		
		return false;
	}


	/// <summary>
	/// True for the main, report and download scenes, and false for the splash scene or any other.
	/// </summary>
	public bool IsPlatformScene ()
	{
		if (Application.loadedLevelName == "DLA_Main" || Application.loadedLevelName == "DLA_Report_Scene" || Application.loadedLevelName == "DLA_DownLoadScene") {
			return true;
		}
		return false;
	}

	public bool IsMainScene ()
	{
		if (Application.loadedLevelName == "DLA_Main" ) {
			return true;
		}
		return false;
	}
	
	public bool IsReportScene ()
	{
		if (Application.loadedLevelName == "DLA_Report_Scene" ) {
			return true;
		}
		return false;
	}
}
