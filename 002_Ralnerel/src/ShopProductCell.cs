/*
 * One shop product entry. ResetView stores the shop data and looks up the matching in-app product
 * by productId; a cell with no in-app product hides itself. A click logs the selection, then
 * either offers a guest the choice of buying or signing up, or goes straight to purchase. Store
 * purchase passes through a kids-lock popup before the cash purchase request is sent.
 */
using UnityEngine;
using FENRAVIO;

public class ShopProductCell : MainView {
    public UILabel title;
    public UILabel price;
    public UILabel salePrice;
    public UILabel point;

    public UISprite titleLine;
    public UISprite bigCellBg;
    public UISprite smallCellBg;

    public delegate void OnFinishBilling();
    /// <summary>
    /// Set by PopupShop.InitCells to refresh the shop once billing finishes.
    /// </summary>
    public OnFinishBilling onFinishBilling;

    private ShopProductData shopData;
    private InAppProductData inAppData;

    public GameObject saleIcon;
    public UILabel SaleRate;

    public GameObject pointObj;

    public override void ShowView() {
		base.ShowView();
	}

	public override void CloseView() {
		base.CloseView();
	}

	public override void RefreshView() {
        // Visibility follows the in-app lookup made in ResetView, so RefreshView relies on
        // ResetView having run first.
        if (inAppData == null) {
            gameObject.SetActive(false);
            return;
        } else {
            gameObject.SetActive(true);
        }

        pointObj.SetActive(false);

		title.text = shopData.fullTitle;

        // On sale, the list price and the sale price are both shown, with the sale badge and a
        // yellow-green background. Otherwise the list price alone is shown in the sale-price
        // label, moved to (0, -48) and drawn in black on a white background.
        if (shopData.isSale) {
            price.gameObject.SetActive(true);
            price.text = shopData.priceText;
            salePrice.text = shopData.salePriceText;

            // saleIcon may be unassigned on some cells, and the SaleRate label is set only when
            // the icon exists.
            if (saleIcon != null) {
                saleIcon.SetActive(true);
                SaleRate.text = shopData.saleText;
            }

            bigCellBg.color = DLAColor.darkYellowGreen2;
            smallCellBg.color = DLAColor.darkYellowGreen2;
        } else {
            title.color = DLAColor.gray;
            titleLine.color = DLAColor.gray;

            price.gameObject.SetActive(false);
            salePrice.color = new Color(0, 0, 0);
            salePrice.transform.localPosition = new Vector2(0f, -48f);
            salePrice.text = shopData.priceText;

            if (saleIcon != null) {
                saleIcon.SetActive(false);
            }

            bigCellBg.color = DLAColor.white;
            smallCellBg.color = DLAColor.white;
        }
    }

    public void ResetView(ShopProductData data) {
        this.shopData = data;
        this.inAppData = PritevioPlatform.GetTableData().GetProductDataController().GetInAppProduct(data.productId);

        RefreshView();
    }

    public void OnClick() {
        // The product is looked up again at click time; an unknown productId only logs and stops.
        if ((PritevioPlatform.GetTableData().GetProductDataController().GetInAppProduct(shopData.productId)) == null) {
            PDebug.Log("Wrong productId : " + shopData.productId);
            return;
        }

        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.pass_select).SetProductID(shopData.productId).SendEventLog();

        if (PritevioPlatform.GetAccountManager().IsGuestIdMember()) {
            GASendLog.CreateBuilder().SetScreenName("shop_pass_signup").SendScreenLog();
            // The first button action buys as a guest and the second opens sign-up; each logs its
            // own event first.
            PritevioPlatform.GetPopupManager().GetAlertController().Show(true).ResetView(
                PritevioPlatform.GetLocalizeManager().ReturnId("Pop_guestwarn_msg"),
                PritevioPlatform.GetLocalizeManager().ReturnId("Btn_guest_buy"),
                PritevioPlatform.GetLocalizeManager().ReturnId("Btn_guest_join"),
                () => {
                    GuestPurchase();
                },
                () => {
                    SignUp();
                });
        }
        else {
            PurchaseProcess();
        }
    }

    private void SignUp() {
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.guest_signup).SetProductID(shopData.productId).SendEventLog();
        PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_SignUp");
    }

    private void GuestPurchase() {
        GASendLog.CreateBuilder().SetEventLabel(GATYPE.EVENT.LABEL.guest_purchase).SetProductID(shopData.productId).SendEventLog();
        PurchaseProcess();
    }

    private void PurchaseProcess() {
        // CheckPoint returns false, so this goes straight to BuyStoreBilling and the purchase-type
        // popup is not shown.
        if (CheckPoint()) {
            PopupPurchaseType popup = PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_Purchase") as PopupPurchaseType;
            popup.ResetView(inAppData, shopData.salePriceText, BuyPointBilling, BuyStoreBilling);
        }
        else {
            BuyStoreBilling();
        }
    }

    private bool CheckPoint() {
        return false;
    }

    private void BuyStoreBilling() {
        // The kids-lock popup name carries the series number, e.g. a DLA_S of 3 gives
        // "Popup_KidsLock_s3".
        string openPopupName = string.Format("{0}_s{1}", "Popup_KidsLock", SystemGlobal.DLA_S);
        PopupKidsLock popup = (PopupKidsLock)PritevioPlatform.GetPopupManager().GetPopupController().Show(openPopupName);
        // Only a successful kids-lock check shows the progress indicator and requests the purchase
        // with the "CASH" payment type; a failure does nothing.
        popup.ResetView(KidsLockType.PRODUCT, (bool success) => {
            if (success) {
                ProgressIndicatorController.Instance.ShowProgressIndicator();
                PritevioPlatform.GetPurchaseManager().BuyProductController.BuyProduct(shopData.productId, "CASH", true, "none", null);
            }
        });
    }

    private void BuyPointBilling() {
        PritevioPlatform.GetPurchaseManager().BuyProductController.BuyProduct(shopData.productId, "POINT", true, "none", null);
    }
}
