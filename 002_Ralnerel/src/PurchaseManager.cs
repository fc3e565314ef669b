/*
 * Holds purchase state for the session as a Unity component: four helper controllers, the cached
 * permission, history, product and season-pass lists, the point balance and flags. Other code
 * reads them through PritevioPlatform.GetPurchaseManager(), and server callbacks push fresh data
 * in through the Set methods. Controllers are created in Awake and recreated by Setup and
 * ResetPritevioPlatform, which discards any pending callback state they held.
 */
using UnityEngine;
using System.Collections.Generic;

public class PurchaseManager : MonoBehaviour
{
    PurchaseHistoryController purchaseHistoryController;
    BuyProductController buyProductController;
    PermissionController permissionController;
    PlatformPointController platformPointController;

    /// <summary>
    /// Lists start empty so readers see zero rows rather than null. The Set methods replace these
    /// list objects, except the season-pass list, which is cleared and refilled in place.
    /// </summary>
    List<EpisodePermissionData> listEpisodePermissionData = new List<EpisodePermissionData>();
    List<PurchaseHistoryData> listPurchaseHistoryData = new List<PurchaseHistoryData>();
    List<InAppProductData> listInAppProductData = new List<InAppProductData>();
    List<PurchaseHistoryData> listSeasonPassPurchaseHistoryData = new List<PurchaseHistoryData>();

    int point;

    bool seasonPass;

    bool dataSetupEnd;

    /// <summary>
    /// BuyProductController skips buying while this is true.
    /// </summary>
    bool retryRequestPermissionData;	//false = 에피 첫 클릭때에만 PermissionData를 요청하도록한다.

    public bool SeasonPass
    {
        get { return seasonPass; }
    }

    public PurchaseHistoryController PurchaseHistoryController
    {
        get { return purchaseHistoryController; }
    }

    public BuyProductController BuyProductController
    {
        get { return buyProductController; }
    }

    public PermissionController PermissionController
    {
        get { return permissionController; }
    }

    public PlatformPointController PlatformPointController
    {
        get { return platformPointController; }
    }

    public List<EpisodePermissionData> ListEpisodePermissionData
    {
        get { return listEpisodePermissionData; }
    }

    public List<PurchaseHistoryData> ListPurchaseHistoryData
    {
        get { return listPurchaseHistoryData; }
    }

    public List<InAppProductData> ListInAppProductData
    {
        get { return listInAppProductData; }
    }

    public List<PurchaseHistoryData> ListSeasonPassPurchaseHistoryData
    {
        get { return listSeasonPassPurchaseHistoryData; }
    }

    void Awake()
    {
        // Creating controllers in Awake makes them available before any Start code runs.
        purchaseHistoryController = new PurchaseHistoryController();
        buyProductController = new BuyProductController();
        permissionController = new PermissionController();
        platformPointController = new PlatformPointController();
    }

    public void Setup()
    {
        purchaseHistoryController = new PurchaseHistoryController();
        buyProductController = new BuyProductController();
        permissionController = new PermissionController();
        platformPointController = new PlatformPointController();
    }

    public bool IsPurchaseDataSetup()
    {
        return dataSetupEnd;
    }

    public void SetRetryRequestPermissionData(bool value)
    {
        retryRequestPermissionData = value;
    }

    public bool GetRetryRequestPermissionData()
    {
        return retryRequestPermissionData;
    }

    /// <summary>
    /// Clears flags, point and controllers and recreates the controllers, but keeps the cached
    /// lists.
    /// </summary>
    public void ResetPritevioPlatform()
    {
        retryRequestPermissionData = false;

        purchaseHistoryController = null;
        buyProductController = null;
        permissionController = null;
        platformPointController = null;

        point = 0;

        seasonPass = false;
        dataSetupEnd = false;

        Setup();
    }

    public bool IsSeasonPass()
    {
        return seasonPass;
    }

    public void SetPlatformPoint(int point)
    {
        this.point = point;
    }

    public int GetPlatformPoint()
    {
        return point;
    }

    public void SetSeasonPass()
    {
        seasonPass = true;
    }

    public void SetEpisodePermissionData(List<EpisodePermissionData> listEpisodePermissionData)
    {
        // Replacing the list leaves PermissionController's stored reference stale until its Setup
        // re-reads it, hence the call below.
        this.listEpisodePermissionData = listEpisodePermissionData;

        permissionController.Setup();
    }

    public void SetPurchaseHistoryData(List<PurchaseHistoryData> listPurchaseHistoryData)
    {
        this.listPurchaseHistoryData = listPurchaseHistoryData;

        listSeasonPassPurchaseHistoryData.Clear();

        ProductDataController productController = PritevioPlatform.GetTableData().GetProductDataController();
        // Each row's product must exist in the product table for the type check.
        foreach (PurchaseHistoryData data in this.listPurchaseHistoryData)
        {
            InAppProductData productData = productController.GetInAppProduct(data.product_id);

            if (productData.type == "all")
            {
                listSeasonPassPurchaseHistoryData.Add(data);
            }
        }

        // Set only here, so IsPurchaseDataSetup reports whether purchase history has arrived since
        // the last reset.
        dataSetupEnd = true;
    }

    public void SetInAppProductData(List<InAppProductData> listInAppProductData)
    {
        this.listInAppProductData = listInAppProductData;
    }
}
