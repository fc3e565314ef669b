/*
 * Sends a product id and the receipt from the platform store to the server as a "CASH" buy
 * request. The API result's Success() is then passed on to the base class's OnRequestComplete.
 */
using Ralnerel;

public class PlatformPurchaseRequestProxy : ProductProvideRequestProxy
{
    public PlatformPurchaseRequestProxy() : base()
    {
    }

    // 조건 productId와 플레폼단에서 구매하여 얻은 receipt 스트링을 받아서 구매
    public override void Request(string productId, string receipt)
    {
		ApiRequestBuyProduct api = new ApiRequestBuyProduct(productId, receipt, "CASH", RalnerelBuyProductCallback);
		PritevioPlatform.PostRequest(api);
    }

    void RalnerelBuyProductCallback(ApiResultData aRd)
    {
        OnRequestComplete(aRd.Success());
    }

    protected override void OnRequestComplete(bool success)
    {
        base.OnRequestComplete(success);
    }
}
