/*
 * Popup for changing the account password, with three inputs: old, new and confirmation. Opening
 * or resetting the popup clears every field and turns off the change button. The input handlers
 * switch the button back on once all three fields are filled. On click, each value is checked for
 * form, then compared: old against the stored password, new against the confirmation, and new
 * against the current one. Only when every check passes is a change request posted. On success,
 * both stored copies of the password are updated and a completion alert closes the popup.
 */
using Ralnerel;

public class PopupChangePassword : PopupUIView
{
	public UIInput valueOldPassword;

	public UIInput valueNewPassword;

	public UIInput valueCheckNewPassword;

	public ButtonComponent btnChange;

	/// <summary>
	/// Filled during a change attempt from the account store; RefreshView clears it.
	/// </summary>
	private string currentPassword;

	private string strOldPassword = string.Empty;

	private string strNewPassword = string.Empty;

	private string strCheckNewPassword = string.Empty;

	private void Start()
	{
	}

	public override void ShowView()
	{
		base.ShowView();
		// Every opening starts from empty inputs and a disabled button.
		ResetView();
	}

	public override void CloseView()
	{
		base.CloseView();
	}

	public override void RefreshView()
	{
		strOldPassword = string.Empty;
		strNewPassword = string.Empty;
		strCheckNewPassword = string.Empty;
		currentPassword = string.Empty;
		valueOldPassword.value = strOldPassword;
		valueNewPassword.value = strNewPassword;
		valueCheckNewPassword.value = strCheckNewPassword;
		CheckChangeButton();
	}

	public override void ResetView()
	{
		RefreshView();
	}

	public void OnClickChangePassword()
	{
		// Values are read from the inputs again here, so stale field copies from the change
		// handlers do not matter.
		strOldPassword = valueOldPassword.value;
		strNewPassword = valueNewPassword.value;
		strCheckNewPassword = valueCheckNewPassword.value;
		// A form failure on any of the three fields shows the same alert and posts nothing.
		if (!CheckAccountParameterForm.IsCheckPassword(strOldPassword))
		{
			PritevioPlatform.GetPopupManager().GetAlertController().Show(true)
				.ResetView(PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_enterpw"), PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm"), null);
		}
		else if (!CheckAccountParameterForm.IsCheckPassword(strNewPassword))
		{
			PritevioPlatform.GetPopupManager().GetAlertController().Show(true)
				.ResetView(PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_enterpw"), PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm"), null);
		}
		else if (!CheckAccountParameterForm.IsCheckPassword(strCheckNewPassword))
		{
			PritevioPlatform.GetPopupManager().GetAlertController().Show(true)
				.ResetView(PritevioPlatform.GetLocalizeManager().ReturnId("alert_join_enterpw"), PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm"), null);
		}
		else
		{
			// A zero-length field is reported with the password-form alert instead of the generic
			// one.
			if (strOldPassword.Length <= 0 || strNewPassword.Length <= 0 || strCheckNewPassword.Length <= 0)
			{
				PritevioPlatform.GetPopupManager().GetAlertController().PasswordFormErrorAlertPopup();
				return;
			}
			currentPassword = string.Empty;
			AccountManager accountManager = PritevioPlatform.AccountManager;
			RalnerelAccountManager ralnerelAccountManager = RalnerelApplicationContext.GetConext().GetAccountManager();
			RalnerelAccount recentlyUsedAccount = ralnerelAccountManager.GetRecentlyUsedAccount();
			// The stored Ralnerel account password is used only when its id matches the current email;
			// otherwise the password from AccountManager is used.
			if (string.IsNullOrEmpty(recentlyUsedAccount.id))
			{
				currentPassword = accountManager.GetPassword();
			}
			else if (recentlyUsedAccount.id == accountManager.GetEmail())
			{
				currentPassword = recentlyUsedAccount.password;
			}
			else
			{
				currentPassword = accountManager.GetPassword();
			}
			// The checks run in order, and the first one that fails shows its alert: wrong old
			// password, then new and confirmation differing, then new equal to the current one.
			if (!strOldPassword.Equals(currentPassword))
			{
				string content = PritevioPlatform.GetLocalizeManager().ReturnId("alert_pwchange_pwwrong");
				string okText = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true)
					.ResetView(content, okText, FuncCallbackdummy);
			}
			else if (!strNewPassword.Equals(strCheckNewPassword))
			{
				string content = PritevioPlatform.GetLocalizeManager().ReturnId("Pop_msg_checknewpw");
				string okText = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true)
					.ResetView(content, okText, FuncCallbackdummy);
			}
			else if (currentPassword.Equals(strNewPassword))
			{
				string content = PritevioPlatform.GetLocalizeManager().ReturnId("pop_changepw_overwritepw");
				string okText = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
				PritevioPlatform.GetPopupManager().GetAlertController().Show(true)
					.ResetView(content, okText, FuncCallbackdummy);
			}
			else
			{
				// Past the first check, currentPassword equals the typed old password, so either
				// value could be sent.
				ApiRequestPasswordChange request = new ApiRequestPasswordChange(currentPassword, strNewPassword, ResultChangeCallback);
				PritevioPlatform.PostRequest(request);
			}
		}
	}

	public void GetOldPassword()
	{
		// The three input-change handlers refresh their field copy and then re-check the button.
		strOldPassword = string.Empty;
		strOldPassword = valueOldPassword.value;
		CheckChangeButton();
	}

	public void GetNewPassword()
	{
		strNewPassword = string.Empty;
		strNewPassword = valueNewPassword.value;
		CheckChangeButton();
	}

	public void GetCheckNewPassword()
	{
		strCheckNewPassword = string.Empty;
		strCheckNewPassword = valueCheckNewPassword.value;
		CheckChangeButton();
	}

	public void CheckChangeButton()
	{
		// The button is on only when all three inputs are non-empty; their form is checked on
		// click, not here.
		if (valueOldPassword.value.Length <= 0 || valueNewPassword.value.Length <= 0 || valueCheckNewPassword.value.Length <= 0)
		{
			btnChange.ButtonDisable();
		}
		else
		{
			btnChange.ButtonEnable();
		}
	}

	/// <summary>
	/// Used as the OK callback where the alert only needs to close.
	/// </summary>
	private void FuncCallbackdummy()
	{
	}

	private void PwChangeComplete()
	{
		string content = PritevioPlatform.GetLocalizeManager().ReturnId("pop_msg_newpwcomplete");
		string okText = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
		// The completion alert is marked with PreventEasyClose, so its confirm callback closes
		// this popup.
		PritevioPlatform.GetPopupManager().GetAlertController().Show(true)
			.ResetView(content, okText, CallBackPwChangeComplete)
			.PreventEasyClose();
	}

	private void CallBackPwChangeComplete()
	{
		CloseView();
	}

	private void ResultChangeCallback(ApiResultData aRd)
	{
		if (aRd.Success())
		{
			// Both the Ralnerel account store and the saved player setting are updated, so the two
			// password copies stay equal.
			RalnerelApplicationContext.GetConext().GetAccountManager().ChangeRalnerelPassword(PritevioPlatform.GetAccountManager().GetEmail(), strNewPassword);
			PritevioPlatform.GetAccountManager().SetAccountNewPasswordPlayerPref(strNewPassword);
			PwChangeComplete();
		}
		else
		{
			// Any failed result is shown as a network error, and the stored passwords stay
			// unchanged.
			PritevioPlatform.PopupManager.AlertController.NetworkErrorAlertPopup();
		}
	}
}
