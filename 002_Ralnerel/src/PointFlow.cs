/*
 * Asks the purchase manager's point controller to check the user's points on the server. When the
 * callback runs, the flow moves on to permission whatever the result.
 */
using UnityEngine;

public class PointFlow : IPlatformFlow
{
    public void FlowStart()
    {
        PritevioPlatform.GetPurchaseManager().PlatformPointController.CheckMyPointServerRequest(CheckPointApiCallBack);
    }

    public void FlowEnd(FlowName nextFlowName)
    {
        PritevioPlatform.FlowController.NextFlow(nextFlowName);
    }

    public void SetFlowControllerCurrentFlowName()
    {
        FlowController.currentFlowName = FlowName.point;
    }

    public void CheckPointApiCallBack(ApiResultData aRd)
    {
        // The result is not inspected.
        FlowEnd(FlowName.permission);
    }
}
