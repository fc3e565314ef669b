/*
 * Outside the kr country setting, this moves straight to attendance. Otherwise it either shows the
 * app push agree popup filled with the more-apps data for one fixed id and stays on this flow, or
 * saves the push setting to the server and moves on to attendance.
 */
using UnityEngine;

/// <summary>
/// 전용 푸시 앤팁 팝업 플로우
/// </summary>
public class AppPushAgreeFlow : IPlatformFlow {
	
	public void FlowStart() {
        string country = Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().country;
        if (country != "kr") {
            FlowEnd(FlowName.attendance);
            return;
        }

		if(PritevioPlatform.GetAppManager().GetAppPushController().IsOpenExclusiveAppPush()) {
			PDebug.Log("AppPushAgreeFlow");
		
            // No FlowEnd follows the popup, so the chain stays here until NextFlow is called
            // again.
            PopupAppPushAgree popup = PritevioPlatform.PopupManager.PageModalController.Show("Popup_AppPushAgree", false) as PopupAppPushAgree;
            MoreAppsData data = MoreAppsDataController.GetMoreAppsData("1000000005");
            popup.Setup(data);
		}
		else {
			PritevioPlatform.GetAppManager().GetAppPushController().SaveDataPushServer();
			FlowEnd(FlowName.attendance);
		}
	}
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.app_push_agree;
	}
}
