using UnityEngine;

/// <summary>
/// One slot in the profile selector, switching between a profile display and a plus button, with an
/// edit button overlay. PopupProfileSelector.OnClickSelect reads the emptyProfileCell and editMode
/// flags set here to decide what a click does. The selected mark is orange when selected and grey
/// otherwise, and plus mode always greys it.
/// </summary>
public class ProfileCell : MainView {
	public UITexture profileTex;
	public UILabel name;
	public UISprite selectedMark;

	public GameObject editBtn;

	public GameObject profileContainer;
	public GameObject plusButtonContainer;

	public bool emptyProfileCell;//this cell have not profile data
	public bool editMode; //is show edit button, used by OnClickSelect


	ProfileData profileData;

	// Use this for initialization
	void Start() {
	}

	public override void ShowView() {
		base.ShowView();
	}

	public override void CloseView() {
		base.CloseView();
	}

	public override void RefreshView() {
		// Without data, the label and texture keep whatever they showed before.
		if (profileData == null) {
			return;
		}

		name.text = profileData.name;
		profileTex.mainTexture = profileData.GetProfileImage();
	}

	public void ResetView(ProfileData data) {
		this.profileData = data;

		this.RefreshView();
	}

	public void ChangePlusButtonMode() {
		// Entering either mode clears editMode and hides the edit button, so any redraw leaves
		// edit mode.
		ShowView();
        plusButtonContainer.SetActive(true);
		profileContainer.SetActive(false);
		editBtn.SetActive(false);

        selectedMark.color = new Color32(207, 207, 207, 0xff);

		emptyProfileCell = true;
		editMode = false;
	}

	public void ChangeProfileMode() {
		ShowView();
		plusButtonContainer.SetActive(false);
		profileContainer.SetActive(true);
		editBtn.SetActive(false);
        
        // Profile mode starts with the selected colour; Select or UnSelect then sets the final
        // state.
        selectedMark.color = new Color32(255, 92, 48, 0xff);

		emptyProfileCell = false;
		editMode = false;
	}

	public void ChangeEditMode() {
		if (profileData == null) {
			return;//not have profile data.
		}

		editBtn.SetActive(true);
		editMode = true;
	}

	public void ReleaseEditMode() {
		editBtn.SetActive(false);
		editMode = false;
	}

	public void Select() {
		selectedMark.color = new Color32(255, 92, 48, 0xff);
	}

	public void UnSelect() {
		selectedMark.color = new Color32(207, 207, 207, 0xff);
	}
}
