/*
 * Finishes the data setup part of the chain. It shows the offline limit popup when offline, checks
 * the local session, marks today's session, resets cut scenes, broadcasts shop and point changes,
 * sets dataSetEnd and then asks for recommend.
 */
using UnityEngine;

public class PlatformDataEndFlow : IPlatformFlow {	
	
	public void FlowStart() {
        if (SystemGlobal.offlineMode) {
            PritevioPlatform.GetPopupManager().GetAlertController().NetworkPritevioServiceLimitPopup();
        }
        PritevioPlatform.GetAppManager().GetLocalSessionController().CheckLocalSession();
        PritevioPlatform.FlowController.SetSession1Day();
		PritevioPlatform.GetPopupManager().GetAlertController().SetSystemPopupOpen(false);
		CutSceneManager.Initialization();
		Messenger.Broadcast("OnChangeShopValue");
		Messenger.Broadcast("OnChangePointValue");
		// Setting this before FlowEnd means that NextFlow(recommend) runs the head of the flow
		// queue instead whenever that queue holds names.
		PritevioPlatform.FlowController.dataSetEnd = true;
        TapjoyLog.SetPlayCount(PritevioPlatform.AccountManager.PlayHistoryController.TotalAccountPlayHistoryCount());
		FlowEnd(FlowName.recommend);
	}
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.platformData_setting_end;
	}	
}
