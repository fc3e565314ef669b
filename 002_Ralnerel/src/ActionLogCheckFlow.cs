/*
 * Picks the flow that follows a main-scene landing from the first-landing flag, the last app scene
 * state, the chapter and episode clear flags and network access. Only a chapter clear sends a
 * request first, and its callback records the episode before moving on. FlowEnd always resets the
 * scene state to Main and clears both flags before handing over.
 */
using UnityEngine;


public class ActionLogCheckFlow : IPlatformFlow {
		
	public void FlowStart() {
        Debug.Log("ActionLogCheckFlow");
			if(SystemGlobal.firstMainLanding == true) {
				FlowEnd(FlowName.play_history);
			}
			else {
				if(PritevioPlatform.GetAppManager().GetLastAppSceneState() == AppSceneState.End) {
                    if (Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess()) {
                        FlowEnd(FlowName.play_history);
                    }
                    else {
                        FlowEnd(FlowName.platformData_setting_end);
                    }
				}
				else {
					if(SystemGlobal.actionLogChapterClear == true) {
						// With a chapter clear, the next step waits for the episode-end action log
						// result in CallbackResult.
						PritevioPlatform.GetAppManager().GetActionLogController().ActionLogEpisodeEndForFlow(new BaseApiRequest.delegateCallBackEvent(CallbackResult));
					}
					else {
						if(SystemGlobal.actionLogEpisodeClear == true) {
                            if (Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess()) {
							    FlowEnd(FlowName.play_history);
                            }
                            else {
                                FlowEnd(FlowName.platformData_setting_end);
                            }
						}
						else {
							FlowEnd(FlowName.platformData_setting_end);
						}
					}
				}
			}
	}
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.GetAppManager().SetCurrentAppSceneState(AppSceneState.Main);
		
		// Both flags are reset before NextFlow, so the next flow, and the next pass through this
		// one, see them false.
		SystemGlobal.actionLogChapterClear = false;
		SystemGlobal.actionLogEpisodeClear = false;
		
		PritevioPlatform.GetStopWatchTimer().StopIntervalUpdate();
				
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.actionLog_Check;
	}
	
	/// <summary>
	/// Sends the flow on to permission whatever the result.
	/// </summary>
	public void CheckPointApiCallBack(ApiResultData aRd) {
		FlowEnd(FlowName.permission);
	}
		
	private void CallbackResult(ApiResultData aRd) {
		if(aRd.Success()) {
            string epId = PritevioPlatform.GetAppManager().GetEpId();
            // The current episode id is recorded as cleared and saved to play history before
            // play_history runs; a failed result skips this and goes to platformData_setting_end.
            PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().AddClearEpisodeId(epId);
            PritevioPlatform.GetAccountManager().PlayHistoryController.SaveOriginPlayHistory(epId);
			FlowEnd(FlowName.play_history);
		}
		else {
			FlowEnd(FlowName.platformData_setting_end);
		}
	}
}
