/*
 * Routes a page request, given as a PageType name string and an optional id, to the right scene,
 * popup or UI screen. GotoPage first stores the request and then checks the scene. Names
 * containing "report" need the report scene, and every other name needs the main scene. If the
 * wrong scene is active, GotoPage starts a scene load and returns, and ContinueGotoPage can later
 * replay the stored request. Only once the scene matches is the string parsed into PageType and
 * dispatched by the switch. The mission_goto_report cases re-enter GotoPage through the static
 * instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pritevio;
using Ralnerel;
using Dbg;

public class DLAPageSelector : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it refers to the most recently woken DLAPageSelector and is null
	/// before any has woken.
	/// </summary>
	public static DLAPageSelector instance;

	/// <summary>
	/// GotoPage matches only the member names against its type string; the numeric values group the
	/// pages by area.
	/// </summary>
	public enum PageType {
		none,
		main_categorycard = 100,
		main_categorycard_episodemap = 110,
		main_categorycard_episodemap_learningobjective = 120,


		shop_main = 200,

		mission_main = 300,
		mission_progress = 310,
		mission_complete = 320,

		profile_selector = 400,
		profile_selector_create = 410,
		profile_selector_modify = 420,

		forcing_episode = 510, 
		forcing_episode_all = 520,

		moreapp_dlalv1 = 610,
		moreapp_dlalv2 = 620,
		moreapp_dlalv3 = 630,
		moreapp_obbevo = 640,


		report_main = 1000,
		report_theme = 1100,
		report_review = 1200,
		report_intell = 1300,
		report_ranktag = 1400,
		report_stat = 1500,

		//2000 푸시 ...
		mission_goto_signup = 2000,
		/// <summary>
		/// Shares value 2000 with mission_goto_signup, so parsing either name yields the same value
		/// and both reach the signup case.
		/// </summary>
		mission_goto_signup2 = 2000,
		mission_goto_profile_modify = 2010,
		mission_goto_download_dlalv1 = 2020,
		mission_goto_download_dlalv2 = 2030,
		mission_goto_download_dlalv3 = 2040,
		mission_goto_download_obbevo = 2050,
		mission_goto_webview_fb = 2060,
		mission_goto_webview_insta = 2065,
		mission_goto_report_main = 2070,
		mission_goto_report_teme = 2080,
		mission_goto_report_intell = 2090,
		mission_goto_report_review = 2100,
		mission_goto_report_ranktag = 2110,
		mission_goto_report_stat = 2120,
		mission_goto_purchase_first = 2130,
		mission_goto_purchase_re = 2140,
		mission_goto_webview_store = 2150,

	}

	/// <summary>
	/// Set from the type string on each dispatch. GotoMain, GotoMap and GotoLearningObjective read
	/// it after the switch, including from a scroll callback and a delayed Invoke.
	/// </summary>
	private PageType pageType;


	/// <summary>
	/// The last requested type and id, kept so ContinueGotoPage can replay the request after a
	/// scene load.
	/// </summary>
	private string connectionType = string.Empty;
	private string connectionID = string.Empty;

	private bool sceneChange = false;





	/// <summary>
	/// Reset to false at the start of each GotoPage and set to true when a scene load starts, so it
	/// reads true after a call that deferred its page.
	/// </summary>
	public bool IsSceneChange {
		set { sceneChange = value; }
		get { return sceneChange; }
	}

	
	void Awake() {
		instance = this;
	}





	/// <summary>
	/// strId defaults to "0". It is used as the category id for main and map pages and is passed to
	/// ResetView for the more-apps popups.
	/// </summary>
	public void GotoPage(string type, string strId = "0") {


		this.connectionType = type;
		this.connectionID = strId;

		this.IsSceneChange = false;

		// Looked up once for the fb, insta and store cases below, which read its URLs or package
		// name.
		MoreAppsData moreAppsDataDLA1 = MoreAppsDataController.GetMoreAppsData("1000000005");

		// This is a substring test on the raw string, so "mission_goto_report_main" also contains
		// "report" and needs the report scene before its case runs.
		if (this.connectionType.Contains("report") == true) {
			if (PritevioPlatform.GetAppManager().IsReportScene() == false) {
				StartCoroutine(MoveToReportSceneCoroutine());
				return;
			}
		}
		else {
			// Any other string, even one that is no PageType name, first sends the user to the
			// main scene when another scene is active.
			if (PritevioPlatform.GetAppManager().IsMainScene() == false) {
				MoveToMainScene();
				return;
			}
		}
		
		// IsDefined with a string matches member names exactly. A numeric string such as "100", or
		// a name in a different case, falls to none, and nothing is shown.
		if (System.Enum.IsDefined(typeof(PageType), type)) {
			pageType = (PageType) System.Enum.Parse(typeof(PageType), type);
		} else {
			pageType = PageType.none;
			return;
		}
		
		switch(pageType) {
		case PageType.none:
			
			break;



		// =================================
		// Main 관련.
		// =================================
		case PageType.main_categorycard:
			{
				GotoMain();
			}
			break;

		case PageType.main_categorycard_episodemap:
			{
				// Opens the map directly, without scrolling the card list first.
				GotoMap();
			}
			break;

		case PageType.main_categorycard_episodemap_learningobjective:
			{
				// GotoMain scrolls to the card, and its callback opens the map, which then
				// schedules the learning objective popup.
				GotoMain();
			}
			break;
			

			


			
		// =================================
		// Shop 관련.
		// =================================
		case PageType.shop_main:
			{
				PritevioPlatform.PopupManager.PageModalController.Show("Popup_Shop_s3", false);
			}
			break;
			

			
			
		// =================================
		// Mission 관련.
		// =================================
		case PageType.mission_main:
			{
				PritevioPlatform.PopupManager.PageModalController.Show("Popup_Mission2", false);
			}
			break;
			
		case PageType.mission_progress:
			{
				// The Show result is cast to PopupMission so that the progress tab can be selected
				// once the popup opens.
				PopupMission popupMission = (PopupMission) PritevioPlatform.PopupManager.PageModalController.Show("Popup_Mission2", false);
				popupMission.SelectProgressMission();
			}
			break;

		case PageType.mission_complete:
			{
				PopupMission popupMission = (PopupMission) PritevioPlatform.PopupManager.PageModalController.Show("Popup_Mission2", false);
				popupMission.SelectCompleteMission();
			}
			break;

		// =================================
		// User Profile 관련.
		// =================================
		case PageType.profile_selector:
			{
				PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Selector", true);
			}
			break;

		case PageType.profile_selector_create:
			{
				// The selector opens first, and the create popup is shown over it; the modify case
				// below follows the same order.
				PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Selector", true);
				PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Create", true);
			}
			break;

		case PageType.profile_selector_modify:
			{
				PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Selector", true);
				PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Modify", true);
			}
			break;

		// =================================
		// Forcing 관련.
		// =================================
		case PageType.forcing_episode:
			{
			}
			break;

		case PageType.forcing_episode_all:
			{
			}
			break;
			
			
			
		// =================================
		// MoreApps 관련.
		// =================================
		case PageType.moreapp_dlalv1:
			{
				PopupMoreApps popupMoreApps = (PopupMoreApps) PritevioPlatform.PopupManager.PageModalController.Show("Popup_MoreAppsDLA1", false);
				// strId is handed to the popup to pick what it shows; the other three more-apps
				// cases differ only in the popup name.
				popupMoreApps.ResetView(strId);
			}
			break;
			
		case PageType.moreapp_dlalv2:
			{
				PopupMoreApps popupMoreApps = (PopupMoreApps) PritevioPlatform.PopupManager.PageModalController.Show("Popup_MoreAppsDLA2", false);
				popupMoreApps.ResetView(strId);
			}
			break;
			
		case PageType.moreapp_dlalv3:
			{
				PopupMoreApps popupMoreApps = (PopupMoreApps) PritevioPlatform.PopupManager.PageModalController.Show("Popup_MoreAppsDLA3", false);
				popupMoreApps.ResetView(strId);
			}
			break;
			
		case PageType.moreapp_obbevo:
			{
				PopupMoreApps popupMoreApps = (PopupMoreApps) PritevioPlatform.PopupManager.PageModalController.Show("Popup_MoreAppsOBBEVO", false);
				popupMoreApps.ResetView(strId);
			}
			break;


		// =================================
		// Report 관련.
		// =================================
		case PageType.report_main:
			{
				ReportUIManager.instance.SelectPage(ReportUIManager.SubPageType.Page_Init, 0);
			}
			break;

		case PageType.report_theme:
			{
				ReportUIManager.instance.SelectPage(ReportUIManager.SubPageType.Page_Play_Theme, 0);
			}
			break;

		case PageType.report_review:
			{
				ReportUIManager.instance.SelectPage(ReportUIManager.SubPageType.Page_Play_Review, 0);
			}
			break;

		case PageType.report_intell:
			{
				ReportUIManager.instance.SelectPage(ReportUIManager.SubPageType.Page_Play_Intell, 0);
			}
			break;

		case PageType.report_ranktag:
			{
				ReportUIManager.instance.SelectPage(ReportUIManager.SubPageType.Page_Rank_Tag, 0);
			}
			break;

		case PageType.report_stat:
			{
				ReportUIManager.instance.SelectPage(ReportUIManager.SubPageType.Page_Stat_Skill, 0);
			}
			break;


			
		// =================================
		// PUSH 관련.
		// =================================
		case PageType.mission_goto_signup:
			{
				PritevioPlatform.PopupManager.PopupController.Show("Popup_SignUp", false);
			}
			break;
		case PageType.mission_goto_profile_modify:
			{
				PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Selector", true);
			}
			break;
		case PageType.mission_goto_download_dlalv1:
			{
				MoreAppsData moreAppsData1 = MoreAppsDataController.GetMoreAppsData("1000000003");
				// Marks the mission action as done by storing 1 under the enum member's name. The
				// other download, webview and store cases do the same under their own names.
				PlayerPrefs.SetInt(PageType.mission_goto_download_dlalv1.ToString(), 1);
				// Opens the target app's store URL with the utm source of the same entry as
				// moreAppsDataDLA1 added as tracking source. The dlalv2, dlalv3 and obbevo cases
				// differ only in the target id.
				RalnerelApplicationContext.GetConext().native.api.OpenAppStore(moreAppsData1.GetStoreUrlWithTrackingSource(MoreAppsDataController.GetMoreAppsData("1000000005").moreapps_campaign_utm_source));
			}
			break;
		case PageType.mission_goto_download_dlalv2:
			{
				MoreAppsData moreAppsData2 = MoreAppsDataController.GetMoreAppsData("1000000004");
				PlayerPrefs.SetInt(PageType.mission_goto_download_dlalv2.ToString(), 1);
				RalnerelApplicationContext.GetConext().native.api.OpenAppStore(moreAppsData2.GetStoreUrlWithTrackingSource(MoreAppsDataController.GetMoreAppsData("1000000005").moreapps_campaign_utm_source));
			}
			break;
		case PageType.mission_goto_download_dlalv3:
			{
				MoreAppsData moreAppsData3 = MoreAppsDataController.GetMoreAppsData("1000000005");
				PlayerPrefs.SetInt(PageType.mission_goto_download_dlalv3.ToString(), 1);
				RalnerelApplicationContext.GetConext().native.api.OpenAppStore(moreAppsData3.GetStoreUrlWithTrackingSource(MoreAppsDataController.GetMoreAppsData("1000000005").moreapps_campaign_utm_source));
			}
			break;
		case PageType.mission_goto_download_obbevo:
			{
				MoreAppsData moreAppsData4 = MoreAppsDataController.GetMoreAppsData("1000000001");
				PlayerPrefs.SetInt(PageType.mission_goto_download_obbevo.ToString(), 1);
				RalnerelApplicationContext.GetConext().native.api.OpenAppStore(moreAppsData4.GetStoreUrlWithTrackingSource(MoreAppsDataController.GetMoreAppsData("1000000005").moreapps_campaign_utm_source));
			}
			break;
		case PageType.mission_goto_webview_fb:
			{
				PlayerPrefs.SetInt(PageType.mission_goto_webview_fb.ToString(), 1);
				WebviewPlugin.LoadWithNaviBar(moreAppsDataDLA1.moreapps_FBURL);
			}
			break;
		case PageType.mission_goto_webview_insta:
			{
				PlayerPrefs.SetInt(PageType.mission_goto_webview_insta.ToString(), 1);
				WebviewPlugin.LoadWithNaviBar(moreAppsDataDLA1.moreapps_InstaURL);
			}
			break;
		case PageType.mission_goto_report_main:
			{
				// Re-enters GotoPage with the plain report name and id "0". The report scene is
				// already active here, so that call goes straight to SelectPage, and it overwrites
				// connectionType and connectionID.
				instance.GotoPage(DLAPageSelector.PageType.report_main.ToString(), "0");
			}
			break;
		case PageType.mission_goto_report_teme:
			{
				instance.GotoPage(DLAPageSelector.PageType.report_theme.ToString(), "0");
			}
			break;
		case PageType.mission_goto_report_intell:
			{
				instance.GotoPage(DLAPageSelector.PageType.report_intell.ToString(), "0");
			}
			break;
		case PageType.mission_goto_report_review:
			{
				instance.GotoPage(DLAPageSelector.PageType.report_review.ToString(), "0");
			}
			break;
		case PageType.mission_goto_report_ranktag:
			{
				instance.GotoPage(DLAPageSelector.PageType.report_ranktag.ToString(), "0");
			}
			break;
		case PageType.mission_goto_report_stat:
			{
				instance.GotoPage(DLAPageSelector.PageType.report_stat.ToString(), "0");
			}
			break;
		case PageType.mission_goto_purchase_first:
			{
				// First and repeat purchase both open the same shop popup as shop_main.
				PritevioPlatform.PopupManager.PageModalController.Show("Popup_Shop_s3", false);
			}
			break;
		case PageType.mission_goto_purchase_re:
			{
				PritevioPlatform.PopupManager.PageModalController.Show("Popup_Shop_s3", false);
			}
			break;
		case PageType.mission_goto_webview_store:
			{
				PlayerPrefs.SetInt(PageType.mission_goto_webview_store.ToString(), 1);
				// Passes the package name, not a URL, to OpenAppStore.
				RalnerelApplicationContext.GetConext().native.api.OpenAppStore(moreAppsDataDLA1.moreapps_PackageName);
			}
			break;
			



		}
		
	}




	
	
	/// <summary>
	/// Replaces the platform flow queue with recommend followed by pageMove, then loads DLA_Main
	/// synchronously. Unlike the report path, nothing in this method replays the stored request.
	/// </summary>
	private void MoveToMainScene() {
		IsSceneChange = true;

		Queue<FlowName> newFlowQueue = new Queue<FlowName>();
		newFlowQueue.Enqueue(FlowName.recommend);
		newFlowQueue.Enqueue(FlowName.pageMove);
		PritevioPlatform.FlowController.SetNewFlowQueue(newFlowQueue);
		Application.LoadLevel("DLA_Main");
		
	}


	/// <summary>
	/// Loads the report scene asynchronously and, once the operation is done, replays the stored
	/// request through ContinueGotoPage. That replay resets IsSceneChange to false.
	/// </summary>
	private IEnumerator MoveToReportSceneCoroutine() {
		IsSceneChange = true;
		
		AsyncOperation async = Application.LoadLevelAsync("DLA_Report_Scene");
		yield return async;
		
		if (async.isDone) {
			ContinueGotoPage();
		}
		
	}

	/// <summary>
	/// Uses the fields saved by the last GotoPage, so it replays whichever request came last.
	/// </summary>
	public void ContinueGotoPage() {
		GotoPage(this.connectionType, this.connectionID);
	}


	
	/// <summary>
	/// For main_categorycard_episodemap and its learning-objective variant the map opens in the
	/// scroll callback, so it waits for the card scroll to finish.
	/// </summary>
	private void GotoMain() {
		if (pageType == DLAPageSelector.PageType.main_categorycard_episodemap || pageType == DLAPageSelector.PageType.main_categorycard_episodemap_learningobjective) {
			MainUIManager.instance.CategoryUIScrollCard(connectionID, delegate {
				GotoMap();
			});
		} else {
			// Plain main_categorycard only scrolls to connectionID and passes no callback.
			MainUIManager.instance.CategoryUIScrollCard(connectionID, null);
		}

	}


	private void GotoMap() {			
		// Skipped when no category UI controller is available, but the learning objective Invoke
		// below still runs.
		if (MainUIManager.instance.CategoryUIController != null) {
			MainUIManager.instance.OpenEpMapUI(MainUIManager.instance.CategoryUIController.GetCategoryCardDataByID(connectionID));
		}

		if (pageType == DLAPageSelector.PageType.main_categorycard_episodemap_learningobjective) {
			// Invoke calls by method name after half a second, so GotoLearningObjective runs on a
			// later frame; renaming that method breaks this string-based call.
			Invoke("GotoLearningObjective", 0.5f);
		}

	}
	

	private void GotoLearningObjective() {
		// The result is cast to PopupLearningObjective so that ResetView can be called with the
		// category id in connectionID.
		PopupLearningObjective popupLearningObjective = (PopupLearningObjective) PritevioPlatform.PopupManager.PageModalController.Show("Popup_LearningObjective", false);
		popupLearningObjective.ResetView(connectionID, string.Empty);
	}




	private void GotoProfile() {
		PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Selector", true);

		if (pageType == DLAPageSelector.PageType.profile_selector_create || pageType == DLAPageSelector.PageType.profile_selector_modify) {
			Invoke("GotoProfileEdit", 0.5f);
		}
	}


	private void GotoProfileEdit() {
		if (pageType == DLAPageSelector.PageType.profile_selector_create) {
			PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Create", true);
		} else if (pageType == DLAPageSelector.PageType.profile_selector_modify) {
			PritevioPlatform.PopupManager.PageModalController.Show("Popup_Profile_Modify", true);
		}

	}






}
