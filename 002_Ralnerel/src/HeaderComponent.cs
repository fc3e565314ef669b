/*
 * Drives the header bar. It keeps the shop, point and profile views in step with Messenger events,
 * plays or hides the header motions by header type, and routes the header buttons to popups or a
 * scene. Listeners added in Awake are removed in OnDestroy with the same names and handlers. The
 * parent, pass and heart buttons first show a kids-lock popup unless a page modal is already open;
 * the popup callback then continues into the matching action. The parent and profile buttons also
 * report the first menu entry to HeaderController, which stops the matching header bubbles.
 */
using UnityEngine;

public class HeaderComponent : MainView
{
	public HeaderShopView shopView;
	public HeaderPointView pointView;
	public HeaderProfileView profileView;

	public HeaderNoticeController noticeController;
	public HeaderBubleMessageController bubleMessageController;
    public ShinyMotion[] headerMotionArray;

    public GameObject RightAnchor;
    public GameObject quickMoreappsButton;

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
        // Pins the right anchor to local y 0 and keeps its x and z.
        RightAnchor.transform.localPosition = new Vector3(RightAnchor.transform.localPosition.x, 0f, RightAnchor.transform.localPosition.z);
        // Runs after Awake has registered OnChangeProfileImage, so this component's own profile
        // view loads the current image at start.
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
	/// <summary>
	/// Refetches the more-apps data and refreshes the shop and point views. It runs the motions
	/// only on the main header and hides them on the others, and it shows the quick more-apps
	/// button only while that service is reported available.
	/// </summary>
	public override void RefreshView()
	{
        appsData = MoreAppsDataController.GetMoreAppsData("1000000005");

		OnChangeShopValue();
		OnChangePointValue();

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

        if (DLAServiceClient.IsMoreAppsService("1000000005"))
        {
            quickMoreappsButton.SetActive(true);
        }
        else
        {
            quickMoreappsButton.SetActive(false);
        }
	}

	/// <summary>
	/// The header type must reach the shop and point views before RefreshView, because their
	/// RefreshView picks animated or plain text from it.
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
		// When a page modal is already open, the lock popup is skipped and the parent action runs
		// directly.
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
			// The lock popup's callback continues into OnClickParentBtn, and isKidsLock stays true
			// until then.
			popup.ResetView(KidsLockType.PARENT,(isSuccess)=>
			{
				OnClickParentBtn();
			});
		}
	}
	
	public void OnClickParentBtn()
	{
		// Marks the parent menu as entered, so CheckBubleMessage stops offering parent bubbles.
		// HeaderController ignores this outside the main scene.
		MainUIManager.instance.HeaderController.ConfirmFirstEntry("isParentMenuEntry");

		if(isKidsLock) 
		{
			isKidsLock = false;
		}
		else
		{
			
		}
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.un_par_complete).SendEventLog();
		// All popups are cleared before the report scene is loaded.
		PritevioPlatform.GetPopupManager().Clear();
		Application.LoadLevel("DLA_Report_Scene");
	}

    public void OnClickReview()
    {
        DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.report_review.ToString(),"0");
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
		PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_Shop_s3",false);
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

    public void OnClickQuickMoreapps()
    {
        PopupMoreAppsQuick popup = (PopupMoreAppsQuick)PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_MoreAppsQuick_s3", false);
        popup.ResetView();
    }

    public void OnClickProfileBtn()
    {
        // The same first-entry marking as the parent button, here stopping the profile hints.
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
