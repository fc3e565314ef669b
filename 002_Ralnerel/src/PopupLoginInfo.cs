/*
 * Shows the account info page: the signed-in email, a guest or member layout, and an icon for the
 * member's signup path. The page refreshes when shown and whenever the "OnLogin" message arrives.
 * Each refresh that finds a login record logs a guest or member screen view. The logout and
 * sign-up buttons send an analytics event before they act.
 */
using UnityEngine;
using PritevioAccount;

public class PopupLoginInfo : PageModalView 
{
	public UILabel lableID;
	public GameObject imgSlp;
	public GameObject imgFaceBook;
	public GameObject imgGoogle;
	public UILabel labelTitle;
	public UILabel labelBody;
	public GameObject GuestButton;
	public GameObject MemberButton;
	
	void Awake()
	{
		// The listener is added here and removed in OnDestroy, so login messages refresh this page
		// only while the object exists.
		Messenger.AddListener ("OnLogin", this.RefreshView);
	}
	
	private void Start()
	{
	}
	
	private void OnDestroy()
	{
		Messenger.RemoveListener ("OnLogin", this.RefreshView);
	}
	
	public override void SendPopupLog()
	{
		base.SendPopupLog();
		if(PritevioPlatform.GetAccountManager().IsGuestIdMember())
		{
			GASendLog.CreateBuilder()
			.SetScreenName("accinfo_guest")
			.SendScreenLog();
		}
		else
		{
			GASendLog.CreateBuilder()
			.SetScreenName("accinfo_login")
			.SendScreenLog();
		}
	}
	
	public override void ShowView()
	{
		base.ShowView();
		ResetView();
	}
	public override void CloseView()
	{
		base.CloseView();
	}
	public override void RefreshView() //최신화
	{
		if(PritevioPlatform.GetAccountManager().IsCheckLoginRecord())
		{
			lableID.text = PritevioPlatform.GetAccountManager().GetEmail();
			if( PritevioPlatform.GetAccountManager().IsGuestIdMember() )
			{
				labelTitle.text = PritevioPlatform.GetLocalizeManager().ReturnId("Page_guestinfo");
				labelBody.text = PritevioPlatform.GetLocalizeManager().ReturnId("Loginfo__guest_msg");
				imgSlp.SetActive(false);
				imgGoogle.SetActive(false);
				imgFaceBook.SetActive(false);
				GuestButton.SetActive(true);
				MemberButton.SetActive(false);
				this.SendPopupLog();
			}
			else 
			{
				labelTitle.text = PritevioPlatform.GetLocalizeManager().ReturnId("Page_loginfo");
				labelBody.text = PritevioPlatform.GetLocalizeManager().ReturnId("Loginfo_msg");
				string signPathType = PritevioPlatform.GetAccountManager().GetSignPathType();
				// Exactly one icon shows for slp, google or facebook. Any other value matches no
				// case and leaves the icons as the last refresh set them.
				switch(signPathType)
				{
				case "slp" :
					imgSlp.SetActive(true);
					imgGoogle.SetActive(false);
					imgFaceBook.SetActive(false);
					break;
				case "google" :
					imgSlp.SetActive(false);
					imgGoogle.SetActive(true);
					imgFaceBook.SetActive(false);
					break;
				case "facebook" :
					imgSlp.SetActive(false);
					imgGoogle.SetActive(false);
					imgFaceBook.SetActive(true);
					break;
				}
				GuestButton.SetActive(false);
				MemberButton.SetActive(true);
				this.SendPopupLog();
			}
		}
		else
		{
			// Without a login record only the label and the icons change. The title, the body and
			// both buttons keep whatever the last refresh set, and no screen log is sent.
			lableID.text = "Plz Join";
			imgSlp.SetActive(false);
			imgGoogle.SetActive(false);
			imgFaceBook.SetActive(false);

		}
	}
	public override void ResetView() //리셋
	{
		RefreshView();
	}
	
	public void OnClickLogout()
	{
		// 로그아웃 GA
		GASendLog.CreateBuilder()
		.SetEventLabel(GATYPE.EVENT.LABEL.info_logout)
		.SendEventLog();
		
		PritevioPlatform.GetAccountManager().LogoutAccount();
		this.CloseView();
	}
	
	public void OnClickSignUp()
	{
		// 회원가입 GA
		GASendLog.CreateBuilder()
		.SetEventLabel(GATYPE.EVENT.LABEL.info_signup)
		.SendEventLog();
		// The sign-up popup opens on top, and this page stays open.
		PritevioPlatform.PopupManager.PopupController.Show("Popup_SignUp", false);
	}
}
