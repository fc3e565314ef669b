/*
 * Opens the header notice bubble and moves straight on to promotion_popup.
 */
using UnityEngine;

public class HeaderViewFlow : IPlatformFlow {
			
	public void FlowStart() {
		MainUIManager.instance.HeaderController.NoticeBubleOpen();		
				
		FlowEnd(FlowName.promotion_popup);
    }
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.header_event;
	}		
}
