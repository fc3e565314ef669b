/*
 * Runs App Store in-app purchases through StoreKitBinding and the static events of
 * StoreKitManager. Init subscribes the handlers, RequsetProducts loads product details, and
 * Purchase allows one transaction at a time. On success the decoded receipt goes to the shared
 * PurchaseProductProvider; its result is reported through CallFinishPurchaseDelegation, which also
 * clears the pending callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Ralnerel.Billing {
	public class IosBilling {
		public delegate void Callback (bool success);

		public delegate void PurchaseCallback(bool success, string receipt);
		static PurchaseCallback onFinishPurchase;
		static Callback onRequestProductData;

		static List<StoreKitProduct> products;
		public static PurchaseProductProvider provider = new PurchaseProductProvider ();

		/// <summary>
		/// Subscribes the handlers every time it runs, so calling it once keeps each event to a
		/// single run of each handler.
		/// </summary>
		public static void Init(){
			StoreKitManager.productListReceivedEvent += HandleProductListReceivedEvent;
			StoreKitManager.purchaseSuccessfulEvent += HandlePurchaseSuccessfulEvent;

			StoreKitManager.purchaseFailedEvent += HandleFailedEvent;
			// A cancelled purchase is reported exactly like a failed one.
			StoreKitManager.purchaseCancelledEvent += HandleFailedEvent;
			StoreKitManager.productListRequestFailedEvent += HandleFailedRequestProductListEvent;
		}

		public static PurchaseProductProvider GetProvider(){
			return provider;
		}

		static void HandlePurchaseSuccessfulEvent (StoreKitTransaction transaction)
		{
			string receiptString;
			// The receipt arrives Base64-encoded; its decoded bytes are read as UTF-8 text and
			// passed on as the receipt string.
			byte[] body = System.Convert.FromBase64String (transaction.base64EncodedTransactionReceipt);
			receiptString = System.Text.Encoding.UTF8.GetString (body);

			StoreKitProduct product = GetProduct (transaction.productIdentifier);
			// Tracking and analytics need the product's price and currency, so they are skipped
			// when RequsetProducts did not load this product.
			if (product != null) {
				TapjoyUnity.Tapjoy.TrackPurchaseInAppleAppStore (product.productIdentifier, product.currencyCode, double.Parse (product.price), transaction.transactionIdentifier, null);
				SendPurchaseLog (transaction, product);
			}

			if (provider != null) {
				provider.Provide (transaction.productIdentifier, receiptString, OnFinishProvideProduct);
			} else {
				CallFinishPurchaseDelegation (true, receiptString);
			}
		}

		static void SendPurchaseLog(StoreKitTransaction transaction, StoreKitProduct product){
			GALog.Purchase (transaction.transactionIdentifier, product.title, transaction.productIdentifier, "ios", product.price, transaction.quantity.ToString(), product.currencyCode);
		}

		static void OnFinishProvideProduct(bool success, string receipt) {
			CallFinishPurchaseDelegation(success, receipt);
		}

		/// <summary>
		/// Only the latest callback is kept; the list handler or the failure handler calls it once
		/// and then clears it.
		/// </summary>
		public static void RequsetProducts(string[] productIdentifiers, Callback onFinishRequestProductData = null){
			StoreKitBinding.requestProductData (productIdentifiers);
			onRequestProductData = onFinishRequestProductData;
		}

		public static void Purchase(string productIdentifier, PurchaseCallback onFinishPurchase = null){
			// A stored callback means a transaction is still in progress, so a second Purchase is
			// refused until the result is reported.
			if (IosBilling.onFinishPurchase != null) {
				Debug.Log ("block : only one purchase transaction");
				return;
			}

			// Always requests a quantity of one.
			StoreKitBinding.purchaseProduct (productIdentifier, 1);
			IosBilling.onFinishPurchase = onFinishPurchase;
		}

		static void HandleProductListReceivedEvent (List<StoreKitProduct> list)
		{
			// Replaces the cached list that GetProduct searches.
			products = list;
			foreach (StoreKitProduct item in list) {
				Debug.Log (item.ToString());
			}

            if (onRequestProductData != null) {
                onRequestProductData(true);
            }
            onRequestProductData = null;
		}

		static void HandleFailedEvent(string text){
			Debug.Log ("HandleFailedEvent : " + text);

			CallFinishPurchaseDelegation (false);
		}

		static void HandleFailedRequestProductListEvent(string text){
			Debug.Log ("HandleFailedRequestProductListEvent : " + text);

            if (onRequestProductData != null) {
                onRequestProductData(false);
            }
            onRequestProductData = null;
		}

		/// <summary>
		/// Returns null when no product list has arrived yet or when no identifier matches.
		/// </summary>
		static StoreKitProduct GetProduct(string identifier){
			if (products == null) {
				return null;
			}
			foreach (StoreKitProduct product in products) {
				if (product.productIdentifier == identifier) {
					return product;
				}
			}
			return null;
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
