/// <summary>
/// Keeps the purchase manager's point balance in line with the server. GetMyPoint reads the cached
/// value, and each CheckMyPointServerRequest overload posts a point info request. Its handler
/// stores the parsed POINT on success or 0 on failure. The overload with a callback also passes
/// that callback to the request.
/// </summary>
public class PlatformPointController
{
    public PlatformPointController()
    {

    }

    /// <summary>
    /// 사용자 POINT 가져오기
    /// </summary>
    public int GetMyPoint()
    {
        return PritevioPlatform.GetPurchaseManager().GetPlatformPoint();
    }

    /// <summary>
    /// 최신 사용자 POINT 검사하기. //증감 API호출 검사
    /// </summary>
    public void CheckMyPointServerRequest()
    {
        ApiRequestPointInfo apiRequestPointInfo = new ApiRequestPointInfo(ResultCheckMyPointServerRequest);
        PritevioPlatform.PostRequest(apiRequestPointInfo);
    }

    public void CheckMyPointServerRequest(BaseApiRequest.delegateCallBackEvent callBack)
    {
        ApiRequestPointInfo apiRequestPointInfo = new ApiRequestPointInfo(ResultCheckMyPointServerRequest, callBack);
        PritevioPlatform.PostRequest(apiRequestPointInfo);
    }

    void ResultCheckMyPointServerRequest(ApiResultData aRd)
    {
        CheckPointResultData _checkPointData = aRd as CheckPointResultData;
        if (_checkPointData.Success())
        {
            PritevioPlatform.GetPurchaseManager().SetPlatformPoint(int.Parse(_checkPointData.POINT));
        }
        else
        {
            PritevioPlatform.GetPurchaseManager().SetPlatformPoint(0);
        }
    }
}
