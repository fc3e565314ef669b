// Stands in for TapjoyUnity.Tapjoy: the connection never completes offline, so nothing is tracked.
using System.Collections.Generic;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public delegate void OnConnectSuccessHandler();
		public delegate void OnConnectFailureHandler();

		public static event OnConnectSuccessHandler OnConnectSuccess;
		public static event OnConnectFailureHandler OnConnectFailure;

		public static bool IsConnected { get; private set; }

		public static void SetDebugEnabled(bool enable) { }
		/// <summary>
		/// Empty here, so IsConnected stays false and neither event fires; Tapjoy's Connect raises
		/// OnConnectSuccess or OnConnectFailure.
		/// </summary>
		public static void Connect(string sdkKey) { }
		public static void SetUserID(string userId) { }
		public static void SetUserCohortVariable(int variableIndex, string value) { }
		public static void SetAppDataVersion(string dataVersion) { }
		public static void TrackEvent(string category, string name, string parameter1, string parameter2, long value) { }
		public static void TrackPurchaseInGooglePlayStore(string skuDetails, string purchaseData, string dataSignature, string campaignId) { }
		public static void TrackPurchaseInAppleAppStore(string productId, string currencyCode, double productPrice, string transactionId, string campaignId) { }
	}
}
