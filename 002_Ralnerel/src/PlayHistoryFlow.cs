/*
 * Fetches episode play history per profile and stores each result in the play history controller.
 * apiCallCount counts the outstanding requests, and the last success moves on to
 * play_rotation_reward_history.
 */
using UnityEngine;

public class PlayHistoryFlow : IPlatformFlow {
	private int			apiCallCount;
	
	public void FlowStart() {
        Debug.Log("PlayHistoryFlow");
		apiCallCount = 0;
		PritevioPlatform.ReportManager.Init();		
		
		if(SystemGlobal.firstMainLanding) {
			ProfileData [] profileDatas = PritevioPlatform.GetAccountManager().GetProfileManager().LoadProfileBundle();
			//첫 담임에서는 자기 프로필 플레이 이력을 가져온다
			apiCallCount = profileDatas.Length;
			
			for(int i= 0; i < profileDatas.Length; i++) {
				if(profileDatas[i].pf_id != string.Empty) {
					EpisodePlayHistory(profileDatas[i].pf_id);
				}
				else {
					apiCallCount --;
				}
			}
		}
		else {
			// Outside the first landing, only the currently selected profile is fetched, so one
			// success is enough.
			apiCallCount = 1;
			string currPid = PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
			EpisodePlayHistory(currPid);
		}
	}
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.play_history;
	}
	
	#region Episode Play History
	
	private void EpisodePlayHistory(string profileId) {		
		ApiRequestPlayHistory request = new ApiRequestPlayHistory(profileId, new BaseApiRequest.delegateCallBackEvent(PlayHistoryResultFunc));
		PritevioPlatform.PostRequest(request);
	}
	
	private void PlayHistoryResultFunc(ApiResultData aRd) {
		PlayHistoryResultData resultData = aRd as PlayHistoryResultData;
		// A failed result leaves the count unchanged, so the flow does not advance.
		if (resultData.Success() == true) {
			
			PritevioPlatform.GetAccountManager().PlayHistoryController.SetPlayHistoryDataArray(resultData.profileId, resultData.playHistoryBundle);
				
			apiCallCount --;
				
			if(apiCallCount == 0) {                
				FlowEnd(FlowName.play_rotation_reward_history);
			}
		}
	}
	#endregion
}
