/*
 * Requests rotation reward history for every profile with an id on the first main landing, or only
 * for the selected profile afterwards. apiCallCount tracks pending calls. Each successful response
 * decrements it, and the flow moves to report_data when it reaches zero. A failed response leaves
 * the count unchanged.
 */
using UnityEngine;

public class PlayRotationRewardHistoryFlow : IPlatformFlow
{
	private int apiCallCount = 0;

	public void FlowStart()
	{
		// 첫진입에서만 pf 전체를 뽑아옴.

		apiCallCount = 0;
		if(SystemGlobal.firstMainLanding == true)
		{
			var profileDatas = PritevioPlatform.GetAccountManager().GetProfileManager().LoadProfileBundle();
			// Starts from the total and subtracts skipped profiles. Example: with 3 profiles and
			// one empty id, the count ends at 2 and waits for two responses.
			apiCallCount = profileDatas.Length;

			for(int i=0;i<profileDatas.Length;i++)
			{
				if(profileDatas[i].pf_id != string.Empty)
				{
					PlayRotationRewardHistory(profileDatas[i].pf_id);
				}
				else
				{
					apiCallCount = apiCallCount-1;
					// Handles the case where the last profiles have empty ids and nothing remains
					// pending.
					if(apiCallCount==0)
						FlowEnd(FlowName.report_data);
				}
			}
		}
		else
		{
			// Only the currently selected profile is requested after the first landing.
			apiCallCount = 1;
			string profileId = 	PritevioPlatform.GetAccountManager().GetProfileManager().GetCurrentSelectProfileId();
			PlayRotationRewardHistory(profileId);
		}


    }

    public void FlowEnd(FlowName nextFlowName)
    {
        PritevioPlatform.FlowController.NextFlow(nextFlowName);
    }

    public void SetFlowControllerCurrentFlowName()
    {
        FlowController.currentFlowName = FlowName.play_rotation_reward_history;
    }

	private void PlayRotationRewardHistory(string profileId)
	{
		ApiRequestRotationRewardHistory api = new ApiRequestRotationRewardHistory(profileId, HistoryResultFunc);
        PritevioPlatform.PostRequest(api);
	}

	private void HistoryResultFunc(ApiResultData aRd)
	{
		if(aRd.Success() == true)
		{
			apiCallCount = apiCallCount-1;

			if(apiCallCount==0)
				FlowEnd(FlowName.report_data);	
		}
			
	}
}
