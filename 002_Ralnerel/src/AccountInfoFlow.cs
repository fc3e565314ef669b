/*
 * Loads profile data for the signed-in account and, when that succeeds, reloads the DLA_Main
 * scene. When profile setup fails with result -200100, it signs in again with stored credentials.
 * It first asks the server for the account's signup path, then logs in through that path, and a
 * successful login restarts FlowStart so the profile load runs again. currentId and
 * currentPassword carry the credentials from CallBackEvent to SignupPathCheckCallback, and the
 * other failures along this chain log the account out.
 */
using UnityEngine;


public class AccountInfoFlow : IPlatformFlow {
	
	/// <summary>
	/// Credentials picked in CallBackEvent and reused by SignupPathCheckCallback for the login
	/// request; Setup clears them at the start of every profile callback.
	/// </summary>
	private string currentId;
    private string currentPassword;

	public void FlowStart() {
		// The profile setup result arrives in CallBackEvent, which either loads the scene or
		// starts the re-login chain.
		PritevioPlatform.GetAccountManager().GetProfileManager().ProfileDataSetup(new BaseApiRequest.delegateCallBackEvent(CallBackEvent));		
	}
	
	public void FlowEnd(FlowName nextFlowName) {		
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName() {
		FlowController.currentFlowName = FlowName.account_info;
	}
	
    private void Setup() {        
		currentId = string.Empty;
        currentPassword = string.Empty;
    }

	void CallBackEvent(ApiResultData aRd) {	
        // Clearing first means credentials from an earlier attempt never reach a login request
        // when this pass ends in a logout.
        Setup();
		if(aRd.Success()) {
            // Every success branch loads DLA_Main; the popup manager is cleared except in the
            // platform scene when the loaded level is neither DLA_Main nor DLA_Report_Scene.
            if (!PritevioPlatform.GetAppManager().IsPlatformScene()) {
                PritevioPlatform.GetPopupManager().Clear();
                Application.LoadLevel("DLA_Main");
            }
            else {
                if (Application.loadedLevelName == "DLA_Main") {
                    PritevioPlatform.GetPopupManager().Clear();
                    Application.LoadLevel("DLA_Main");
                }
                else if (Application.loadedLevelName == "DLA_Report_Scene") {
                    PritevioPlatform.GetPopupManager().Clear();
                    Application.LoadLevel("DLA_Main");
                }
                else {
                    Application.LoadLevel("DLA_Main");
                }
            }
		}
		else {
            if (aRd.res == "-200100") {
                AccountManager managerInfo = PritevioPlatform.AccountManager;

                Ralnerel.RalnerelAccountManager natManager = Ralnerel.RalnerelApplicationContext.GetConext().GetAccountManager();
                Ralnerel.RalnerelAccount ralnerelAccount = natManager.GetRecentlyUsedAccount();
                // The most recently used Ralnerel account is preferred and the AccountManager
                // email and password are the fallback; with neither present the account is logged
                // out and no request is sent.
                if (string.IsNullOrEmpty(ralnerelAccount.id)) {
                    if (string.IsNullOrEmpty(managerInfo.GetEmail())) {
                        PritevioPlatform.GetAccountManager().LogoutAccount();
                        return;
                    }
                    else {
                        currentId = managerInfo.GetEmail();
                        currentPassword = managerInfo.GetPassword();
                    }
                }
                else {
                    currentId = ralnerelAccount.id;
                    currentPassword = ralnerelAccount.password;
                }
                            
				// The signup path returned by this check decides which login type
				// SignupPathCheckCallback sends.
				ApiRequestSignupPathCheck request = new ApiRequestSignupPathCheck(currentId, new BaseApiRequest.delegateCallBackEvent(SignupPathCheckCallback));
				PritevioPlatform.ApiRequestController.PostRequest(request);
            }
            else {
                if (!aRd.Success()) {
                    PritevioPlatform.GetAccountManager().LogoutAccount();
                }
            }
		}
	}
	
	private void SignupPathCheckCallback(ApiResultData aRd) {        
		SignupPathCheckResultData resData = aRd as SignupPathCheckResultData;
		
		AccountManager managerInfo = PritevioPlatform.AccountManager;
				
		if (resData.Success()) {
            // A secession value of Y logs out before the signup path is looked at.
            if (resData.secession == "Y") {
                PritevioPlatform.GetAccountManager().LogoutAccount();
                return;
            }

			// Only slp, google and facebook produce a login request, each passing its own path
			// string as the login type; an empty or any other path logs out.
			if(resData.signup_path == string.Empty) {
				PritevioPlatform.GetAccountManager().LogoutAccount();
			}
			else if(resData.signup_path == "slp") {
				ApiRequestAccountLogin request = new ApiRequestAccountLogin(currentId, currentPassword,
              	"slp", new BaseApiRequest.delegateCallBackEvent(LoginCallback));
				PritevioPlatform.ApiRequestController.PostRequest(request);
			}
			else if(resData.signup_path == "google") {
                ApiRequestAccountLogin request = new ApiRequestAccountLogin(currentId, currentPassword,
              	"google", new BaseApiRequest.delegateCallBackEvent(LoginCallback));
				PritevioPlatform.ApiRequestController.PostRequest(request);
			}
			else if(resData.signup_path == "facebook") {
                ApiRequestAccountLogin request = new ApiRequestAccountLogin(currentId, currentPassword,
              	"facebook", new BaseApiRequest.delegateCallBackEvent(LoginCallback));
				PritevioPlatform.ApiRequestController.PostRequest(request);
			}
			else {
				PritevioPlatform.GetAccountManager().LogoutAccount();
			}
		}
		else {
			PritevioPlatform.GetAccountManager().LogoutAccount();
		}
	}

	
    private void LoginCallback(ApiResultData aRd) {
		if (aRd.Success()) {
			// Success restarts the flow from the profile setup request, so the profile load runs
			// again after the fresh login.
			FlowStart();
		} else {
			PritevioPlatform.GetAccountManager().LogoutAccount();
		}
	}
}
