/*
 * Requests the purchase history from the server and moves to actionLog_Check either way. On
 * success it first refreshes the analytics user type and passes the resulting permission to Tapjoy
 * logging.
 */
using UnityEngine;

public class PurchaseHistoryFlow : IPlatformFlow
{
    public void FlowStart()
    {
        ApiRequestPurchaseHistory api = new ApiRequestPurchaseHistory(ApiRequestPurchaseHistoryCallBack);
        PritevioPlatform.PostRequest(api);
    }

    public void FlowEnd(FlowName nextFlowName)
    {
        PritevioPlatform.FlowController.NextFlow(nextFlowName);
    }

    public void SetFlowControllerCurrentFlowName()
    {
        FlowController.currentFlowName = FlowName.purchase_history;
    }
    private void ApiRequestPurchaseHistoryCallBack(ApiResultData aRd)
    {
        if (aRd.Success())
        {
            // The user type is updated before IsUserPermission is read on the next line.
            GASendLog.UpdateUserType();
            TapjoyLog.SetPlayPermission(GASendLog.IsUserPermission());
            // 결과가 오면 콜백을 호출 해 준다. 
            FlowEnd(FlowName.actionLog_Check);
        }
        else
        {
            Debug.Log("ResultEpisodeList fail");
            // A failed request still advances the flow, without updating the user type.
            FlowEnd(FlowName.actionLog_Check);
            return;
        }
    }
}
