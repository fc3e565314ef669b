/*
 * Handles product purchases in three ways: a single product paid by store cash or another pay
 * type, one episode paid in points, or a batch of episodes paid in points. Each successful path
 * chains asynchronous requests posted through PritevioPlatform. The buy request comes first, then
 * a refresh of the episode permission list, and on the single-product path a purchase-history
 * refresh and a toast follow. Entry points store state in fields that later callbacks read, so a
 * new purchase started before the previous chain ends replaces that state. Failed checks remove
 * the progress indicator and log instead of calling back.
 */
using System.Collections.Generic;

public class BuyProductController
{
    /// <summary>
    /// EpisodeBundle등 다수의 에피소드를 구매하는 API호출할 경우 API호출 성공 횟수를 callback
    /// </summary>
    public delegate void delegateCallBackEvent(int successCount);
    /// <summary>
    /// Replaced on each BuyEpisodeBundleProduct call and cleared after it fires, so only the latest
    /// batch's callback is invoked.
    /// </summary>
    public delegateCallBackEvent OnApiSuccessCount;

    public delegate void delegateSingleProductCallBackEvent();
    /// <summary>
    /// Holds the callback of the latest BuyEpisodeProduct call and is cleared in
    /// SetPermissionCallBack whether or not the refresh succeeded.
    /// </summary>
    public delegateSingleProductCallBackEvent OnSingleProductEvent;

    /// <summary>
    /// Number of responses the current batch expects, set to the episode list count before any
    /// request is posted.
    /// </summary>
    int apiCallCount;
    /// <summary>
    /// Responses received so far in the current batch, successful or not; reaching apiCallCount
    /// marks the batch finished.
    /// </summary>
    int currentApiCount;
    /// <summary>
    /// Successful responses in the current batch, passed to OnApiSuccessCount.
    /// </summary>
    int apiSuccessCount;
    /// <summary>
    /// Product of the latest BuyProduct call, read later for the purchase log and the toast text; a
    /// second BuyProduct before those callbacks run changes what they report.
    /// </summary>
    string targetProductId;

    public BuyProductController()
    {

    }

    #region EpisodeProduct

    /// <summary>
    /// 단일 에피소드 상품 구매
    /// </summary>
    public void BuyProduct(string productId, string payType, bool passProduct = true, string receipt = "none", BaseApiRequest.delegateCallBackEvent callBack = null)
    {
        ProductDataController productController = PritevioPlatform.GetTableData().GetProductDataController();
        var productData = productController.GetInAppProduct(productId);

        // An unknown product id ends the purchase here with no callback, and the caller only sees
        // the progress indicator removed.
        if (productData == null)
        {
            ProgressIndicatorController.Instance.DestroyProgressIndicator();
            PDebug.Log("error product Id");
            return;
        }

        // With passProduct at its default true, only products whose type is "all" pass; pass false
        // to buy other types here.
        if (passProduct && productData.type != "all")
        {
            ProgressIndicatorController.Instance.DestroyProgressIndicator();
            PDebug.Log("error product type");
            return;
        }

        targetProductId = productId;

        // IsCorrectPayment compares case-insensitively, so a product listing "cash" accepts
        // payType "CASH".
        if (IsCorrectPayment(productData, payType))
        {
            // CASH goes through store billing, whose result arrives in OnFinishStoreBilling. Any
            // other pay type posts the buy request directly with the receipt argument ("none" by
            // default), and BuySeasonProductResultCallBack gets the result.
            if (payType == "CASH")
            {
                Ralnerel.Billing.GoogleBilling.Purchase(productId, OnFinishStoreBilling);
            }
            else
            {
                ApiRequestBuyProduct apiRequestBuyProduct = new ApiRequestBuyProduct(productId, receipt, payType, BuySeasonProductResultCallBack);
                PritevioPlatform.PostRequest(apiRequestBuyProduct);
            }
        }
        else
        {
            ProgressIndicatorController.Instance.DestroyProgressIndicator();
            PDebug.Log("error product payment");
            return;
        }
    }

    /// <summary>
    /// 스토어 결제 콜백
    /// </summary>
    void OnFinishStoreBilling(bool callbackResult, string receipt)
    {
        // Store success joins the server-side path: refresh permissions, then purchase history in
        // SetPermissionCallBackSeasonProduct.
        if (callbackResult)
        {
            ApiRequestEpisodePermissionList apiRequestEpisodePermissionList = new ApiRequestEpisodePermissionList(SetPermissionCallBackSeasonProduct, true);
            PritevioPlatform.PostRequest(apiRequestEpisodePermissionList);

            MainUIManager.instance.CategoryUIResetView();

            //구매로그 전송
            var shopProductData = PritevioPlatform.GetTableData().GetShopDataController().GetShopProductData(targetProductId);
            string productPrice = string.Empty;

            // The logged value is the sale price text when the shop entry is on sale, otherwise
            // the regular price text.
            if (shopProductData.isSale)
            {
                productPrice = shopProductData.salePriceText;
            }
            else
            {
                productPrice = shopProductData.priceText;
            }

            // HaveOncePurchase reads the cached season-pass history, and an empty list selects the
            // first-payment label.
            if (!PritevioPlatform.GetPurchaseManager().PurchaseHistoryController.HaveOncePurchase())
            {
                //첫결제일 시
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.pay_cash_complete).SetProductID(targetProductId).SetValue(productPrice).SendEventLog();
            }
            else
            {
                //첫결제일 아닐 시
                GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.pay_re_cash_complete).SetProductID(targetProductId).SetValue(productPrice).SendEventLog();
            }
        }
        else
        {
            // Store failure only removes the indicator, checked for null first.
            if (ProgressIndicatorController.Instance != null)
            {
                ProgressIndicatorController.Instance.DestroyImmediateProgressIndicator();
            }
        }
    }

    /// <summary>
    /// Result of a non-cash BuyProduct; success starts the same permission-then-history chain,
    /// failure ends silently.
    /// </summary>
    void BuySeasonProductResultCallBack(ApiResultData aRd)
    {
        if (aRd.Success())
        {
            ApiRequestEpisodePermissionList apiRequestEpisodePermissionList = new ApiRequestEpisodePermissionList(SetPermissionCallBackSeasonProduct, true);
            PritevioPlatform.PostRequest(apiRequestEpisodePermissionList);

            MainUIManager.instance.CategoryUIResetView();
        }
        else
        {
        }
    }

    /// <summary>
    /// Second step of the single-product chain; a failed permission refresh stops it before the
    /// toast.
    /// </summary>
    void SetPermissionCallBackSeasonProduct(ApiResultData aRd)
    {
        if (aRd.Success())
        {
            ApiRequestPurchaseHistory apiRequestPurchaseHistory = new ApiRequestPurchaseHistory(ApiRequestPurchaseHistoryCallBack);
            PritevioPlatform.PostRequest(apiRequestPurchaseHistory);
        }
        else
        {
        }
    }

    /// <summary>
    /// Last step: shows the finished toast with [p0] replaced by the shop title of targetProductId,
    /// broadcasts shop and point change events, and resets the category UI.
    /// </summary>
    void ApiRequestPurchaseHistoryCallBack(ApiResultData aRd)
    {
        if (aRd.Success())
        {
            PDebug.TalrerenLog("history request success");

            var productData = PritevioPlatform.GetTableData().GetProductDataController().GetInAppProduct(targetProductId);
            var shopProductData = PritevioPlatform.GetTableData().GetShopDataController().GetShopProductData(targetProductId);

            string message = PritevioPlatform.GetLocalizeManager().ReturnId("Toast_purchase_finish");
            message = message.Replace("[p0]", shopProductData.fullTitle);

            ToastMessage tmToast = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message", false);
            tmToast.ResetView(message);

            Messenger.Broadcast("OnChangeShopValue");
            Messenger.Broadcast("OnChangePointValue");

            MainUIManager.instance.CategoryUIResetView();

            //텝조이 구매 로그 전송
            TapjoyLog.SetPlayPermission(GASendLog.IsUserPermission());
        }
        else
        {
        }
    }
    #endregion

    #region Episode Product
    /// <summary>
    /// 에피소드 상품 구매
    /// </summary>
    public void BuyEpisodeProduct(string episodeId, delegateSingleProductCallBackEvent callback)
    {
        // While the retry flag is set, this call only re-requests the permission list, buys
        // nothing and never invokes the callback.
        if (PritevioPlatform.GetPurchaseManager().GetRetryRequestPermissionData())
        {
            ApiRequestEpisodePermissionList apiRequestEpisodePermissionList = new ApiRequestEpisodePermissionList(SetRetryPermissionData, true);
            PritevioPlatform.PostRequest(apiRequestEpisodePermissionList);
            return;
        }

        // Maps the episode to the first "ep" product whose first episodeId matches; no match gives
        // an empty string and ends here.
        string productId = GetEpisodeProductId(episodeId);
        if (string.IsNullOrEmpty(productId))
        {
            ProgressIndicatorController.Instance.DestroyProgressIndicator();
            PDebug.Log("error ep_product Id null");
            return;
        }

        ProductDataController productController = PritevioPlatform.GetTableData().GetProductDataController();
        InAppProductData productData = productController.GetInAppProduct(productId);
        if (productData == null)
        {
            ProgressIndicatorController.Instance.DestroyProgressIndicator();
            PDebug.Log("error product Id");
            return;
        }

        // Single episodes are paid in points only, so POINT must be among the product's payments.
        if (IsCorrectPayment(productData, "POINT"))
        {
            // Clearing before adding leaves just this call's callback, dropping any earlier one
            // still waiting.
            OnSingleProductEvent = null;
            OnSingleProductEvent += callback;
            ApiRequestBuyProduct apiRequestBuyProduct = new ApiRequestBuyProduct(productId, "none", "POINT", BuyProductResultCallBack);
            PritevioPlatform.PostRequest(apiRequestBuyProduct);
        }
        else
        {
            ProgressIndicatorController.Instance.DestroyProgressIndicator();
            PDebug.Log("error product payment");
            return;
        }
    }

    /// <summary>
    /// 에피소드 상품 번들 구매
    /// </summary>
    public void BuyEpisodeBundleProduct(List<string> listEpisodeId, delegateCallBackEvent callBack)
    {
        // Same retry check as BuyEpisodeProduct.
        if (PritevioPlatform.GetPurchaseManager().GetRetryRequestPermissionData())
        {
            ApiRequestEpisodePermissionList apiRequestEpisodePermissionList = new ApiRequestEpisodePermissionList(SetRetryPermissionData, true);
            PritevioPlatform.PostRequest(apiRequestEpisodePermissionList);
            return;
        }

        // Counters reset and the callback is replaced on every call, so results are counted per
        // batch.
        apiSuccessCount = 0;
        apiCallCount = 0;
        currentApiCount = 0;

        if (OnApiSuccessCount != null)
            OnApiSuccessCount = null;

        OnApiSuccessCount += callBack;

        // An empty list returns without calling back, since no response will reach the counting
        // callback.
        if (listEpisodeId.Count == 0)
        {
            return;
        }

        // Example: three ids set apiCallCount to 3; the refresh is posted on the third response,
        // and two successes call back with 2.
        apiCallCount = listEpisodeId.Count;

        ProductDataController productController = PritevioPlatform.GetTableData().GetProductDataController();

        // Each episode is checked just before its own request; a failed check returns there,
        // leaving requests already posted in flight.
        for (int i = 0; i < listEpisodeId.Count; i++)
        {
            string productId = GetEpisodeProductId(listEpisodeId[i]);
            if (string.IsNullOrEmpty(productId))
            {
                ProgressIndicatorController.Instance.DestroyProgressIndicator();
                UnityEngine.Debug.Log("error ep_product Id null");
                return;
            }

            InAppProductData productData = productController.GetInAppProduct(productId);
            if (productData == null)
            {
                ProgressIndicatorController.Instance.DestroyProgressIndicator();
                UnityEngine.Debug.Log("error product Id");
                return;
            }

            if (IsCorrectPayment(productData, "POINT"))
            {
                ApiRequestBuyProduct apiRequestBuyProduct = new ApiRequestBuyProduct(productId, "none", "POINT", BuyBundleProductResultCallBack);
                PritevioPlatform.PostRequest(apiRequestBuyProduct);
            }
            else
            {
                ProgressIndicatorController.Instance.DestroyProgressIndicator();
                UnityEngine.Debug.Log("error product payment");
                return;
            }
        }
    }

    /// <summary>
    /// Success refreshes the permission list before the callback so callers see the new permission;
    /// failure shows the network error alert and never invokes the callback.
    /// </summary>
    void BuyProductResultCallBack(ApiResultData aRd)
    {
        if (aRd.Success())
        {
            ApiRequestEpisodePermissionList apiRequestEpisodePermissionList = new ApiRequestEpisodePermissionList(SetPermissionCallBack, true);
            PritevioPlatform.PostRequest(apiRequestEpisodePermissionList);
        }
        else
        {
            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
        }
    }

    void SetPermissionCallBack(ApiResultData aRd)
    {
        if (aRd.Success())
        {
            if (OnSingleProductEvent != null)
            {
                OnSingleProductEvent();
            }
        }

        OnSingleProductEvent = null;
    }

    /// <summary>
    /// Failed responses still advance currentApiCount, so the batch finishes and posts exactly one
    /// permission refresh.
    /// </summary>
    void BuyBundleProductResultCallBack(ApiResultData aRd)
    {
        currentApiCount++;

        if (aRd.Success())
        {
            apiSuccessCount++;
        }

        if (currentApiCount == apiCallCount)
        {
            ApiRequestEpisodePermissionList apiRequestEpisodePermissionList = new ApiRequestEpisodePermissionList(SetPermissionCallBackEventMultiApi, true);
            PritevioPlatform.PostRequest(apiRequestEpisodePermissionList);
        }
    }

    /// <summary>
    /// Reports the success count whether or not the permission refresh succeeded.
    /// </summary>
    void SetPermissionCallBackEventMultiApi(ApiResultData aRd)
    {
        if (OnApiSuccessCount != null)
        {
            OnApiSuccessCount(apiSuccessCount);
        }

        OnApiSuccessCount = null;
    }


    void SetRetryPermissionData(ApiResultData aRd)
    {

    }
    #endregion

    #region Ohter Actions
    /// <summary>
    /// 구매 유효성 체크
    /// </summary>
    public bool IsCorrectPayment(InAppProductData productData, string payType)
    {
        if (productData == null)
        {
            return false;
        }

        // Linear scan of allowed payment types; a null payType throws at ToUpper.
        for (var i = 0; i < productData.paymentArr.Length; i++)
        {
            if (productData.paymentArr[i].ToUpper() == payType.ToUpper())
            {
                return true;
            }
        }

        return false;
    }

    string GetEpisodeProductId(string episodeId)
    {
        // Reads the purchase manager's in-app product list, not the table data used elsewhere
        // here.
        var productList = PritevioPlatform.PurchaseManager.ListInAppProductData;

        for (var i = 0; i < productList.Count; i++)
        {
            var productData = productList[i];

            if (productData.type == "ep")
            {
                if (productData.episodeId != null && productData.episodeId.Length > 0)
                {
                    if (productData.episodeId[0] == episodeId)
                    {
                        return productData.id;
                    }
                }
            }
        }

        return string.Empty;
    }
    #endregion
}
