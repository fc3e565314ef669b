// Stands in for Prime31 Google Play billing (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo): no store, so every query and purchase fails.
using System;
using System.Collections.Generic;

public enum GooglePurchaseState
{
	Purchased
}

public class GooglePurchase
{
	public string packageName;
	public string orderId;
	public string productId;
	public string type;
	public long purchaseTime;
	public GooglePurchaseState purchaseState;
	public string signature;
	public string originalJson;
}

public class GoogleSkuInfo
{
	public string price;
	public string type;
	public string productId;
}

public static class GoogleIABManager
{
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void QueryInventoryFailed(string error)
	{
		if (queryInventoryFailedEvent != null)
			queryInventoryFailedEvent(error);
	}

	internal static void PurchaseFailed(string error)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error);
	}

	internal static void ConsumePurchaseFailed(string error)
	{
		if (consumePurchaseFailedEvent != null)
			consumePurchaseFailedEvent(error);
	}
}

public static class GoogleIAB
{
	const string Unavailable = "Billing service unavailable on device";

	/// <summary>
	/// Ignores the key and does nothing, unlike Prime31's real init, which starts the Google Play
	/// billing connection.
	/// </summary>
	public static void init(string publicKey) { }

	public static void setAutoVerifySignatures(bool shouldVerify) { }

	public static bool areSubscriptionsSupported()
	{
		return false;
	}

	public static void queryInventory(string[] skus)
	{
		// Only the failure event is raised, later from AbstractManager's Update; purchaseProduct
		// and consumeProduct fail the same way.
		AbstractManager.Later(() => GoogleIABManager.QueryInventoryFailed(Unavailable));
	}

	public static void purchaseProduct(string sku)
	{
		AbstractManager.Later(() => GoogleIABManager.PurchaseFailed(Unavailable));
	}

	public static void consumeProduct(string sku)
	{
		AbstractManager.Later(() => GoogleIABManager.ConsumePurchaseFailed(Unavailable));
	}
}
