/*
 * Fetches the signed-in account's coupons and hands them to the coupon manager as a list of
 * CouponData. The constructor sets the endpoint, registers the caller's callback and adds the
 * account id and access token. Parsing runs after the base parsing step and shows a network-error
 * popup when the request failed. It then stops unless the result reports success and the response
 * "res" is "0".
 */
using System.Collections.Generic;
using Doozy.Engine;
using UnityEngine;
using SimpleJSON;
using Doozy.Engine.UI;
using PritevioLabs;

public class ApiRequestMyCouponList : BaseApiRequest
{
    public ApiRequestMyCouponList(BaseApiRequest.delegateCallBackEvent callback)
    {
        SetUrl("https://api.service.example/slp.coupon.myCouponList");

        OnCallBackEvent += callback;

        AddParameter();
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

        // A failed request closes any open alerts and shows the network-error alert. Nothing is
        // cached or sent to the coupon manager.
        if (resultData.res == "serverRequestFail")
        {
            PritevioPlatform.GetPopupManager().GetAlertController().AllClose();

            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();

            return;
        }

        if (!resultData.Success()) return;

        PDebug.TalrerenLog(nodeJ.ToString());

        var res = nodeJ["res"];
        resultData.res = res.Value;

        // Any code other than "0" leaves the coupon manager unchanged.
        if (resultData.res != "0") return;

        // An empty or absent myCouponList gives a count of zero, so an empty list is still passed
        // to SetCouponData.
        int myCouponListCnt = nodeJ["myCouponList"].Count;

        List<CouponData> couponDataList = new List<CouponData>();

        for (int i = 0; i < myCouponListCnt; ++i)
        {
            var couponData = new CouponData();

            couponData.couponTitle = nodeJ["myCouponList"][i]["coupon_title"].Value;
            couponData.appId = nodeJ["myCouponList"][i]["app_id"].Value;
            couponData.productId = nodeJ["myCouponList"][i]["product_id"].Value;
            couponData.skinId = nodeJ["myCouponList"][i]["skin_id"].Value;
            couponData.specialCode = nodeJ["myCouponList"][i]["special_skin_code"].Value;
            couponData.startDate = nodeJ["myCouponList"][i]["start_date"].Value;
            couponData.endDate = nodeJ["myCouponList"][i]["end_date"].Value;
            couponData.regDate = nodeJ["myCouponList"][i]["reg_date"].Value;
            couponData.couponCode = nodeJ["myCouponList"][i]["coupon_code"].Value;

            couponDataList.Add(couponData);
        }

        PritevioPlatform.GetCouponManager().SetCouponData(couponDataList);
    }
}
