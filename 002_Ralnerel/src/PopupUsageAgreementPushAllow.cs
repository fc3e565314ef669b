/*
 * The same terms agreement and guest sign-in flow, extended with an optional app push consent box
 * and an "agree to all" box. The confirm button still depends only on the required boxes. Pressing
 * confirm with network access first records the push choice natively, then runs the sign-up path
 * check. From there, login or account creation, profile setup and the switch to DLA_Main follow.
 * The flow name and popup name match the plain agreement popup, so the flow controller opens it
 * the same way.
 */
#define LOG
#undef LOG

using UnityEngine;

public class PopupUsageAgreementPushAllow : PopupUIView, IPlatformFlow
{
	public string guestId;
	public ButtonComponent btnConfirm;
	public CheckBoxComponent[] checkBoxArray;
	/// <summary>
	/// Optional consent: it is not counted by CheckConfirm and only decides the value passed to the
	/// native push setting.
	/// </summary>
	public CheckBoxComponent checkBoxAppPush;
	/// <summary>
	/// Its state is read by OnAllPassUsageAgreement and copied to every other box.
	/// </summary>
	public CheckBoxComponent checkBoxAllPass;

	public override void SendPopupLog()
	{
		base.SendPopupLog();
		GASendLog.CreateBuilder().SetScreenName("splash_terms").SendScreenLog();
	}

	#region IPlatformFlow implementation
	public void FlowStart()
	{
		PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);
		PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_UsageAgreement", false);
	}
	
	public void FlowEnd (FlowName nextFlowName)
	{
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName()
	{
		FlowController.currentFlowName = FlowName.popup_usage_agreement;
	}
	#endregion
	
	void Start()
	{
		guestId = Ralnerel.RalnerelApplicationContext.GetConext().GetAccountManager().GetUDID();
	}
	
	#region MainView Override
	public override void ShowView()
	{
		base.ShowView();
		SendPopupLog();
		ResetView();
	}
	
	public override void CloseView()
	{
		base.CloseView();
	}
	#endregion
	
	public override void RefreshView()
	{
		for (int i=0; i<checkBoxArray.Length; i++)
		{
			checkBoxArray[i].GetComponent<CheckBoxComponent>().DeselectCheck();
		}
		// The optional boxes are cleared too, so push consent starts off on every showing.
		checkBoxAppPush.GetComponent<CheckBoxComponent>().DeselectCheck();
		checkBoxAllPass.GetComponent<CheckBoxComponent>().DeselectCheck();
		
		CheckConfirm();
	}
	
	public override void ResetView()
	{
		RefreshView();
	}
	
	public void OnClickQuitApp()
	{
		CloseView();
		Application.Quit();
	}
	
	public void OnClickConfirm()
	{
		if(CheckConfirm() == true)
		{
			if( Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess() == false ) 
				return;

			// The push choice is sent only after all required boxes are ticked and the network
			// check passes. A press that returns early leaves the native setting untouched.
			AppPushUsageAgreement();

			string adid = guestId + "@guest.com";
			string apw = "pw_" + guestId;
			
			ApiRequestSignupPathCheck sendRequest = new ApiRequestSignupPathCheck( adid, CallBackSignupPathCheck );
			PritevioPlatform.ApiRequestController.PostRequest(sendRequest);
		}
	}
	
	public void OnClickCheckBox()
	{
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_CLICK);
		CheckConfirm();
	}
	
	public void OnClickTerms()
	{
		WebviewPlugin.Load(ServiceUrlController.GetUrlData().term);
	}
	
	public void OnClickPrivacy()
	{
		WebviewPlugin.Load(ServiceUrlController.GetUrlData().privacy);
	}
	
	private bool CheckConfirm()
	{
		int readyToAgree = 0;
		for (int i=0; i<checkBoxArray.Length; i++)
		{
			if( checkBoxArray[i].GetComponent<CheckBoxComponent>().GetIsChecked() )
			{
				readyToAgree++;
			}
			else
			{
				readyToAgree--;
			}
		}
		
		// Adding one per ticked box and subtracting one per unticked box reaches Length only when
		// all required boxes are ticked. For example, 2 of 3 ticked gives 1. The push and all-pass
		// boxes never take part.
		if( readyToAgree == checkBoxArray.Length )
		{
			btnConfirm.ButtonEnable();
			return true;
		}
		else
		{
			btnConfirm.ButtonDisable();
			return false;
		}
	}

	/// <summary>
	/// Both branches pass the push box's current state to the native app push controller, so the
	/// last confirm always overwrites any earlier choice.
	/// </summary>
	private void AppPushUsageAgreement()
	{
		if( checkBoxAppPush.GetComponent<CheckBoxComponent>().GetIsChecked() )
		{
			PDebug.Log("AppPushUsageAgreement : " + true );
			PritevioPlatform.GetAppManager().GetAppPushController().SetNativeAppPushAgree( true );
		}
		else
		{
			PDebug.Log("AppPushUsageAgreement : " + false );
			PritevioPlatform.GetAppManager().GetAppPushController().SetNativeAppPushAgree( false );
		}
	}

	/// <summary>
	/// The push box is flipped first. Then every required box and the push box are set to the
	/// all-pass box's checked state, so the result follows that box rather than the flip.
	/// Re-running CheckConfirm keeps the confirm button in step.
	/// </summary>
	public void OnAllPassUsageAgreement()
	{
		PDebug.Log("AllPassUsageAgreement");
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_CLICK);

		checkBoxAppPush.GetComponent<CheckBoxComponent>().ChangeCheckBox();
		bool toggle = checkBoxAllPass.GetComponent<CheckBoxComponent>().GetIsChecked();

		for (int i=0; i<checkBoxArray.Length; i++)
		{
			checkBoxArray[i].GetComponent<CheckBoxComponent>().ChangeCheckBox(toggle);
		}
		checkBoxAppPush.GetComponent<CheckBoxComponent>().ChangeCheckBox(toggle);

		CheckConfirm();
	}

#region Unity SDK Login
	
	public void CallBackSignupPathCheck(ApiResultData ard)
	{
		SignupPathCheckResultData signupPathCheckResultData = ard as SignupPathCheckResultData;
		string adid = guestId + "@guest.com";
		string apw = "pw_" + guestId;
		
		if (signupPathCheckResultData.Success())
		{
			// An "slp" path logs the existing guest in, and an empty path creates the account
			// first. Other values stop here.
			if(signupPathCheckResultData.signup_path == "slp")
			{
				PritevioPlatform.AccountManager.AccountController.GuestAccountLogin( adid, apw, "slp", CallBackAccountLoginApi );
			}
			else if(signupPathCheckResultData.signup_path == string.Empty)
			{
				PritevioPlatform.AccountManager.AccountController.AccountCreate(adid, apw, "slp", CallBackAccountCreateApi);
			}
		}
		else
		{
			Debug.Log("게스트 가입경로체크 실패 ");
		}
	}
	
	public void CallBackAccountCreateApi(ApiResultData ard)
	{
		AccountCreateResultData createResult = ard as AccountCreateResultData;
		
		if (createResult.Success())
		{
			string adid = guestId + "@guest.com";
			string apw = "pw_" + guestId;

			PritevioPlatform.AccountManager.AccountController.GuestAccountLogin( adid, apw, "slp", CallBackAccountLoginApi );
		}
		else
		{
			Debug.Log("게스트 생성 실패 ");
		}
	}
	
	public void CallBackAccountLoginApi(ApiResultData ard)
	{
		AccountLoginResultData accountData = ard as AccountLoginResultData;
		
		if (accountData.Success()) 
		{
			// Profile setup runs only after a successful login; its callback performs the scene
			// change.
			PritevioPlatform.GetAccountManager().GetProfileManager().ProfileDataSetup(CallBackAccountInfoApi);			
		} 
		else
		{
			Debug.Log("게스트 로그인 실패 ");
		}
	}
	
	public void CallBackAccountInfoApi(ApiResultData ard)
	{
		if (ard.Success()) 
		{
			//	성공하면 로비화면으로대체.
			PritevioPlatform.FlowController.Initialization();
			Application.LoadLevel("DLA_Main");
			CloseView();
		} 
		else
		{
			Debug.Log("게스트 로그인 실패 ");
		}
	}	
	#endregion
}
