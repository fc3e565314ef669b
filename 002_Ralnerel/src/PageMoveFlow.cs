/*
 * Continues the pending page move through the page selector, then moves on to dla_main_scene.
 */
using UnityEngine;

public class PageMoveFlow : IPlatformFlow {
    public void FlowStart() {
		DLAPageSelector.instance.ContinueGotoPage();
		FlowEnd(FlowName.dla_main_scene);
	}
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.pageMove;
	}
}
