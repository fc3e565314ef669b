using Ralnerel.Billing;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PluginsDataTests : EngineTest
	{
		[Fact]
		public void GoogleBillingPurchaseStaysUnpaid()
		{
			GoogleBilling.Init();
			bool? paid = null;
			string receipt = "none";
			GoogleBilling.Purchase("product", (success, r) => { paid = success; receipt = r; });
			Assert.Null(paid);  // the store answers on a later frame

			EngineLoop.Step();
			Assert.False(paid);
			Assert.Null(receipt);

			paid = null;  // the failed purchase no longer blocks the next one
			GoogleBilling.Purchase("product", (success, r) => paid = success);
			EngineLoop.Step();
			Assert.False(paid);
		}

		[Fact]
		public void FlowControllerKeepsTheDaysSessionEncrypted()
		{
			var root = new GameObject("PritevioPlatform");
			root.SetActive(false);
			new GameObject("AppManager", typeof(AppManager)).transform.SetParent(root.transform, false);
			var flow = new GameObject("FlowController", typeof(FlowController)).GetComponent<FlowController>();
			flow.transform.SetParent(root.transform, false);
			root.AddComponent<PritevioPlatform>();  // sets EncryptedPlayerPrefs' keys
			Prefab.Fill(root);
			root.SetActive(true);

			string key = "SESSION1DAY" + System.DateTime.Now.DayOfYear;
			Assert.False(flow.IsSession1Day());
			flow.SetSession1Day();
			Assert.True(flow.IsSession1Day());
			Assert.NotEqual("1", PlayerPrefs.GetString(key));  // the value is not kept in plain text
		}
	}
}
