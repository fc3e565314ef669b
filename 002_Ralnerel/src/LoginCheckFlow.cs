/*
 * Decides how startup signs in. An existing login record updates the analytics user data and moves
 * to account_info. Otherwise, unless auto login is locked or the network is down, it checks the
 * signup path of the most recently used Ralnerel account and logs in through that path. The
 * account is kept in a field so the callbacks can use its id and password, and rejected accounts
 * are removed from the saved list before the failure paths go to popup_usage_agreement.
 */
using UnityEngine;

public class LoginCheckFlow : IPlatformFlow {
	
	/// <summary>
	/// Set only when the signup path check is sent; both callbacks read it.
	/// </summary>
	Ralnerel.RalnerelAccount ralnerelAccount;
	
	public void FlowStart() {
        if (PritevioPlatform.GetAccountManager().IsCheckLoginRecord()) {
			GASendLog.UpdateLoginStatus();
			TapjoyLog.SetUserAccount(PritevioPlatform.AccountManager.GetEmail());
			TapjoyLog.SetUserType(GASendLog.GetLoginStatus());
			FlowEnd(FlowName.account_info);
		}
		else {
        if (SystemGlobal.LockRalnerelAutoLogin) {
            FlowEnd(FlowName.popup_usage_agreement);
            return;
            }

        Ralnerel.RalnerelAccountManager natManager = Ralnerel.RalnerelApplicationContext.GetConext().GetAccountManager();
			// This local shadows the field, which is assigned only after the network check passes.
			Ralnerel.RalnerelAccount ralnerelAccount = natManager.GetRecentlyUsedAccount();
			if(!string.IsNullOrEmpty(ralnerelAccount.id)) {
                if (!Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess()) {
                    FlowEnd(FlowName.popup_usage_agreement);
                    return;
                }

				this.ralnerelAccount = ralnerelAccount;
				ApiRequestSignupPathCheck request = new ApiRequestSignupPathCheck(ralnerelAccount.id,
				new BaseApiRequest.delegateCallBackEvent(ResultCallbackSignupPathCheck));
				PritevioPlatform.PostRequest(request);			
			}
			else {
				FlowEnd(FlowName.popup_usage_agreement);
			}
    	}
    }
	
	public void FlowEnd(FlowName nextFlowName) {
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.login_check;
	}
		
	private void ResultCallbackSignupPathCheck(ApiResultData aRd) {
		SignupPathCheckResultData resData = aRd as SignupPathCheckResultData;
		
		if (resData.Success()) {
            // A secession value of Y, an empty signup path or a failed check each remove the saved
            // account before the usage agreement step.
            if (resData.secession == "Y") {
                Ralnerel.RalnerelApplicationContext.GetConext().GetAccountManager().RemoveRalnerelAccount(this.ralnerelAccount.id);	
                FlowEnd(FlowName.popup_usage_agreement);
                return;
            }

			if(resData.signup_path == string.Empty) {
				Ralnerel.RalnerelApplicationContext.GetConext().GetAccountManager().RemoveRalnerelAccount(this.ralnerelAccount.id);	
				FlowEnd(FlowName.popup_usage_agreement);
				return;
			}
			
			// The login type passed is the signup path string itself.
			if(resData.signup_path == "slp") {
				ApiRequestAccountLogin request = new ApiRequestAccountLogin(this.ralnerelAccount.id, this.ralnerelAccount.password, 
					"slp", new BaseApiRequest.delegateCallBackEvent(ResultCallbackLogin));
				PritevioPlatform.PostRequest(request);
			}
			else if(resData.signup_path == "google") {
				ApiRequestAccountLogin request = new ApiRequestAccountLogin(this.ralnerelAccount.id, this.ralnerelAccount.password, 
					"google", new BaseApiRequest.delegateCallBackEvent(ResultCallbackLogin));
				PritevioPlatform.PostRequest(request);
            }
            else if (resData.signup_path == "facebook") {
                ApiRequestAccountLogin request = new ApiRequestAccountLogin(this.ralnerelAccount.id, this.ralnerelAccount.password,
                    "facebook", new BaseApiRequest.delegateCallBackEvent(ResultCallbackLogin));
                PritevioPlatform.PostRequest(request);
            }
		}
		else {
			Ralnerel.RalnerelApplicationContext.GetConext().GetAccountManager().RemoveRalnerelAccount(this.ralnerelAccount.id);	
			FlowEnd(FlowName.popup_usage_agreement);
		}
	}
	
	private void ResultCallbackLogin(ApiResultData aRd) {
		if (aRd.Success())
			FlowEnd(FlowName.account_info);
		else if (aRd.res.Equals("-200010")) {
			Ralnerel.RalnerelApplicationContext.GetConext().GetAccountManager().RemoveRalnerelAccount(this.ralnerelAccount.id);
			FlowEnd(FlowName.popup_usage_agreement);
		}
		else {
			FlowEnd(FlowName.popup_usage_agreement);
		}
	}
}
