/*
 * Profile chooser page modal that shows a slot per cell, marks the selected profile and lets the
 * user add, edit or switch profiles. ShowView draws the current data, then asks the profile
 * manager to set up platform profile data. That request's callback records the selected index at
 * opening time and sets isClick. CloseView acts only while isClick is set, and starts the
 * recommend flow if the selected index has changed since opening. Profile data or selection
 * changes broadcast through Messenger redraw the cells while the object exists.
 */
using UnityEngine;

public class PopupProfileSelector : PageModalView {
	public GameObject editContainer;
	public GameObject completeContainer;
	[SerializeField] public ProfileCell[] cells;

	ProfileData[] profileData;
	protected bool isClick = false;
	private int originSelectedIdx;

	void Start() {
	}

	public override void SendPopupLog() {
		base.SendPopupLog();
		GASendLog.CreateBuilder().SetScreenName("profile_home").SendScreenLog();
	}

	void Awake() {
		// Registered in Awake and removed in OnDestroy, so RefreshView stops being called once the
		// popup is destroyed.
		Messenger.AddListener("OnProfileDataChange", RefreshView);
		Messenger.AddListener("OnProfileSelectedChange", RefreshView);
	}

	void OnDestroy() {
		Messenger.RemoveListener("OnProfileSelectedChange", RefreshView);
		Messenger.RemoveListener("OnProfileDataChange", RefreshView);
	}

	public override void ShowView() {
		base.ShowView();
		this.ResetView();
		PritevioPlatform.GetAccountManager().GetProfileManager().ProfileDataSetup(CallbackSetupPlatformProfileData);
	}

	private void CallbackSetupPlatformProfileData(ApiResultData aRd) {
		SendPopupLog();
		// Until this callback arrives isClick stays false, so a close before the platform data is
		// ready does nothing.
		this.isClick = true;
		//原始profile紀錄
		this.originSelectedIdx = PritevioPlatform.GetAccountManager().GetProfileManager().GetSelectProfileIndex();
		this.ResetView();

		if (SystemGlobal.offlineMode == true) {
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkPritevioServiceLimitPopup();
		}
	}

	public override void CloseView() {
		if (isClick == false) {
			return;//多點的話，不做任何紀錄
		}
		isClick = false;
		if (MainUIManager.instance != null) {
			MainUIManager.instance.HeaderController.NoticeBubleOpen();
			int currentSelectedIdx = PritevioPlatform.GetAccountManager().GetProfileManager().GetSelectProfileIndex();

			//更換profile流程
			if (this.originSelectedIdx != currentSelectedIdx) {
				// Switching profile sets the first-landing flag and restarts recommendation for
				// the new profile.
				SystemGlobal.firstRecommendLanding = true;
				PritevioPlatform.AccountManager.PlayHistoryController.GetRecommendController().StartRecommendFlow();
			}
		}
		base.CloseView();
		// isClick was cleared above, so this second call returns at its first check.
		this.CloseView();
	}

	public override void RefreshView() {
		// LoadProfileBundle supplies the profiles, and cells beyond its length become plus
		// buttons. E.g. with 3 cells and 2 profiles, cells 0 and 1 show profiles and cell 2 shows
		// a plus button.
		profileData = PritevioPlatform.GetAccountManager().GetProfileManager().LoadProfileBundle();

		int currentSelectedIdx = PritevioPlatform.GetAccountManager().GetProfileManager().GetSelectProfileIndex();

		for (int i = 0; i < cells.Length; i++) {
			ProfileCell cell = cells[i];
			if (i < profileData.Length) {
				cell.ResetView(profileData[i]);
				cell.ChangeProfileMode();

				if (i == currentSelectedIdx) {
					cell.Select();
				} else {
					cell.UnSelect();
				}
			} else {
				cell.ChangePlusButtonMode();
			}
		}

		//預防在編輯模式下更換profile
		OnClickEditComplete();
	}

	public override void ResetView() {
		this.RefreshView();
	}

    private void SignUp() {
        PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_SignUp");
    }

	public void OnClickSelect(GameObject go) {
		// The cell index is parsed from the clicked object's name after its first four characters,
		// e.g. a four-letter prefix followed by "2" gives 2. A non-numeric tail makes int.Parse
		// throw.
		int index = int.Parse(go.name.Substring(4));
		ProfileCell cell = cells[index];

		if (cell.emptyProfileCell) {
			//add profile
            if (PritevioPlatform.GetAccountManager().IsGuestIdMember())
            {
                // Guests get an alert whose confirm action opens the sign-up popup; the cancel
                // action is null.
                AlertPopup alertPopup = PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(
                    PritevioPlatform.GetLocalizeManager().ReturnId("Pop_guest_profileadd"),
                    PritevioPlatform.GetLocalizeManager().ReturnId("btn_cancel"),
                    PritevioPlatform.GetLocalizeManager().ReturnId("Btn_confirm"),
                    null,
                    () => { SignUp(); });
            }
            else
            {
                PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_Profile_Create", true);
            }
		}
		else if (cell.editMode) {
			//modify profile
			PopupProfileModify popup = (PopupProfileModify)PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_Profile_Modify", true);
			// Edit mode and the single-profile case both open the modify popup for the clicked
			// profile instead of switching the selection.
			popup.ResetView(profileData[index], index);
		}
		else if (PritevioPlatform.GetAccountManager().GetProfileManager().GetProfileCount() <= 1) {
			//select first profile
			PopupProfileModify popup = (PopupProfileModify)PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_Profile_Modify", true);
			popup.ResetView(profileData[index], index);
		}
		else {
			// With more than one profile, a plain click selects that profile and redraws, which
			// moves the selected mark.
			PritevioPlatform.GetAccountManager().GetProfileManager().SetSelectProfileIndex(index);
			this.RefreshView();
		}
	}

	public void OnClickEdit() {
		editContainer.SetActive(false);
		completeContainer.SetActive(true);

		// Loops over exactly the first three cells. ChangeEditMode does nothing for cells that
		// have no profile data.
		for (int i = 0; i < 3; i++) {
			ProfileCell cell = cells[i];
			cell.ChangeEditMode();
		}
	}

	public void OnClickEditComplete() {
		editContainer.SetActive(true);
		completeContainer.SetActive(false);

		for (int i = 0; i < 3; i++) {
			ProfileCell cell = cells[i];
			cell.ReleaseEditMode();
		}
	}
}
