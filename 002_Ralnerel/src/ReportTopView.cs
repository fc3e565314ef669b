/*
 * Runs the report screen's top bar: ResetView(int) only stores the selected tab, and RefreshView
 * then shows the home button on the overview or the back button elsewhere. On the overview it may
 * also show a profile hint bubble, which a PlayerPrefs flag set by the kids button turns off for
 * good.
 */
using UnityEngine;
using UI;
using PRITEVIO;

public class ReportTopView : MainView
{
	public GameObject homeBtn;
	public GameObject backBtn;
	public SelectedProfileUI profileUI;
	public GameObject bubleMsgObject;
	public UILabel bubleMsgLabel;

	private bool isReportProfileMenuEntry;
	private int nSelectIndex;

	public override void ResetView()
	{
		base.ResetView();
	}

	public override void RefreshView()
	{
		profileUI.UpdateView();

		if(nSelectIndex == 0)
		{
			homeBtn.SetActive(true);
			backBtn.SetActive(false);
			if(this.bubleMsgObject.activeSelf)
			{
				this.bubleMsgObject.SetActive(false);
			}

			if(PlayerPrefs.GetInt("isReportProfileMenuEntry", 0) == 1)
			{
				isReportProfileMenuEntry = true;
			}
			else
			{
				isReportProfileMenuEntry = false;
			}

			// The bubble appears only for non-guest accounts that have not opened the profile menu
			// yet. Its text depends on the profile count, and with no profiles it stays hidden
			// from the step above.
			if(!isReportProfileMenuEntry && !PritevioPlatform.GetAccountManager().IsGuestIdMember())
			{
				if(PritevioPlatform.AccountManager.GetProfileManager().GetProfileCount() == 1)
				{
					this.bubleMsgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Bub_profile_msg2");
					this.bubleMsgObject.SetActive(true);
				}
				else if(PritevioPlatform.GetAccountManager().GetProfileManager().GetProfileCount() >= 2)
				{
					this.bubleMsgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("Bub_profile_msg4");
					this.bubleMsgObject.SetActive(true);
				}
			}
		}
		else
		{
			homeBtn.SetActive(false);
			backBtn.SetActive(true);
			if(this.bubleMsgObject.activeSelf)
			{
				this.bubleMsgObject.SetActive(false);
			}
		}
	}

	public override void ShowView()
	{
		base.ShowView();
	}

	public override void CloseView()
	{
		base.CloseView();
	}

	/// <summary>
	/// Does not redraw, so callers must call RefreshView afterwards, as ReportMainController does.
	/// </summary>
	public void ResetView(int index)
	{
		nSelectIndex = index;
	}

	public void OnClickPrevBtn()
	{
		ReportStaticManager.Instance.GetReportPageController().PrevPage();
	}

	public void OnClickKidsBtn()
	{
		// The flag is written to PlayerPrefs once, so the bubble is not offered again on later
		// refreshes, even after the app restarts.
		if(!isReportProfileMenuEntry)
		{
			PlayerPrefs.SetInt("isReportProfileMenuEntry", 1);
			isReportProfileMenuEntry = true;
			this.bubleMsgObject.SetActive(false);
		}
		PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_Profile_Selector", false);
	}

	public void OnClickNavigationBar()
	{
		if(this.bubleMsgObject.activeSelf)
		{
			this.bubleMsgObject.SetActive(false);
		}
	}
}
