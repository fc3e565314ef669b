using Ralnerel.Billing;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class PluginsDataTests : EngineTest
	{
		[Fact]
		public void IosBillingStaysUnpaid()
		{
			IosBilling.Init();
			bool? listed = null;
			IosBilling.RequsetProducts(new[] { "product" }, ok => listed = ok);
			bool? paid = null;
			string receipt = "none";
			IosBilling.Purchase("product", (success, r) => { paid = success; receipt = r; });
			Assert.Null(paid);  // the store answers on a later frame

			EngineLoop.Step();
			Assert.False(listed);
			Assert.False(paid);
			Assert.Null(receipt);

			paid = null;  // the failed purchase no longer blocks the next one
			IosBilling.Purchase("product", (success, r) => paid = success);
			EngineLoop.Step();
			Assert.False(paid);
		}
	}
}
