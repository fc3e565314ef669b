/*
 * Shows the bottom-bar login entry, whose text and pulsing new icon depend on whether the account
 * is a guest. It refreshes on enable and after each "OnLogin" broadcast. Tapping it opens the
 * login info modal and logs an event.
 */
using UnityEngine;

public class BottomLoginView : MainView
{
	public UILabel mainText;
	public GameObject newIconObj;

	private void Awake()
	{
		Messenger.AddListener("OnLogin", RefreshView);
	}
	
	private void OnEnable()
	{
		RefreshView();
	}

	private void OnDestroy()
	{
		Messenger.RemoveListener("OnLogin", RefreshView);
	}

	public override void RefreshView()
	{
		if (PritevioPlatform.GetAccountManager().IsGuestIdMember())
		{
			// The random 0 to 0.5 s delay staggers the start of a 0.6 s ping-pong pulse down to
			// 0.7 scale.
			Invoke("LoopScaleAction", Random.Range(0f, 0.5f));
			newIconObj.SetActive(true);
			mainText.text = PritevioPlatform.GetLocalizeManager().ReturnId("Set_guest_join");
		}
		else
		{
			newIconObj.SetActive(false);
			mainText.text = PritevioPlatform.GetLocalizeManager().ReturnId("Set_loginfo");
		}
	}

	public void OnClickLoginInfo()
	{
		PritevioPlatform.PopupManager.PageModalController.Show("Popup_LoginInfo", false);
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.bot_login).SendEventLog();
	}

	private void LoopScaleAction()
	{
		iTween.ScaleTo(newIconObj, iTween.Hash(
			"scale", Vector3.one * 0.7f, 
			"time", 0.6f, 
			"easetype", iTween.EaseType.linear, 
			"looptype", iTween.LoopType.pingPong));
	}
}
