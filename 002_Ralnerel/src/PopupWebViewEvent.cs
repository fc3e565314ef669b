/*
 * Shows an event popup: an image plus up to two buttons configured by EventPopupData. ResetView
 * clears all state, then refreshes only if the data's condition allows. RefreshView sets each
 * button's label, color, width and x position by its action type, fetches the image from
 * ImageObjectPool or downloads it, and activates the buttons. A "type_cancel" button closes the
 * popup; a "type_event" button clears the pending event data and runs its action through a static
 * delegate, either page navigation or a purchase behind a guest prompt and a parental gate.
 * Closing stops the download and calls the event controller's OpenEventPopup.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Ralnerel.Data;
using Ralnerel.Model;
using Ralnerel.PlayHistory;
using Purchase;
using Ralnerel.Util;
public class PopupWebViewEvent : PopupUIView
{
	public delegate void deleOneButtonEvent(string a, string b);

	public delegate void deleTwoButtonEvent(string a, string b);
	public EventPopupData eventPopupData;

	public string imageId;

	public UIGrid buttonUiGrid;

	public UITexture uITexture;

	public GameObject[] buttonGobBundle;

	public UILabel[] buttonTextUIlabelBundle;

	public ButtonComponent buttonClose;

	public string url = string.Empty;

	public GameObject progressIndicator;

	public GameObject progressIndicatorRootParent;

	public WebviewProgress webviewProgress;

	public int defaultButtonSize = 128;

	private Texture2D mTex;

	/// <summary>
	/// Action and detail of the left (first) button when it is an event; the detail defaults to
	/// "0".
	/// </summary>
	private string mainEvent;

	private string mainEventDetailTab;

	/// <summary>
	/// The same pair for the right (second) button.
	/// </summary>
	private string rBmainEvent;

	private string rBmainEventDetailTab;

	/// <summary>
	/// Set when the matching button is a cancel button, so that a click on it only closes the
	/// popup.
	/// </summary>
	private bool lBcancel;

	private bool rBcancel;

	/// <summary>
	/// These are static, so every instance shares them; Initialization clears both.
	/// </summary>
	public static PopupWebViewEvent.deleOneButtonEvent oneButtonCallBackResult;

	public static PopupWebViewEvent.deleTwoButtonEvent twoButtonCallBackResult;

	/// <summary>
	/// Per-button y and z positions; the x position comes from the event data.
	/// </summary>
	public Vector3[] buttonDefaultPos;

	public override void ShowView()
	{
		base.ShowView();
	}

	public override void CloseView()
	{
		base.CloseView();
		base.StopCoroutine("WebImageLoad");
		PritevioPlatform.GetTableData().GetEventDataController().OpenEventPopup();
	}

	public override void RefreshView()
	{
		this.url = this.eventPopupData.imageUrl;
		// With no buttons, every button is hidden and only the image is loaded; SetupButton is
		// skipped.
		if (this.eventPopupData.GetButtonCount() == 0)
		{
			for (int i = 0; i < this.buttonGobBundle.Length; i++)
			{
				this.buttonGobBundle[i].SetActive(false);
			}
			if (!base.gameObject.activeInHierarchy)
			{
				base.gameObject.SetActive(true);
			}
			this.CheckImagePool(this.eventPopupData);
			return;
		}
		// An action type other than cancel or event on the first button stops the refresh before
		// the popup is activated or the image is requested.
		if (this.eventPopupData.buttonEventBundle[0].actionType == "type_cancel")
		{
			this.lBcancel = true;
			string stringId = this.eventPopupData.buttonEventBundle[0].stringId;
			string str = PritevioPlatform.GetLocalizeManager().ReturnId(stringId);
			this.buttonTextUIlabelBundle[0].text = str;
			this.SetButtonState(0, this.buttonGobBundle[0], this.eventPopupData.buttonEventBundle[0].ParseColorStr(), this.eventPopupData.buttonEventBundle[0].buttonSizeWidth, this.eventPopupData.buttonEventBundle[0].buttonPosX);
		}
		else if (this.eventPopupData.buttonEventBundle[0].actionType == "type_event")
		{
			string uilabelSource = this.eventPopupData.buttonEventBundle[0].stringId;
			string value = PritevioPlatform.GetLocalizeManager().ReturnId(uilabelSource);
			this.buttonTextUIlabelBundle[0].text = value;
			this.mainEvent = this.eventPopupData.buttonEventBundle[0].action;
			this.mainEventDetailTab = this.eventPopupData.buttonEventBundle[0].actionDetail;
			this.SetButtonState(0, this.buttonGobBundle[0], this.eventPopupData.buttonEventBundle[0].ParseColorStr(), this.eventPopupData.buttonEventBundle[0].buttonSizeWidth, this.eventPopupData.buttonEventBundle[0].buttonPosX);
		}
		else
		{
			return;
		}
		if (this.eventPopupData.GetButtonCount() >= 2)
		{
			if (this.eventPopupData.buttonEventBundle[1].actionType == "type_cancel")
			{
				this.rBcancel = true;
				this.SetButtonState(1, this.buttonGobBundle[1], this.eventPopupData.buttonEventBundle[1].ParseColorStr(), this.eventPopupData.buttonEventBundle[1].buttonSizeWidth, this.eventPopupData.buttonEventBundle[1].buttonPosX);
			}
			else if (this.eventPopupData.buttonEventBundle[1].actionType == "type_event")
			{
				string uilabelSource2 = this.eventPopupData.buttonEventBundle[1].stringId;
				string value2 = PritevioPlatform.GetLocalizeManager().ReturnId(uilabelSource2);
				this.buttonTextUIlabelBundle[1].text = value2;
				this.rBmainEvent = this.eventPopupData.buttonEventBundle[1].action;
				this.rBmainEventDetailTab = this.eventPopupData.buttonEventBundle[1].actionDetail;
				this.SetButtonState(1, this.buttonGobBundle[1], this.eventPopupData.buttonEventBundle[1].ParseColorStr(), this.eventPopupData.buttonEventBundle[1].buttonSizeWidth, this.eventPopupData.buttonEventBundle[1].buttonPosX);
			}
			else
			{
				return;
			}
		}
		if (!base.gameObject.activeInHierarchy)
		{
			base.gameObject.SetActive(true);
		}
		// url was set at the top of this method, and WebImageLoad needs it when the image is not
		// in the pool.
		this.CheckImagePool(this.eventPopupData);
		this.SetupButton();
	}

	public void ResetView(EventPopupData pEventPopupData)
	{
		// Clearing first keeps labels, actions and cancel flags from a previous event from
		// carrying over; a null event or condition "0" leaves the popup unrefreshed.
		this.Initialization();
		this.eventPopupData = pEventPopupData;
		if (this.IsCondition())
		{
			this.RefreshView();
		}
	}

	public void OnClickLeftButton()
	{
		if (this.lBcancel)
		{
			this.CloseView();
		}
		else
		{
			PritevioPlatform.GetTableData().GetEventDataController().ClearEventPopupData();
			// Routing goes by the text before the first underscore: "purchase_abc" goes to
			// PurchaseProcess, while "shop_main" or a name with no underscore goes to GoToPage.
			if (!this.mainEvent.Contains("_"))
			{
				PopupWebViewEvent.oneButtonCallBackResult = new PopupWebViewEvent.deleOneButtonEvent(GoToPage);
			}
			else if (mainEvent.Remove(this.mainEvent.IndexOf("_")).Equals("purchase"))
			{
				PopupWebViewEvent.oneButtonCallBackResult = new PopupWebViewEvent.deleOneButtonEvent(this.PurchaseProcess);
			}
			else
			{
				PopupWebViewEvent.oneButtonCallBackResult = new PopupWebViewEvent.deleOneButtonEvent(GoToPage);
			}
			PopupWebViewEvent.oneButtonCallBackResult(this.mainEvent, this.mainEventDetailTab);
			this.CloseView();
		}
	}

	public void OnClickRightButton()
	{
		if (this.rBcancel)
		{
			this.CloseView();
		}
		else
		{
			PritevioPlatform.GetTableData().GetEventDataController().ClearEventPopupData();
			// Same routing as the left button, using the second button's action and detail.
			if (!this.rBmainEvent.Contains("_"))
			{
				PopupWebViewEvent.twoButtonCallBackResult = new PopupWebViewEvent.deleTwoButtonEvent(GoToPage);
			}
			else if (rBmainEvent.Remove(this.rBmainEvent.IndexOf("_")).Equals("purchase"))
			{
				PopupWebViewEvent.twoButtonCallBackResult = new PopupWebViewEvent.deleTwoButtonEvent(this.PurchaseProcess);
			}
			else
			{
				PopupWebViewEvent.twoButtonCallBackResult = new PopupWebViewEvent.deleTwoButtonEvent(GoToPage);
			}
			PopupWebViewEvent.twoButtonCallBackResult(this.rBmainEvent, this.rBmainEventDetailTab);
			this.CloseView();
		}
	}

	public static void GoToPage(string mainEvent, string mainEventDetailTab)
	{
		// Being static, it can be the target of either button delegate without an instance.
		DLAPageSelector.instance.GotoPage(mainEvent, mainEventDetailTab);
	}

	private void PurchaseProcess(string mainEvent, string mainEventDetailTab)
	{
		// The product ID is everything after the first underscore, so "purchase_abc" gives "abc".
		string productId = mainEvent.Substring(mainEvent.IndexOf("_") + 1);
		Debug.LogError("product ID = " + productId);
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.pass_select).SetProductID(productId).SendEventLog();
		// Guests first get an alert whose first handler buys as a guest and whose second opens
		// sign-up; members go straight to the parental gate.
		if (PritevioPlatform.GetAccountManager().IsGuestIdMember())
		{
			GASendLog.CreateBuilder().SetScreenName("shop_pass_signup").SendScreenLog();

			PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(PritevioPlatform.GetLocalizeManager().ReturnId("Pop_guestwarn_msg"), PritevioPlatform.GetLocalizeManager().ReturnId("Btn_guest_buy"), PritevioPlatform.GetLocalizeManager().ReturnId("Btn_guest_join"), delegate
			{
				this.GuestPurchase(productId);
			}, delegate
			{
				this.SignUp(productId);
			});
		}
		else
		{
			this.KidsLockOpen(productId);
		}
	}

	private void SignUp(string productId)
	{
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.guest_signup).SetProductID(productId).SendEventLog();
		PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_SignUp", false);
	}

	private void GuestPurchase(string productId)
	{
		GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.guest_purchase).SetProductID(productId).SendEventLog();
		this.KidsLockOpen(productId);
	}

	private void KidsLockOpen(string productId)
	{
		string name = string.Format("{0}_s{1}", "Popup_KidsLock", SystemGlobal.DLA_S); // <--- Parental Gate UI 띄우기
		PopupKidsLock popupKidsLock = (PopupKidsLock)PritevioPlatform.GetPopupManager().GetPopupController().Show(name, false);
		// The purchase starts only when the gate reports success; a false result does nothing
		// here.
		popupKidsLock.ResetView(KidsLockType.PRODUCT, delegate (bool success)
		{
			if (success)
			{
				KidsLockSucess(productId); //<--전자상거랭법 보호법에 따라.. 부모인증 성공 시.. 다음 동작 처리.
			}
		});
	}

	private void KidsLockSucess(string productId)
	{
		ProgressIndicatorController.Instance.ShowProgressIndicator(); // <--- 로딩 인디게이터 보여줌.
		PritevioPlatform.GetPurchaseManager().BuyProductController.BuyProduct(productId, "CASH", false, "none", null);
	}

	private void Initialization()
	{
		this.lBcancel = false;
		this.rBcancel = false;
		this.eventPopupData = null;
		this.uITexture.mainTexture = null;
		this.imageId = string.Empty;
		this.url = string.Empty;
		this.mainEvent = string.Empty;
		this.mainEventDetailTab = "0";
		this.rBmainEvent = string.Empty;
		this.rBmainEventDetailTab = "0";
		PopupWebViewEvent.oneButtonCallBackResult = null;
		PopupWebViewEvent.twoButtonCallBackResult = null;
		this.webviewProgress = null;
		Color color = new Color(255f, 255f, 255f, 255f);
		// Both buttons return to the same width at mirrored x positions, -337 and 337, before the
		// event data sets its own values.
		this.SetButtonState(0, this.buttonGobBundle[0], color, 486, -337f);
		this.SetButtonState(1, this.buttonGobBundle[1], color, 486, 337f);
	}

	private bool IsCondition()
	{
		return this.eventPopupData != null && !(this.eventPopupData.condition == "0");
	}

	private void SetupButton()
	{
		int buttonCount = this.eventPopupData.GetButtonCount();
		for (int i = 0; i < this.buttonGobBundle.Length; i++)
		{
			if (i < buttonCount)
			{
				// An already active button gets OnBtnActived instead of SetActive, and the
				// collider is then resized to the width SetButtonState gave the sprite.
				if (!this.buttonGobBundle[i].activeSelf)
				{
					this.buttonGobBundle[i].SetActive(true);
				}
				else
				{
					this.buttonGobBundle[i].GetComponent<ButtonComponent>().OnBtnActived();
				}
				this.buttonGobBundle[i].GetComponent<UISprite>().ResizeCollider();
			}
			else
			{
				this.buttonGobBundle[i].SetActive(false);
			}
		}
		this.buttonUiGrid.Reposition();
	}

	private void CheckImagePool(EventPopupData eventPopupData)
	{
		// An empty imgId leaves the texture empty, as Initialization set it, and no download
		// starts.
		if (string.IsNullOrEmpty(eventPopupData.imgId))
		{
		}
		else
		{
			this.imageId = eventPopupData.imgId;
			this.uITexture.mainTexture = ImageObjectPool.Get(eventPopupData.imgId);
			// On a pool miss, a progress indicator is placed under its root at scale one and the
			// image is downloaded; on a hit, the cached texture shows at once.
			if (this.uITexture.mainTexture == null)
			{
				GameObject indicator = UnityEngine.Object.Instantiate(this.progressIndicator) as GameObject;
				indicator.transform.parent = this.progressIndicatorRootParent.transform;
				indicator.transform.localScale = Vector3.one;
				this.webviewProgress = indicator.GetComponent<WebviewProgress>();
				base.StartCoroutine(this.WebImageLoad(eventPopupData.GetButtonCount()));
			}
		}
	}

	private IEnumerator WebImageLoad(int buttonCount)
	{
		// The buttons and the close button are disabled while loading, so nothing can be clicked
		// before the image arrives; only button counts 1 and 2 are handled.
		if (buttonCount == 1)
		{
			this.buttonGobBundle[0].GetComponent<ButtonComponent>().ButtonDisable();
		}
		else if (buttonCount == 2)
		{
			this.buttonGobBundle[0].GetComponent<ButtonComponent>().ButtonDisable();
			this.buttonGobBundle[1].GetComponent<ButtonComponent>().ButtonDisable();
		}
		this.buttonClose.ButtonDisable();
		this.mTex = null;
		WWW www = new WWW(this.url);
		// Polls once per frame until the request finishes.
		do
		{
			yield return null;
		}
		while (!www.isDone);
		if (string.IsNullOrEmpty(www.error))
		{
			this.mTex = www.texture;
		}
		if (this.mTex != null)
		{
			// The texture goes to the first UITexture found among the children.
			UITexture ut = base.GetComponentInChildren<UITexture>();
			ut.mainTexture = this.mTex;
			if (www.error == null)
			{
				if (this.webviewProgress != null)
				{
					UnityEngine.Object.Destroy(this.webviewProgress.transform.gameObject);
				}
				if (buttonCount == 1)
				{
					// With two buttons both are re-enabled in the branch below.
					this.buttonGobBundle[0].GetComponent<ButtonComponent>().SetEnableButtonColor(this.eventPopupData.buttonEventBundle[0].ParseColorStr());
					this.buttonGobBundle[0].GetComponent<ButtonComponent>().ButtonEnable();
				}
				else if (buttonCount == 2)
				{
					this.buttonGobBundle[0].GetComponent<ButtonComponent>().SetEnableButtonColor(this.eventPopupData.buttonEventBundle[0].ParseColorStr());
					this.buttonGobBundle[0].GetComponent<ButtonComponent>().ButtonEnable();
					this.buttonGobBundle[1].GetComponent<ButtonComponent>().SetEnableButtonColor(this.eventPopupData.buttonEventBundle[1].ParseColorStr());
					this.buttonGobBundle[1].GetComponent<ButtonComponent>().ButtonEnable();
				}
				this.buttonClose.ButtonEnable();
				// Caching under imageId makes the next showing of the same event a pool hit.
				ImageObjectPool.Add(this.imageId, ut.mainTexture as Texture2D);
			}
		}
		// On a download error the buttons stay disabled, and the popup closes after one second
		// through WaitCloseView.
		if (!string.IsNullOrEmpty(www.error))
		{
			base.Invoke("WaitCloseView", 1f);
		}
		www.Dispose();
		yield break;
	}

	public void SetButtonState(int buttonNum, GameObject gob, Color color, int buttonSize, float buttonPositionX)
	{
		// Colors and width are applied only when the button has a UISprite; the position is always
		// set, with x from the argument and y and z from buttonDefaultPos[buttonNum].
		if (gob.GetComponent<UISprite>() != null)
		{
			gob.GetComponent<ButtonComponent>().SetEnableButtonColor(color);
			gob.GetComponent<ButtonComponent>().SetButtonColor(color);
		}
		Vector3 localPosition = new Vector3(buttonPositionX, this.buttonDefaultPos[buttonNum].y, this.buttonDefaultPos[buttonNum].z);
		gob.transform.localPosition = localPosition;
		if (gob.GetComponent<UISprite>() != null)
		{
			gob.GetComponent<UISprite>().width = buttonSize;
		}
	}

	private void WaitCloseView()
	{
		// Runs the same steps as CloseView and is called by name through Invoke after a failed
		// download.
		base.CloseView();
		base.StopCoroutine("WebImageLoad");
		PritevioPlatform.GetTableData().GetEventDataController().OpenEventPopup();
	}

	private void OnDestroy()
	{
		// Destroys the texture this instance downloaded, then clears state, including the static
		// callbacks.
		if (mTex != null)
		{
			UnityEngine.Object.Destroy(mTex);
		}
		this.Initialization();
	}
}
