/*
 * Sets up the report screen when its object wakes. It clears the report data and page state,
 * records the current profile's play history count in PlayerPrefs for members who are not guests,
 * and makes sure a ReportMainController exists before initializing its view. Later methods switch
 * tabs, step back a page and refresh views. Each returns early when the controller or a needed
 * field is missing, and the refresh methods and transform getters also return early outside the
 * report scene.
 */
using UnityEngine;

public class ReportUIManager : MonoBehaviour {
    
    /// <summary>
    /// Points at the most recently awakened instance.
    /// </summary>
    public static ReportUIManager instance;

	// The report's pages by their main page index, as each page's SetPageIndex gives it.
	public class SubPageType
	{
		public const int Page_Init = -1;
		public const int Page_Play_Theme = 0;
		public const int Page_Play_Review = 1;
		public const int Page_Play_Intell = 2;
		public const int Page_Rank_Tag = 3;
		public const int Page_Stat_Skill = 4;
	}
	public ReportMainController reportMainController;
	public UIStretch bgStretch;
	public UIStretch tapStretch;

    void Awake()
    {
        instance = this;

		ReportStaticManager.Instance.GetReportDataManager().ClearData();
		ReportStaticManager.Instance.GetReportPageController().ClearPage();
		if( PritevioPlatform.GetAccountManager().IsGuestIdMember() == false )
		{
			// The key combines the account id and the selected profile id. For example, account 12
			// with profile 3 gives 12_3_HistoryCount.
			string key = string.Format("{0}_{1}_HistoryCount",
			                           PritevioPlatform.GetAccountManager().GetAccountId(),
			                           PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId() );

			//최대 갯수를 저장 
			if( PritevioPlatform.GetAccountManager().PlayHistoryController.GetPlayHistoryDataBundle( PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId()) != null )
			{
				// Stores the number of entries in the history bundle. A missing bundle stores 0
				// instead.
				PlayerPrefs.SetInt(key, PritevioPlatform.GetAccountManager().PlayHistoryController.GetPlayHistoryDataBundle( PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId()).Length );
			}
			else
			{
				PlayerPrefs.SetInt(key, 0 );
			}
		}
		// If no controller was assigned in the inspector, the prefab is loaded from Resources and
		// placed under this object with unit scale.
		if (reportMainController == null)  
		{
			GameObject reportPrefab = Resources.Load("Prefabs/Report/Report_MainController") as GameObject;
			GameObject reportManager = GameObject.Instantiate(reportPrefab) as GameObject;
			reportManager.name = "ParentMainController";
			reportManager.transform.parent = transform;
			reportManager.transform.position = Vector3.zero;
			reportManager.transform.localScale = Vector3.one;
			reportMainController = reportManager.GetComponent<ReportMainController>();
		}
		// Runs whether the controller was assigned or freshly created.
		reportMainController.InitView();
	}

	public void OnClickPrev()
	{
		if (reportMainController == null) return;
		ReportStaticManager.Instance.GetReportPageController().PrevPage();
	}

	/// <summary>
	/// A negative selectIndex, including the default -1 that matches Page_Init, resets to the
	/// initial view. Otherwise the given tab and sub tab are opened.
	/// </summary>
	public void SelectPage(int selectIndex = -1, int subTapIndex = 0)
	{
		if (reportMainController == null) return;
		if ( selectIndex < 0) {
			reportMainController.InitView();
		} else {
			reportMainController.OnClickTap (selectIndex, subTapIndex);
		}
    }
	
	public void RefreshCurrentView()
	{
		if( PritevioPlatform.GetAppManager().IsReportScene() == false  || reportMainController == null)
			return;		
		reportMainController.UpdateCurrentView();
	}

	public void RefreshGoalView()
	{
		if( PritevioPlatform.GetAppManager().IsReportScene() == false )
			return;		

		// statisView may be null, so it is checked as well before refreshing.
		if (reportMainController != null && reportMainController.viewController.statisView != null) {
			reportMainController.viewController.statisView.RefreshGoalView();
		}
	}

	public Transform GetBgStretchTrans()
	{
		// Returns null outside the report scene or when the stretch is not assigned.
		if( PritevioPlatform.GetAppManager().IsReportScene() == false  || bgStretch == null)
			return null;
		return bgStretch.transform;
    }

	public Transform GetTapStretchTrans()
	{
		if( PritevioPlatform.GetAppManager().IsReportScene() == false  || tapStretch == null)
			return null;
		return tapStretch.transform;
	}
}
