/*
 * Derives season-pass facts from purchase history rows, each held as text fields in
 * PurchaseHistoryData. PurchaseHistoryController reads the season-pass subset that
 * PurchaseManager.SetPurchaseHistoryData filters to products of type "all". From it, it computes
 * remaining pass days, the still-valid purchases and whether any purchase exists. Results depend
 * on the platform date-time at the call.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public struct PurchaseHistoryData
{
    public string account_id;
    public string app_id;
    public string product_id;
    public string pay_method;
    public string price;
    public string receipt;
    public string reg_date;
    public string expired_date;
    public string period;
    public string refund;
    public string goods_name;

    public PurchaseHistoryData(string accountId)
    {
        account_id = accountId;
        app_id = string.Empty;
        product_id = string.Empty;
        pay_method = string.Empty;
        price = string.Empty;
        receipt = string.Empty;
        reg_date = string.Empty;
        expired_date = string.Empty;
        period = string.Empty;
        refund = string.Empty;
        goods_name = string.Empty;
    }
}

public class PurchaseHistoryController
{
    public PurchaseHistoryController()
    {

    }

    /// <summary>
    /// Set only by GetSeasonPassDay, so it reflects that method's last call and is false before any
    /// call.
    /// </summary>
    public bool haveProdcut { get; private set; }

    /// <summary>
    /// season pass 소진 날짜를 return 현재 약관에서 에피소드별 구매에 대한 소진 날짜를 표기하지 않기로 함.
    /// </summary>
    public string GetSeasonPassDay()
    {
        double totalDay = 0;

        List<PurchaseHistoryData> seasonProductList = PritevioPlatform.GetPurchaseManager().ListSeasonPassPurchaseHistoryData;
        ProductDataController productController = PritevioPlatform.GetTableData().GetProductDataController();

        // Remaining days of all unexpired passes are summed, so overlapping passes add up rather
        // than merge.
        foreach (PurchaseHistoryData purchaseData in seasonProductList)
        {
            InAppProductData productData = productController.GetInAppProduct(purchaseData.product_id);

            if (productData.type == "all")
            {
                // A period of 10000 returns Pass_lifetime at once, skipping the remaining rows.
                if (productData.period == 10000)
                {
                    haveProdcut = true;
                    return "Pass_lifetime";
                }
                else
                {
                    TimeSpan ts = DateTime.Parse(purchaseData.expired_date).Subtract(PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime());

                    // Expired rows add nothing; expired_date must parse or DateTime.Parse throws.
                    if (ts.TotalDays > 0)
                    {
                        totalDay = totalDay + ts.TotalDays;
                    }
                }
            }
        }

        // No remaining time gives Pass_upgrade with haveProdcut false.
        if (totalDay <= 0)
        {
            haveProdcut = false;
            return "Pass_upgrade";
        }

        // Under one day returns "0"; otherwise the total is truncated, so 2.9 days returns "2".
        if (totalDay < 1)
        {
            haveProdcut = true;
            return "0";
        }
        else
        {
            PDebug.Log("totalDay : " + totalDay);

            int d = (int)totalDay;
            haveProdcut = true;
            return d.ToString();
        }
    }

    /// <summary>
    /// Builds a new list from the manager's season-pass rows whose expiry is still after platform
    /// time, leaving the source list untouched.
    /// </summary>
    public List<PurchaseHistoryData> GetVaildSeasonProductPurchaseHistoryDataList(List<PurchaseHistoryData> seasonProductList)
    {
        List<PurchaseHistoryData> vaildSeasonProductList = new List<PurchaseHistoryData>();

        List<PurchaseHistoryData> listSeasonPassPurchaseHistoryData = PritevioPlatform.GetPurchaseManager().ListSeasonPassPurchaseHistoryData;

        ProductDataController productController = PritevioPlatform.GetTableData().GetProductDataController();

        DateTime nowDateTime = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();

        for (var i = 0; i < listSeasonPassPurchaseHistoryData.Count; i++)
        {
            InAppProductData productData = productController.GetInAppProduct(listSeasonPassPurchaseHistoryData[i].product_id);

            if (productData.type == "all")
            {
                TimeSpan ts = DateTime.Parse(listSeasonPassPurchaseHistoryData[i].expired_date).Subtract(nowDateTime);

                if (ts.TotalDays > 0)
                {
                    vaildSeasonProductList.Add(listSeasonPassPurchaseHistoryData[i]);
                }
            }
        }

        return vaildSeasonProductList;
    }

    /// <summary>
    /// True when any season-pass row exists, expired or not; other product types do not count.
    /// </summary>
    public bool HaveOncePurchase()
    {
        List<PurchaseHistoryData> seasonProductPurchaseHistoryDataList = PritevioPlatform.GetPurchaseManager().ListSeasonPassPurchaseHistoryData;

        if (seasonProductPurchaseHistoryDataList.Count == 0)
        {
            return false;
        }

        return true;
    }
}
