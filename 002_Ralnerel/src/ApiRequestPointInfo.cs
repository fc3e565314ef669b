/*
 * Reads the account's point balance. A response with res "0" is cached in encrypted player prefs,
 * and a failed request reuses it and starts the offline controller. With no cache, it shows the
 * first-connection error and stops. The account id, message and point come back as strings in
 * CheckPointResultData.
 */
using UnityEngine;
using SimpleJSON;

public class ApiRequestPointInfo : BaseApiRequest
{
    public ApiRequestPointInfo(BaseApiRequest.delegateCallBackEvent callback)
    {
        SetUrl("https://api.service.example/slp.user.get.my.point");
        OnCallBackEvent += callback;

        AddParameter();
    }

    /// <summary>
    /// Same request as the one-callback constructor, but also registers callback2 on
    /// OnCallBackEvent2.
    /// </summary>
    public ApiRequestPointInfo(BaseApiRequest.delegateCallBackEvent callback, BaseApiRequest.delegateCallBackEvent callback2)
    {
        SetUrl("https://api.service.example/slp.user.get.my.point");
        OnCallBackEvent += callback;
        OnCallBackEvent2 += callback2;

        AddParameter();
    }


    public override void AddParameter()
    {
        base.AddParameter();

        AddFieldData("account_id", PritevioPlatform.AccountManager.GetAccountId());
        AddFieldData("access_token", PritevioPlatform.AccountManager.GetAccessToken());
    }

    public override void Parsing()
    {
        // Set before base.Parsing, because the casts below rely on resultData still being this
        // type.
        resultData = new CheckPointResultData();
        base.Parsing();

        if (resultData.res == "serverRequestFail")
        {
            if (EncryptedPlayerPrefs.HasKey("POINT_INFO"))
            {
                nodeJ = JSON.Parse(EncryptedPlayerPrefs.GetString("POINT_INFO"));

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
            EncryptedPlayerPrefs.SetString("POINT_INFO", nodeJ.ToString());
        }

        var res = nodeJ["res"];
        resultData.res = res.Value;

        if (resultData.res != "0") return;

        res = nodeJ["account_id"];
        ((CheckPointResultData)resultData).account_id = res.Value;

        res = nodeJ["MSG"];
        ((CheckPointResultData)resultData).MSG = res.Value;

        // POINT is kept as the raw string, so it is not converted to a number here.
        res = nodeJ["POINT"];
        ((CheckPointResultData)resultData).POINT = res.Value;
    }
}
