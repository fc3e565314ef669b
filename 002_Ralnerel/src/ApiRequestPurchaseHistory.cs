/*
 * Fetches the account's purchase history and hands it to the purchase manager as a list of
 * PurchaseHistoryData. A response with res "0" is cached under a fixed encrypted player-prefs key,
 * and a failed request reuses it and starts the offline controller. With no cache, it closes
 * alerts, shows the first-connection error and stops. The account id read in AddParameter is
 * reused for every history entry.
 */
using System.Collections.Generic;
using Doozy.Engine;
using UnityEngine;
using SimpleJSON;
using Doozy.Engine.UI;
using PritevioLabs;

public class ApiRequestPurchaseHistory : BaseApiRequest
{
    /// <summary>
    /// Set in AddParameter, which the constructor calls, so it is filled before Parsing creates
    /// entries with it.
    /// </summary>
    private string accountId;

    public ApiRequestPurchaseHistory(BaseApiRequest.delegateCallBackEvent callBack)
    {
        SetUrl("https://api.service.example/sdla/buy/buyHistory");

        OnCallBackEvent += callBack;

        AddParameter();
    }

    public override void AddParameter()
    {
        base.AddParameter();

        accountId = PritevioPlatform.GetAccountManager().GetAccountId();
        AddFieldData("account_id", accountId);
        AddFieldData("access_token", PritevioPlatform.GetAccountManager().GetAccessToken());
    }

    public override void Parsing()
    {
        base.Parsing();

        if (resultData.res == "serverRequestFail")
        {
            if (EncryptedPlayerPrefs.HasKey("PURCHASE_HISTORY"))
            {
                // The cached JSON stands in for the server response and is parsed below using its
                // stored res.
                nodeJ = JSON.Parse(EncryptedPlayerPrefs.GetString("PURCHASE_HISTORY"));

                PritevioPlatform.ApiRequestController.InstantiateOfflineController();
            }


            else
            {
                Debug.Log("최초 플레이시 온라인 상태에서 패치파일을 받아야 원할한 실행이 가능합니다.");

                PritevioPlatform.GetPopupManager().GetAlertController().AllClose();

                PritevioPlatform.GetPopupManager().GetAlertController().FirstConnectNetError();
        
                return;
            }
        }

        else if (nodeJ["res"].Value == "0")
        {
            EncryptedPlayerPrefs.SetString("PURCHASE_HISTORY", nodeJ.ToString());
        }

        PDebug.TalrerenLog(nodeJ.ToString());
        var res = nodeJ["res"];

        resultData.res = res.Value;

        if(resultData.res != "0") return;

        List<PurchaseHistoryData> purchaseHistoryDataList = new List<PurchaseHistoryData>();

        int buyListCnt = nodeJ["buy_list"].Count;

        for (int i = 0; i < buyListCnt; ++i)
        {
            // Each entry gets the account id that was sent with the request, not one read from the
            // response.
            PurchaseHistoryData purchaseHistoryData = new PurchaseHistoryData(accountId);

            purchaseHistoryData.app_id = nodeJ["buy_list"][i]["app_id"].Value;
            purchaseHistoryData.product_id = nodeJ["buy_list"][i]["product_id"].Value;
            purchaseHistoryData.pay_method = nodeJ["buy_list"][i]["pay_method"].Value;
            purchaseHistoryData.price = nodeJ["buy_list"][i]["price"].Value;
            purchaseHistoryData.receipt = nodeJ["buy_list"][i]["receipt"].Value;
            purchaseHistoryData.reg_date = nodeJ["buy_list"][i]["reg_date"].Value;
            purchaseHistoryData.expired_date = nodeJ["buy_list"][i]["expired_date"].Value;
            purchaseHistoryData.period = nodeJ["buy_list"][i]["period"].Value;
            purchaseHistoryData.refund = nodeJ["buy_list"][i]["refund"].Value;
            // All buy_list fields, including price and the dates, are kept as strings.
            purchaseHistoryData.goods_name = nodeJ["buy_list"][i]["goods_name"].Value;

            purchaseHistoryDataList.Add(purchaseHistoryData);
        }

        // An empty buy_list still passes an empty list here, so the manager is called either way
        // once res is "0".
        PritevioPlatform.GetPurchaseManager().SetPurchaseHistoryData(purchaseHistoryDataList);
    }
}
