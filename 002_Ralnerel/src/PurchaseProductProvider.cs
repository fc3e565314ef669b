/*
 * Passes a purchased product's id and receipt to a bound ProductProvideRequestProxy and relays the
 * proxy's result to the caller. Provide stores its arguments, hooks the proxy's finish delegate
 * and calls Request, so BindingPurchaseRequester must have run first.
 */
using UnityEngine;

public class PurchaseProductProvider {
	public delegate void Callback(bool success, string receipt);
	Callback onFinishProvide;

	string receipt;
	string productId;
	public ProductProvideRequestProxy provideRequestProxy;

	public void Provide(string productId, string receipt, Callback onFinishProvide){
		this.onFinishProvide = onFinishProvide;
		this.receipt = receipt;
		this.productId = productId;
		RequestProductProvide ();
	}

	public void BindingPurchaseRequester(ProductProvideRequestProxy provideProxy){
		provideRequestProxy = provideProxy;
	}

	void RequestProductProvide() {
		// With no proxy bound, the request is only logged and onFinishProvide is never called.
		if (provideRequestProxy == null) {
			Debug.LogError ("not binding provide request proxy : " + productId);
			return;
		}

		provideRequestProxy.onRequestFinish = OnProvideComplete;
		provideRequestProxy.Request (productId, receipt);
	}

	void OnProvideComplete(bool result) 
	{
		Debug.Log ("OnProvideComplete : " + result);

		if (onFinishProvide != null) {
			// The receipt is handed back only on success; a failed result passes null instead.
			onFinishProvide (result, result ? receipt : null);
		}
	}
}
