/*
 * Lets the user pay for one product with points or through the store. ResetView sets the labels,
 * stores both choice callbacks and logs the screen with the product id.
 */
using UnityEngine;

public class PopupPurchaseType : PopupUIView {
	
	public delegate void OnCompleteCallback();	
	public OnCompleteCallback onSelectPointPurchase;
	public OnCompleteCallback onSelectStorePurchase;

	public UILabel msg;
	public UILabel point;
	public UILabel price;

	private InAppProductData inAppData;
	
	void Start () {
	
	}

    public override void SendPopupLog()
    {
        base.SendPopupLog();

        var builder = GASendLog.CreateBuilder();
        builder.SetScreenName("shop_pass_method").SetProductID(inAppData.id).SendScreenLog();
    }

    public override void ShowView()
    {	 
    	base.ShowView();
    }

    public override void CloseView()
    {   
    	base.CloseView();
    }

	public void ResetView(InAppProductData _inAppData, string price, OnCompleteCallback pointPurchase, OnCompleteCallback storePurchase)
    {		
		this.inAppData = _inAppData;

		this.point.text = this.inAppData.point.ToString();
		this.price.text = price;		

		this.onSelectPointPurchase = null;
		this.onSelectStorePurchase = null;

		this.onSelectPointPurchase = pointPurchase;
		this.onSelectStorePurchase = storePurchase;		
		
		// Logged last because SendPopupLog reads inAppData.id, which is set above.
		SendPopupLog ();
    }

	public void OnClickPointPurchase() {

		// The popup closes before the callback runs. The callback is then cleared, so it fires at
		// most once per ResetView.
		base.CloseView ();

		if (onSelectPointPurchase != null) {
			onSelectPointPurchase();
		}

		onSelectPointPurchase = null;
	}

	public void OnClickStorePurchase() {

		base.CloseView ();

		if (onSelectStorePurchase != null) {
			onSelectStorePurchase();
		}

		onSelectStorePurchase = null;
	}
}
