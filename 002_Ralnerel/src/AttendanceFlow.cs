/*
 * Shows the attendance check popup when the network is reachable and today's check-in card has a
 * quest id; otherwise it moves on to platformData_setting_end.
 */
using UnityEngine;

public class AttendanceFlow : IPlatformFlow {
	
	public void FlowStart() {
        if (Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess()) {
            PDebug.Log("AttendanceFlow");
            if (string.IsNullOrEmpty(PritevioPlatform.GetQuestManager().GetTodayCheckinCardData().questId)) {
                FlowEnd(FlowName.platformData_setting_end);
            }
            else {
                // Showing the popup ends this method without FlowEnd, so the chain waits at
                // attendance.
                PritevioPlatform.GetPopupManager().PageModalController.Show("Popup_AttendanceCheck", false);
            }
        }
        else {
            FlowEnd(FlowName.platformData_setting_end);
        }
		
	}
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.attendance;
	}
}
