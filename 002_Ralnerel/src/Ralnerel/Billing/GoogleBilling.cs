/*
 * Runs Google Play in-app billing through GoogleIAB and the static events of GoogleIABManager,
 * keeping all state in static fields. Init starts the billing client and subscribes the handlers
 * once. QueryProducts fetches inventory, and its handler consumes owned non-subscription purchases
 * and records subscriptions. Purchase allows one transaction at a time; the success handlers
 * consume the purchase or forward its receipt through the shared PurchaseProductProvider.
 * CallFinishPurchaseDelegation then reports the result and clears the pending callback.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using System;

namespace Ralnerel.Billing {
	public class GoogleBilling {
		public delegate void Callback (bool success);

		public delegate void PurchaseCallback(bool success, string receipt);
		static PurchaseCallback onFinishPurchase;

		static List<GoogleSkuInfo> skuInfoList;
		static Callback onFinishInventoryQuery;

		static bool bindedEvents = false;
		static bool querySuccess = false;

		public static void Init(){
			// Once an inventory query has succeeded, the client and handlers are already set up,
			// so Init does nothing.
			if (querySuccess) {
				return;
			}

			GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
			GoogleIAB.setAutoVerifySignatures (true);

			BindingEvents ();
		}

		static PurchaseProductProvider provider = new PurchaseProductProvider ();

		public static PurchaseProductProvider GetProvider(){
			return provider;
		}

		static void BindingEvents(){
			// Keeps each handler from being added twice, which would run it twice for every event.
			if (bindedEvents) {
				return;
			}

			GoogleIABManager.queryInventorySucceededEvent += HandleQueryInventorySucceededEvent;
			GoogleIABManager.purchaseSucceededEvent += HandlePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseSucceededEvent += HandleConsumePurchaseSucceededEvent;

			GoogleIABManager.queryInventoryFailedEvent += HandleFailedQueryEvent;
			GoogleIABManager.purchaseFailedEvent += HandleFailedEvent;
			GoogleIABManager.consumePurchaseFailedEvent += HandleFailedEvent;

			bindedEvents = true;
		}

		/// <summary>
		/// Only the latest onFinishQuery is kept; the success or failure handler calls it once and
		/// then clears it.
		/// </summary>
		public static void QueryProducts(String[] skus, Callback onFinishQuery = null){
			GoogleIAB.queryInventory (skus);
			RalnerelApplicationContext.GetConext ().native.api.GoogleQueryInventory (skus);
			onFinishInventoryQuery = onFinishQuery;
		}

		static void HandleConsumePurchaseSucceededEvent (GooglePurchase obj)
		{
			Debug.Log ("HandleConsumePurchaseSucceededEvent");

			// After a consume succeeds, the purchase's JSON serves as the receipt; the provider's
			// answer reaches the purchase callback through OnFinishProvideProduct.
			String receipt = obj.originalJson;

			if (provider != null) {
				provider.Provide (obj.productId, receipt, OnFinishProvideProduct);
			} else {
				CallFinishPurchaseDelegation (true, receipt);
			}
		}

		static void HandlePurchaseSucceededEvent (GooglePurchase purchase)
		{
			Debug.Log ("HandlePurchaseSucceededEvent");

            JSONNode json = JSON.Parse (purchase.originalJson);
            // A purchase whose JSON lacks autoRenewing and is in the Purchased state is consumed
            // first and delivered later from the consume handler. Any other purchase is treated as
            // a subscription: it is sent to the provider, recorded, and reported as a success at
            // once.
            if (json ["autoRenewing"] == null && purchase.purchaseState == GooglePurchaseState.Purchased) {
				Consume (purchase.productId);
			} else {
				provider.Provide (purchase.productId, purchase.originalJson, OnFinishProvideProduct);
				ProvideSubscription (purchase);
				CallFinishPurchaseDelegation (true, purchase.originalJson);
			}

			string subscriptionLocalizedPrice = RalnerelApplicationContext.GetConext ().native.api.GetGoogleSkuDetail (purchase.productId);
			TapjoyUnity.Tapjoy.TrackPurchaseInGooglePlayStore (subscriptionLocalizedPrice, purchase.originalJson, purchase.signature, null);
			SendPurchaseLog (purchase);
		}

		/// <summary>
		/// Takes the price from the SKU details stored by an earlier successful inventory query;
		/// when no detail matches the product, nothing is logged.
		/// </summary>
		static void SendPurchaseLog(GooglePurchase purchase){
			GoogleSkuInfo skuInfo = null;
			for (int i = 0; i < skuInfoList.Count; i++) {
				if (skuInfoList [i].productId == purchase.productId) {
					skuInfo = skuInfoList [i];
					break;
				}
			}

			if (skuInfo == null) {
				return;
			}

			GALog.Purchase (purchase.orderId, purchase.packageName, purchase.productId, "android", skuInfo.price, "1" , string.Empty);
		}

		static void OnFinishProvideProduct(bool success, string receipt) {
			CallFinishPurchaseDelegation(success, receipt);
		}

		static void HandleQueryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> products)
		{
			// Resets the flag so that it reflects only this inventory: ProvideSubscription sets it
			// again for any purchase that carries autoRenewing.
			isSubscription = false;
			foreach (GooglePurchase p in purchases) {
				Debug.Log ("purchases : " + p.productId + " / " + p.type + " / " + p.purchaseState + " / " + p.originalJson);
				JSONNode o = JSON.Parse (p.originalJson);
                if (o ["autoRenewing"] == null) {
                    if (p.purchaseState == GooglePurchaseState.Purchased) {
                        Consume (p.productId);
					}
				} else {
					string AutoRenewing = (string)o ["autoRenewing"];
					ProvideSubscription (p);
				}
			}

			foreach (GoogleSkuInfo p in products) {
				Debug.Log ("products : " + p.productId + " / " + p.type + " / " + p.price);
			}

			skuInfoList = products;

			if (onFinishInventoryQuery != null) {
				onFinishInventoryQuery (true);
			}
			onFinishInventoryQuery = null;

			// Has no effect when the handlers are already bound, as after Init.
			BindingEvents ();

			querySuccess = true;
		}

		/// <summary>
		/// Whether the latest inventory or purchase included an auto-renewing purchase;
		/// IsSubscriptionStatus reads it.
		/// </summary>
		static bool isSubscription;
		static DateTime purchaseSubscriptionDateTime;
		static void ProvideSubscription(GooglePurchase p){
			isSubscription = true;

            // purchaseTime counts milliseconds since the Unix epoch in UTC; for example, 86400000
            // gives one day after the epoch, which is then converted to the device's local time.
            purchaseSubscriptionDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
			purchaseSubscriptionDateTime = purchaseSubscriptionDateTime.AddMilliseconds ( p.purchaseTime ).ToLocalTime ();
		}

		public static void Purchase(string sku, PurchaseCallback onFinishPurchase = null){
			Debug.Log ("Google Purchase : " + sku);
			// A stored callback means a transaction is still in progress, so a second Purchase is
			// refused; passing a null callback leaves nothing to block later calls.
			if (GoogleBilling.onFinishPurchase != null) {
				Debug.Log (GoogleBilling.onFinishPurchase);
				Debug.Log ("block : only one purchase transaction");
				return;
			}

			GoogleIAB.purchaseProduct (sku);
			GoogleBilling.onFinishPurchase = onFinishPurchase;
		}

		public static void Consume(string sku){
			GoogleIAB.consumeProduct (sku);
		}

		/// <summary>
		/// Returns false until subscriptions are supported and an inventory query has succeeded, so
		/// the flag is never reported before a query has filled it.
		/// </summary>
		public static bool IsSubscriptionStatus(){
			if (!GoogleIAB.areSubscriptionsSupported ()) {
				Debug.Log ("areSubscriptionsSupported false");
				return false;
			}

			if (!querySuccess) {
				Debug.Log ("not google queried complete");
				return false;
			}
			return isSubscription;
		}

		public static DateTime GetSubscriptionPurchaseTime(){
			return purchaseSubscriptionDateTime;
		}

		/// <summary>
		/// Handles both failed purchases and failed consumes; either one reports failure with a
		/// null receipt.
		/// </summary>
		static void HandleFailedEvent (string text)
		{
			Debug.Log ("HandleFailedEvent : " + text);

			CallFinishPurchaseDelegation (false);
		}

		static void HandleFailedQueryEvent (string text)
		{
			Debug.Log ("HandleFailedQueryEvent : " + text);

			if (onFinishInventoryQuery != null) {
				onFinishInventoryQuery (false);
			}
			onFinishInventoryQuery = null;
		}

		/// <summary>
		/// Clearing the callback after calling it ends the transaction and lets the next Purchase
		/// go ahead.
		/// </summary>
		static void CallFinishPurchaseDelegation(bool success, string receipt = null) {
			if (onFinishPurchase != null) {
				onFinishPurchase (success, receipt);
			}
			onFinishPurchase = null;
		}
	}
}
