/*
 * Builds the app's data tables at start-up and exposes each controller through a getter. Parsing
 * runs the local table parsers in a fixed order. It then loads product data from a remote XML file
 * when the network is reachable, or parses an empty product set when it is not. Every path ends in
 * one call to OnFinishDataInit, which fires CallBackResult, so that delegate must be assigned
 * before Parsing runs.
 */
using UnityEngine;
using Ralnerel;
using DLAProtocol;

public class TableDataManager : MonoBehaviour
{
	public delegate void TableDataInitFinish();
	/// <summary>
	/// Invoked without a null check, so leaving it unset throws when parsing finishes.
	/// </summary>
	public TableDataInitFinish CallBackResult;

	/// <summary>
	/// Controllers are created along with the manager, so the getters return live instances even
	/// before Parsing fills them.
	/// </summary>
	private EpisodeDataController epDataController = new EpisodeDataController();
	private CategoryDataController categoryDataController = new CategoryDataController();
	private SequenceDataController sequenceDataController = new SequenceDataController();

	private ReportGoalDataController reportGoalDataController = new ReportGoalDataController();
	private IntellDataController intellDataController = new IntellDataController();
	private ShopDataController shopDataController = new ShopDataController();

	private ProductDataController productDataController = new ProductDataController();

	private EventDataController eventDataController = new EventDataController();
	private LeadDownloadDataController    leadDownloadDataController = new LeadDownloadDataController();
	private QuestDataController questDataController = new QuestDataController();
	private MissionDataController missionDataController=new MissionDataController();

	private CheckinDataController checkinDataController=new CheckinDataController();

	private CouponUIDataController couponUIDataController = new CouponUIDataController();
	private CouponStringTableController couponStringTableController = new CouponStringTableController();


	private ApiOptionDataController apiOptionDataController = new ApiOptionDataController();
	private EpisodeAssetBundleTableController episodeAssetBundleTableController = new EpisodeAssetBundleTableController();

	public void Parsing()
	{
		// These parsers all run before the product step, whose result alone may arrive later
		// through a callback.
		apiOptionDataController.Parsing();
		epDataController.Parsing();
		categoryDataController.Parsing();
		sequenceDataController.Parsing();
		reportGoalDataController.Parsing();
		intellDataController.Parsing();
		questDataController.Parsing();
		missionDataController.Parsing();
		checkinDataController.Parsing();
        shopDataController.Parsing();
        episodeAssetBundleTableController.Parsing();

		couponUIDataController.Parsing();

		MoreAppsDataController.SetMoreAppsDataController();

		// 네트워크가 연결되어 있다면, 상품 정보를 갱신해준다.
		if ( RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess() )
			ProductXmlLoad();
		else
		{
			// Offline, products parse from an empty string and the callback fires before Parsing
			// returns.
			productDataController.Parsing( string.Empty );
			OnFinishDataInit();
		}


	}

	private void OnFinishDataInit()
	{
		CallBackResult();
	}

	void ProductXmlLoad()
	{
			HTTPXMLDataLoader dataLoader=new HTTPXMLDataLoader();

			// Completion is reported to OnProductXmlLoadComplete; until then CallBackResult has
			// not fired.
			dataLoader.Load( this, string.Format( "https://cdn.content.example/dla/data/dla_S3_product.xml" ), OnProductXmlLoadComplete );
	}

	void OnProductXmlLoadComplete(	HTTPXMLDataLoaderResult res)
	{
		// A failed load falls back to an empty product set, so initialization still completes
		// either way.
		if ( res.complete )
		{
			productDataController.Parsing( res.xml.OuterXml );
			OnFinishDataInit();
		}
		else
		{
			productDataController.Parsing( string.Empty );
			OnFinishDataInit();
		}

	}


	/// <summary>
	/// The event, lead-download and coupon-string controllers are not parsed by Parsing.
	/// </summary>
	public EventDataController GetEventDataController()
	{
		return eventDataController;
	}

	public LeadDownloadDataController GetLeadDownloadDataController()
	{
		return leadDownloadDataController;
	}

	public EpisodeAssetBundleTableController GetEpisodeAssetBundleTableController()
	{
		return episodeAssetBundleTableController;
	}

	public ApiOptionDataController GetApiOptionDataController()
	{
		return apiOptionDataController;
	}

	public EpisodeDataController GetEpisodeDataController()
	{
		return epDataController;
	}

	public CategoryDataController GetCategoryDataController()
	{
		return categoryDataController;
	}

	public ReportGoalDataController GetReportGoalDataController()
	{
		return reportGoalDataController;
	}

	public IntellDataController GetIntellDataController()
	{
		return intellDataController;
	}

	public SequenceDataController GetSequenceDataController()
	{
		return sequenceDataController;
	}

	public ShopDataController GetShopDataController()
	{
		return shopDataController;
	}

	public ProductDataController GetProductDataController()
	{
		return productDataController;
	}

	public QuestDataController GetQuestDataController()
	{
		return questDataController;
	}

	public MissionDataController GetMissionDataController()
	{
		return missionDataController;
	}

	
	public CheckinDataController GetCheckinDataController()
	{
		return checkinDataController;
	}

	public CouponUIDataController GetCouponUIDataController()
	{
		return couponUIDataController;
	}

	public CouponStringTableController GetCouponStringTableController()
	{
		return couponStringTableController;
	}
}
