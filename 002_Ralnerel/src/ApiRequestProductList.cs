/*
 * Fetches the product list using only the base parameters, with no account fields. The response's
 * "msg" is decrypted through the app manager's encryption controller and stored as plain text in
 * ProductListResultData. A response with res "0" is cached under a fixed encrypted player-prefs
 * key. A failed request falls back to that cache and the offline controller, or shows the
 * first-connection error if there is none.
 */
using Ralnerel;
using UnityEngine;
using SimpleJSON;
using PritevioLabs;

public class ApiRequestProductList : BaseApiRequest
{
    public ApiRequestProductList(BaseApiRequest.delegateCallBackEvent callBack)
    {
        SetUrl("https://api.service.example/slp.dlaProductList");

        OnCallBackEvent += callBack;

        AddParameter();
    }


    public override void AddParameter()
    {
        base.AddParameter();
    }

    public override void Parsing()
    {
        resultData = new ProductListResultData();
        base.Parsing();

        if (resultData.res == "serverRequestFail")
        {
            if (EncryptedPlayerPrefs.HasKey("PRODUCT_LIST1000000005"))
            {
                nodeJ = JSON.Parse(EncryptedPlayerPrefs.GetString("PRODUCT_LIST1000000005"));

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
            EncryptedPlayerPrefs.SetString("PRODUCT_LIST1000000005", nodeJ.ToString());
        }

        var res = nodeJ["res"];
        resultData.res = res.Value;
        if (resultData.res != "0") return;

        res = nodeJ["msg"];

        PDebug.Log(res.Value);

        // The cache holds the response text before this step, so a cached response is decrypted
        // the same way as a live one.
        string binterpreted =  PritevioPlatform.GetAppManager().GetEncryptionSolveController().Decrypt(res.Value);
        PDebug.TalrerenLog(binterpreted);

        ((ProductListResultData)resultData).msg = binterpreted;
    }
}
