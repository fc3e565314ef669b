/*
 * Options popup that shows account, version, voice, subtitle, background music and push settings
 * and writes changes back. RefreshView reads each current preference into the radio and switch
 * controls. It runs on enable and from ShowView through ResetView. The click handlers then write
 * single changes to the preference store, the push controller or the popup managers. Radio button
 * callbacks are attached in RefreshView and detached in CloseView.
 */
using UnityEngine;

public class PopupOption : PageModalView {
	public UILabel labelLoginID;
	public UILabel labelVersion;
	public RadioButton epVoiceRadioButton;
	public RadioButton epSubTitleRadioButton;
	public SwitchComponent epSubTitleSwitchButton;
	public SwitchComponent bgSoundSwitchButton;
	public SwitchComponent pushMessageSwitchButton;
	public string strBaseLangKey = string.Empty;
	public string strPushKey = string.Empty;
	public UIGrid[] gridButtonArray;
	public GameObject[] objButtonArray;
	public GameObject[] objButtonTextArray;
	public UISprite[] spriteArrowArray;

	public void OnEnable()
	{
		RefreshView();
	}
	
	public override void SendPopupLog()
	{
		base.SendPopupLog();
		GASendLog.CreateBuilder().SetScreenName("settings").SendScreenLog();
	}

	public override void ShowView()
	{
		base.ShowView();
		SendPopupLog();
		ResetView();
	}

	public override void CloseView()
	{
		base.CloseView();
		epVoiceRadioButton.CallBackSelectButton = null;
		epSubTitleRadioButton.CallBackSelectButton = null;
	}
	
	public override void RefreshView()
	{
		string serviceType = Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().buildType;
		//Voice On/Off & SubTitle On/Off
		if (serviceType == "en")
		{
			epVoiceRadioButton.SetButtonActive(0, false);
			epSubTitleRadioButton.SetButtonActive(0, false);
		}
		else
		{
			epVoiceRadioButton.SetButtonActive(0, true);
			epSubTitleRadioButton.SetButtonActive(0, true);
		}

		for(int i=0; i<gridButtonArray.Length; i++)
		{
			// Grids are laid out again after their buttons change activity.
			gridButtonArray[i].Reposition();
		}
		
		// Members see every account button and the member login label, but the first button stays
		// hidden unless the sign path is "slp"; guests see none of these buttons.
		if(PritevioPlatform.GetAccountManager().IsGuestIdMember() == false)
		{
			for(int i=0; i<objButtonArray.Length; i++)
			{
				objButtonArray[i].SetActive(true);
			}
			if(PritevioPlatform.GetAccountManager().GetSignPathType() != "slp")
			{
				objButtonArray[0].SetActive(false);
			}
			labelLoginID.text = PritevioPlatform.GetLocalizeManager().ReturnId("Set_loginfo");
		}else{
			for(int i=0; i<objButtonArray.Length; i++)
			{
				objButtonArray[i].SetActive(false);
			}
			labelLoginID.text = PritevioPlatform.GetLocalizeManager().ReturnId("Set_guestinfo");
		}
		
		string strVersion = string.Empty;
		string strNative = string.Empty;
		string strVersionType = string.Empty;
		string strBuildType = string.Empty;
		strVersion = "Live";
		strBuildType = "_f";
		strVersionType = "_s3";

		// Built from fixed parts; strNative stays empty.
		labelVersion.text = "1.1.8_17.01_" + strVersion + strVersionType + strNative + strBuildType;
		
		// Makes sure the language key exists, defaulting to 0; the value read is written back
		// unchanged.
		if(!PlayerPrefs.HasKey(strBaseLangKey))
		{
			PlayerPrefs.SetInt(strBaseLangKey, 0);
		}
		
		int nLanguage = PlayerPrefs.GetInt(strBaseLangKey);
		PlayerPrefs.SetInt(strBaseLangKey, nLanguage);

		// Each callback is attached before the stored preference is selected on its radio button.
		epVoiceRadioButton.CallBackSelectButton = OnClickVoice;
		epVoiceRadioButton.SelectRadioButton(PritevioPlatform.GetAppManager().GetObbevoPreference().GetVoiceLang());
		
		epSubTitleRadioButton.CallBackSelectButton = OnClickSubTitle;
		epSubTitleRadioButton.SelectRadioButton(PritevioPlatform.GetAppManager().GetObbevoPreference().GetCaptionType());
		
		epSubTitleSwitchButton.ChangeSwitchButton(PritevioPlatform.GetAppManager().GetObbevoPreference().IsCaptionOn());

		// Applies the stored music setting at once, starting or stopping the main background
		// music.
		if(PritevioPlatform.GetAppManager().GetObbevoPreference().IsBgmOn()) {
			bgSoundSwitchButton.ChangeSwitchButton(true);
			RALNERELSoundPlayer.PlayMainBgm();
		}
		else {
			bgSoundSwitchButton.ChangeSwitchButton(false);
			RALNERELSoundPlayer.StopBgm();
		}
		
		//Push
		string country = Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().country;
		int pushAllowValue = PritevioPlatform.GetAppManager().GetAppPushController().GetAppPushAllow();
		bool pushAllow;
		// A push value of 2 shows the switch off; any other value shows it on.
		if(pushAllowValue == 2)
		{
			pushAllow = false;
		}
		else
		{
			pushAllow = true;
		}
		PDebug.Log("pushAllowValue :"+pushAllow);
		pushMessageSwitchButton.ChangeSwitchButton(pushAllow);
	}
	
	public override void ResetView()
	{
		RefreshView();
	}

	public void OnClickLoginInfo()
	{
		//로그인 정보
		UserLog.ROUTE_ACCOUNT_JOIN = "option menu";
		// Opened with overlap, so this options popup stays on the page-modal stack beneath it.
		PritevioPlatform.PopupManager.PageModalController.Show("Popup_LoginInfo", true);
	}
	
	public void OnClickChangePassword()
	{
		//패스워드 변경하기
		if(Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess())
		{
			// Without a login record nothing happens, and only the "slp" sign path reaches the
			// password popup.
			if(PritevioPlatform.GetAccountManager().IsCheckLoginRecord())
			{
				if(PritevioPlatform.GetAccountManager().GetSignPathType() != "slp")
				{
					return;
				}
				
				PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_Change_Password", false);
			}
		}
		else
		{
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
		}
	}
	
	public void OnClickMyTicket()
	{
		//내 티켓
		if(Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess())
		{
			if(PritevioPlatform.GetAccountManager().IsCheckLoginRecord())
			{
				// Opened without overlap, so the shop takes this popup's place on the page-modal
				// stack.
				PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_Shop_s3", false);
				UserLog.ROUTE_GOTO_SHOP = "Option Page - My Purchase History Btn";
			}
		}
		else
		{
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
		}
	}
	
	public void OnClickUserAgreement()
	{
		//약관조항
        WebviewPlugin.Load(ServiceUrlController.GetUrlData().term);
	}
	
	public void OnClickProtectivePolicy()
	{
		//개인정보보호방침
        WebviewPlugin.Load(ServiceUrlController.GetUrlData().privacy);
	}

	public void OnClickFAQ()
	{
		WebviewPlugin.Load(ServiceUrlController.GetUrlData().faq);
	}

	public void OnClickLeave()
	{
		//탈회
		if(Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess())
		{
			if(PritevioPlatform.GetAccountManager().IsCheckLoginRecord())
			{
				// The leave popup is reset right after it is shown.
				PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_Leave", false).ResetView();
			}
		}
		else
		{
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
		}
	}

	//음성,첫째 버튼
	public void OnClickVoice(int nIndex)
	{
		epVoiceRadioButton.SelectRadioButton(nIndex);
		
		// Index 0 sets the main voice and 1 the sub voice; any other index only moves the radio
		// selection.
		switch(nIndex)
		{
		case 0:// 원어 일본어
			PritevioPlatform.GetAppManager().GetObbevoPreference().SetMainVoiceLang();
			break;
		case 1:// 한국어
			PritevioPlatform.GetAppManager().GetObbevoPreference().SetSubVoiceLang();
			break;
		}
	}

	//자막,둘째 버튼
	public void OnClickSubTitle(int nIndex)
	{
		epSubTitleRadioButton.SelectRadioButton(nIndex);
		
		// Index 0 sets the main caption and 1 the sub caption; any other index only moves the
		// radio selection.
		switch(nIndex)
		{
		case 0:// 원어 일본어
			PritevioPlatform.GetAppManager().GetObbevoPreference().SetMainCaption();
			break;
		case 1:// 한국어
			PritevioPlatform.GetAppManager().GetObbevoPreference().SetSubCaption();
			break;
		}
	}

	//자막-온오프
	public void OnClickSubTitleOnOff(bool isOn) {
		if(isOn) {
			PritevioPlatform.GetAppManager().GetObbevoPreference().SetCaptionOn();
		}
		else {
			PritevioPlatform.GetAppManager().GetObbevoPreference().SetCaptionOff();
		}

		// The switch is set after the preference so it mirrors what was stored.
		epSubTitleSwitchButton.ChangeSwitchButton(isOn);
	}

	//베이스사운드조절
	public void OnClickBGSound(bool isOn) {
		if(isOn) {
			PritevioPlatform.GetAppManager().GetObbevoPreference().SetBgmOn();
			bgSoundSwitchButton.ChangeSwitchButton(true);
			RALNERELSoundPlayer.PlayMainBgm();
		}
		else {
			PritevioPlatform.GetAppManager().GetObbevoPreference().SetBgmOff();
			bgSoundSwitchButton.ChangeSwitchButton(false);
			RALNERELSoundPlayer.StopBgm();
		}
	}

	//Push 수신여부
	public void OnClickPushMessage(bool isOn) {
		if(isOn) {
			GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.push_on).SendEventLog();
			// Both branches pass isOn to the native push setting and differ only in the log label
			// and toast key.
			PritevioPlatform.GetAppManager().GetAppPushController().SetNativeAppPushAgree(isOn);
			ToastMessage dtoast = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message", false);
			dtoast.PushToastMessage("Toast_push_yes");
		}
		else
		{
			GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.push_off).SendEventLog();
			PritevioPlatform.GetAppManager().GetAppPushController().SetNativeAppPushAgree(isOn);
			ToastMessage dtoast = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message", false);
			dtoast.PushToastMessage("Toast_push_no");
		}
	}
}
