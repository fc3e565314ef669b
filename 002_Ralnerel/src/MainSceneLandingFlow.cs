/*
 * A scene component that registers itself with the flow controller on Awake. It is started for
 * dla_main_scene, clears the first-landing flag, refreshes the category UI and ends the whole
 * chain.
 */
using UnityEngine;

public class MainSceneLandingFlow : MonoBehaviour, IPlatformFlow {	
	
	void Awake() {
		// SetNewFlow places this instance last in the list, replacing any earlier registration of
		// it.
		PritevioPlatform.FlowController.SetNewFlow(this);
	}
	
	public void FlowStart() {		
		SystemGlobal.firstMainLanding = false;
		
		MainUIManager.instance.CategoryUIRefreshView();
		
		PDebug.HJLog("########## MainSceneLanding Flow");
		
		FlowEnd(FlowName.endAllFlow);
	}
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.dla_main_scene;
	}	
}
