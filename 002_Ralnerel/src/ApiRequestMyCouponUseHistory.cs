/*
 * Requests the account's coupon use history with the account id and access token. Parsing adds
 * nothing to the base step, so the callback sees only what the base sets in resultData.
 */
using Doozy.Engine;
using UnityEngine;
using SimpleJSON;
using Doozy.Engine.UI;
using PritevioLabs;

public class ApiRequestMyCouponUseHistory : BaseApiRequest
{
    public ApiRequestMyCouponUseHistory(BaseApiRequest.delegateCallBackEvent callback)
    {
        SetUrl("https://api.service.example/slp.coupon.myCouponUseHistory");

        OnCallBackEvent += callback;
    }


    public override void AddParameter()
    {
        base.AddParameter();

        //필드데이타 : 개별 필디이름 : 필드값 이런식으로 추가
        AddFieldData("account_id", PritevioPlatform.GetAccountManager().GetAccountId());
        AddFieldData("access_token", PritevioPlatform.GetAccountManager().GetAccessToken());
    }

    public override void Parsing()
    {
        base.Parsing();
    }
}
