// Stands in for Prime31 StoreKit (StoreKitBinding, StoreKitManager, StoreKitProduct, StoreKitTransaction): no store, so every request and purchase fails.
using System;
using System.Collections.Generic;

public class StoreKitProduct
{
	public string productIdentifier;
	public string title;
	public string price;
	public string currencyCode;
}

public class StoreKitTransaction
{
	public string productIdentifier;
	public string transactionIdentifier;
	public string base64EncodedTransactionReceipt;
	public int quantity;
}

public static class StoreKitManager
{
	public static event Action<List<StoreKitProduct>> productListReceivedEvent;
	public static event Action<string> productListRequestFailedEvent;
	public static event Action<StoreKitTransaction> purchaseSuccessfulEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<string> purchaseCancelledEvent;

	internal static void ProductListRequestFailed(string error)
	{
		if (productListRequestFailedEvent != null)
			productListRequestFailedEvent(error);
	}

	internal static void PurchaseFailed(string error)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error);
	}
}

public static class StoreKitBinding
{
	const string Unavailable = "Cannot connect to iTunes Store";

	public static void requestProductData(string[] productIdentifiers)
	{
		// No request reaches the App Store: only the failure event is raised, later from
		// AbstractManager's Update, and purchaseProduct fails likewise, ignoring its quantity.
		AbstractManager.Later(() => StoreKitManager.ProductListRequestFailed(Unavailable));
	}

	public static void purchaseProduct(string productIdentifier, int quantity)
	{
		AbstractManager.Later(() => StoreKitManager.PurchaseFailed(Unavailable));
	}
}
