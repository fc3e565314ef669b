/*
 * Sets up the quest manager, requests the server quest list, and continues to app_push_agree when
 * the response arrives, successful or not.
 */
using UnityEngine;

public class QuestFlow : IPlatformFlow
{
    public void FlowStart()
    {
        // Setup runs before the controller's request.
        PritevioPlatform.GetQuestManager().Setup();
        PritevioPlatform.GetQuestManager().GetQuestController().RequestServerQuestList(ResultCallback);
    }

    public void FlowEnd(FlowName nextFlowName)
    {
        PritevioPlatform.FlowController.NextFlow(nextFlowName);
    }

    public void SetFlowControllerCurrentFlowName()
    {
        FlowController.currentFlowName = FlowName.quest;
    }

    private void ResultCallback(ApiResultData aRd)
    {
        if (aRd.Success())
        {
            Debug.Log(" platform QuestSystem flow ");
        }

        FlowEnd(FlowName.app_push_agree);
    }
}
