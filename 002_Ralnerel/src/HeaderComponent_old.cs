/*
 * Drives a header bar whose behaviour matches HeaderComponent, plus an app title label filled from
 * the more-apps data and no quick more-apps button. Messenger listeners added in Awake are removed
 * in OnDestroy, and they refresh the shop, point and profile views. The parent, pass and heart
 * buttons pass through a kids-lock popup unless a page modal is already open. Parent and profile
 * taps also mark the first menu entry through HeaderController.
 */
using UnityEngine;

public class HeaderComponent_old : MainView
{
	public UILabel appTitle;
	public HeaderShopView shopView;
	public HeaderPointView pointView;
	public HeaderProfileView profileView;

	public HeaderNoticeController noticeController;
	public HeaderBubleMessageController bubleMessageController;
    public ShinyMotion[] headerMotionArray;

    public GameObject RightAnchor;

	private bool isKidsLock;
	private Header headerType;
	private MoreAppsData appsData = new MoreAppsData();
	
	void Awake()
	{
		Messenger.AddListener("OnChangeShopValue",OnChangeShopValue);
		Messenger.AddListener("OnChangePointValue",OnChangePointValue);
        Messenger.AddListener("OnProfileSelectedChange", OnChangeProfileImage);
        Messenger.AddListener("OnProfileDataChange", OnChangeProfileImage);
	}
	void Start () 
	{
        // Keeps the right anchor's x and z and sets its local y to 0.
        RightAnchor.transform.localPosition = new Vector3(RightAnchor.transform.localPosition.x, 0f, RightAnchor.transform.localPosition.z);
        // Broadcast only after Awake has subscribed OnChangeProfileImage, so the profile view is
        // filled at start.
        Messenger.Broadcast("OnProfileSelectedChange");
	}
	void OnDestroy()
	{
		Messenger.RemoveListener("OnChangeShopValue",OnChangeShopValue);
		Messenger.RemoveListener("OnChangePointValue",OnChangePointValue);
        Messenger.RemoveListener("OnProfileSelectedChange", OnChangeProfileImage);
        Messenger.RemoveListener("OnProfileDataChange", OnChangeProfileImage);
	}
	
	#region Public
	public override void RefreshView()
	{
        appsData = MoreAppsDataController.GetMoreAppsData("1000000005");
        // The title text comes from the same more-apps data fetched on the line above, so it
        // changes whenever RefreshView runs.
        appTitle.text = appsData.moreapps_title;
		OnChangeShopValue();
		OnChangePointValue();

        // Motions play only for the main header type and are hidden for every other type. A null
        // array skips both.
        if (headerMotionArray != null)
        {
            if (headerType == Header.header_main)
            {
                for (int i = 0; i < headerMotionArray.Length; i++)
                {
                    headerMotionArray[i].StartMotion();
                }
            }
            else
            {
                for (int i = 0; i < headerMotionArray.Length; i++)
                {
                    headerMotionArray[i].HideMotion();
                }
            }
        }
	}

	/// <summary>
	/// Clears the lock state and passes headerType to the shop and point views before refreshing,
	/// since their text mode depends on it.
	/// </summary>
	public override void ResetView()
	{
		isKidsLock = false;
		shopView.SetHeaderType(headerType);
		pointView.SetHeaderType(headerType);
		RefreshView();
	}

	public void SetHeaderType(Header _type)
	{
		headerType = _type;
	}
	#endregion
	#region ButtonClick
	public void OnClickKidsLockParentBtn()
	{
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.top_parent).SendEventLog();
		// An open page modal means the lock popup is bypassed and the parent action runs at once.
		if(PritevioPlatform.GetPopupManager().GetPageModalController().GetPopupCount() > 0)
		{
			OnClickParentBtn();
		}
		else
		{
			GASendLog.CreateBuilder().SetScreenName("unlock_parent").SendScreenLog();
			isKidsLock = true;
			string path = string.Format("{0}_s{1}","Popup_KidsLock",SystemGlobal.DLA_S);
			PopupKidsLock popup = (PopupKidsLock)PritevioPlatform.GetPopupManager().GetPopupController().Show(path,false);
			// The popup's callback leads into OnClickParentBtn, which resets isKidsLock.
			popup.ResetView(KidsLockType.PARENT,(isSuccess)=>
			{
				OnClickParentBtn();
			});
		}
	}
	
	public void OnClickParentBtn()
	{
		// Flags the parent menu as entered, so the parent bubbles are no longer chosen in the main
		// scene.
		MainUIManager.instance.HeaderController.ConfirmFirstEntry("isParentMenuEntry");

		if(isKidsLock) 
		{
			isKidsLock = false;
		}
		else
		{
			
		}
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.un_par_complete).SendEventLog();
		// Popups are cleared before the report scene is loaded.
		PritevioPlatform.GetPopupManager().Clear();
		Application.LoadLevel("DLA_Report_Scene");
	}

	
	public void OnClickShopKidsLock()
	{
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.top_pass).SendEventLog();
		if(PritevioPlatform.GetPopupManager().GetPageModalController().GetPopupCount() > 0)
		{
			OnClickShop();
		}
		else
		{
			GASendLog.CreateBuilder().SetScreenName("unlock_upgrade").SendScreenLog();
			isKidsLock = true;
			string path = string.Format("{0}_s{1}","Popup_KidsLock",SystemGlobal.DLA_S);
			PopupKidsLock popup = (PopupKidsLock)PritevioPlatform.GetPopupManager().GetPopupController().Show(path,false);
			popup.ResetView(KidsLockType.PASS,(isSuccess)=>
			{
				OnClickShop();
			});
		}
	}
	
	public void OnClickShop()
	{
		if(isKidsLock) 
		{
			isKidsLock = false;
		}
		else
		{
			
		}
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.un_pass_complete).SendEventLog();
		PritevioPlatform.GetPopupManager().GetPageModalController().Show(string.Format("{0}_s3","Popup_Shop_s3"),false);
	}

	public void OnClickPointKidsLock()
	{
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.top_heart).SendEventLog();
		if(PritevioPlatform.GetPopupManager().GetPageModalController().GetPopupCount() > 0)
		{
			OnClickPoint();
		}
		else
		{
			GASendLog.CreateBuilder().SetScreenName("unlock_heart").SendScreenLog();
			isKidsLock = true;
			string path = string.Format("{0}_s{1}","Popup_KidsLock",SystemGlobal.DLA_S);
			PopupKidsLock popup = (PopupKidsLock)PritevioPlatform.GetPopupManager().GetPopupController().Show(path,false);
			popup.ResetView(KidsLockType.HEART,(isSuccess)=>
			{
				OnClickPoint();
			});
		}
	}

	public void OnClickPoint()
	{
		if(isKidsLock) 
		{
			isKidsLock = false;
		}
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.un_heart_complete).SendEventLog();
		PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_Mission2",false);
	}

	public void OnClickProfileBtn()
	{
        // Flags the profile menu as entered before the profile selector opens.
        MainUIManager.instance.HeaderController.ConfirmFirstEntry("isProfileMenuEntry");

        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.top_profile).SendEventLog();
		PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_Profile_Selector",false);
	}
	#endregion
	#region PrivateMethods

	private void OnChangeShopValue()
	{
		shopView.RefreshView();
	}

	private void OnChangePointValue()
	{
		pointView.RefreshView();
	}

	private void OnChangeProfileImage()
	{
		profileView.RefreshView();
	}

	#endregion
}
