/*
 * Prepares report data synchronously and moves straight on to the quest flow.
 */
using UnityEngine;

public class ReportDataFlow : IPlatformFlow
{
    public void FlowStart()
    {
        PritevioPlatform.ReportManager.SetupReportData();
        FlowEnd(FlowName.quest);
    }

    public void FlowEnd(FlowName nextFlowName)
    {
        PritevioPlatform.FlowController.NextFlow(nextFlowName);
    }

    public void SetFlowControllerCurrentFlowName()
    {
        FlowController.currentFlowName = FlowName.report_data;
    }
}
