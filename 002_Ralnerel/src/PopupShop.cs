/*
 * Season-pass shop page modal. Start fills labels and textures from localized text and the
 * more-apps title, collects the ShopProductCell children and binds the first four to shop product
 * data, each one reporting billing completion back to RefreshView. RefreshView swaps the product
 * list for a bottom message when the pass is lifetime and shows or hides the coupon button from
 * service data. The coupon button fetches the user's coupon list and, on success, closes the shop
 * and opens the coupon page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Ralnerel;

public class PopupShop : PageModalView {
    public UILabel shopTitleLabel;
    public UILabel shopMsg2Label;

    public UILabel lifetimeMsgLabel;
    public UILabel shopMsgLabel;

    public UITexture textureLevelBG;
    public UITexture topBG;

    public GameObject cellRoot;
    public GameObject bottomMsg;

    public UIGrid grid;

    public Transform anchorLocation;
    ShopProductCell[] cells;
    public GameObject couponButton;

	void Awake() {
		// Shop or point changes broadcast through Messenger redraw the page; both listeners are
		// removed in OnDestroy.
		Messenger.AddListener("OnChangeShopValue", RefreshView);
		Messenger.AddListener("OnChangePointValue", RefreshView);
	}

	void OnDestroy() {
		Messenger.RemoveListener("OnChangeShopValue", RefreshView);
		Messenger.RemoveListener("OnChangePointValue", RefreshView);
	}

	void Start() {
        shopTitleLabel.text = MoreAppsDataController.GetMoreAppsData("1000000005").moreapps_title;

        string topBGTextureName = null;
        // Resolves to "Texture/Popup/shop_top_bg_lwd_s3".
        topBGTextureName = string.Format("{0}shop_top_bg_lwd_s3", "Texture/Popup/");

        topBG.mainTexture = Resources.Load(topBGTextureName) as Texture;

        shopMsg2Label.text = PritevioPlatform.GetLocalizeManager().ReturnId("Shop_msg_lv3_2");

        lifetimeMsgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("lifetime_msg_lv3");
        shopMsgLabel.text = PritevioPlatform.GetLocalizeManager().ReturnId("shop_s3_msg");

        textureLevelBG.mainTexture = Resources.Load("Texture/Popup/shop_lifetime_lv3") as Texture2D;

        // InitCells indexes cells 0 to 3, so cellRoot must hold at least four ShopProductCell
        // children.
        cells = cellRoot.GetComponentsInChildren<ShopProductCell>();

        InitCells();
        RefreshView();
	}

	public override void SendPopupLog() {
		base.SendPopupLog();
		GASendLog.CreateBuilder().SetScreenName("shop_pass").SendScreenLog();
	}

	public override void ShowView() {
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_OPEN);
		base.ShowView();
		SendPopupLog();
	}

	public override void CloseView() {
		// The close sound plays 0.2 seconds later through a coroutine instead of right away.
		StartCoroutine(WaitClosePlaySound());
		base.CloseView();
		MainUIManager.instance.HeaderController.NoticeBubleOpen();
	}

	public override void RefreshView() {
		string day = PritevioPlatform.PurchaseManager.PurchaseHistoryController.GetSeasonPassDay();

		// When GetSeasonPassDay returns "Pass_lifetime", the product cells are hidden and the
		// bottom message is shown. Any other value shows the cells.
		if (day.Equals("Pass_lifetime")) {
			bottomMsg.SetActive(true);
			cellRoot.SetActive(false);
		} else {
			bottomMsg.SetActive(false);
			cellRoot.SetActive(true);
		}

        ActiveCouponButton();
    }

	public override void ResetView() {
		RefreshView();
	}

	public void OnClickWarn() {
		string msg = PritevioPlatform.GetLocalizeManager().ReturnId("alert_shopwarn_msg");
		// Replaces the [p0] placeholder in the localized warning with the more-apps title.
		msg = msg.Replace("[p0]", MoreAppsDataController.GetMoreAppsData("1000000005").moreapps_title);

		PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(msg);
	}

	public void InitCells() {
		for (int i = 0; i < 4; i++) {
			ShopProductData data = PritevioPlatform.GetTableData().GetShopDataController().GetShopProductData(i);
			cells[i].ResetView(data);
			// Each cell calls back here after billing, so the lifetime check and the coupon button
			// are evaluated again.
			cells[i].onFinishBilling = OnFinishBilling;
		}
	}

	IEnumerator RepositionCoroutine() {
		yield return new WaitForSeconds(0.01f);
		grid.Reposition();
	}

	IEnumerator WaitClosePlaySound() {
		yield return new WaitForSeconds(0.2f);
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_CLOSE);
	}

	void OnFinishBilling() {
		RefreshView();
	}

    private void ActiveCouponButton() {
        couponButton.SetActive(DLAServiceClient.GetServiceData().isCouponEnable);
    }

    public void OpenCouponPage() {
        // Without network access an error alert is shown and no request is sent.
        if (Ralnerel.RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess()) {
            ApiRequestMyCouponList myCouponApi = new ApiRequestMyCouponList(ApiRequestMyCouponListCallBack);
            PritevioPlatform.PostRequest(myCouponApi);
        }
        else {
            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
        }
    }

    private void ApiRequestMyCouponListCallBack(ApiResultData aRd) {
        if (aRd.Success()) {
            // The shop closes only after the list request succeeds, and coupon card data is set up
            // before the coupon page is shown and refreshed.
            this.CloseView();
            PritevioPlatform.GetCouponManager().SetupCouponCardData();
            PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPageModalController().Show("Popup_Page_Coupon", false).RefreshView();
        } else {
            PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
        }
    }
}
