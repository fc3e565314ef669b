/*
 * Requests the episode permission list and moves on to purchase_history when the result arrives.
 */
using UnityEngine;

public class PermissionFlow : IPlatformFlow {
		
	public void FlowStart() {
		ApiRequestEpisodePermissionList request = new ApiRequestEpisodePermissionList(new BaseApiRequest.delegateCallBackEvent(ResultPermission), false);
		PritevioPlatform.PostRequest(request);
	}
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.permission;
	}	
	
	private void ResultPermission(ApiResultData aRd) {
		// Success and failure both lead to purchase_history; failure only adds a log line.
		if (aRd.Success() == false) {
			Debug.Log("ResultEpisodeList fail");
			FlowEnd(FlowName.purchase_history);
			return;
		}
		FlowEnd(FlowName.purchase_history);
	}
}
