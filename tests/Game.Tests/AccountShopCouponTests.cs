using System;
using Server;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

namespace Game.Tests
{
	// Account, profile, shop and coupon jobs, run from the main scene as the start builds it, against the server stand-in.
	public class AccountShopCouponTests : EngineTest
	{
		ServiceServer server;

		// The start's scenes on a fresh server, run to the main scene.
		void Boot()
		{
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null);
			server = Program.PointAtThisMachine();
			Program.SetUpScenes();
			PopupUsageAgreement agreement = Shown<PopupUsageAgreement>();
			Click(agreement.btnConfirm, agreement, "OnClickConfirm");
			Run(() => Application.loadedLevelName == "DLA_Main");
		}

		// The view of that type once it is up.
		static T Shown<T>() where T : MonoBehaviour
		{
			T view = null;
			Run(() => (view = Object.FindObjectOfType<T>()) != null && view.gameObject.activeInHierarchy);
			return view;
		}

		// A click on the button, wired to the view's handler as the scene wires it (the plain prefab holds no event lists).
		static void Click(Component button, MonoBehaviour view, string handler)
		{
			UIEventTrigger trigger = button.GetComponent<UIEventTrigger>() ?? button.gameObject.AddComponent<UIEventTrigger>();
			trigger.onClick.Clear();
			trigger.onClick.Add(new EventDelegate(view, handler));
			UICamera.Notify(button.gameObject, "OnClick", null);
		}

		static void Run(Func<bool> until)
		{
			Assert.True(EngineLoop.RunUntil(() => { System.Threading.Thread.Sleep(1); return until(); }, 3000));
		}

		public override void Dispose()
		{
			base.Dispose();
			if (server != null) server.Dispose();
			Environment.SetEnvironmentVariable("UNITY_SERVICE_URL", null);
		}

		[Fact]
		public void Boots()
		{
			Boot();
			Assert.False(string.IsNullOrEmpty(PritevioPlatform.GetAccountManager().GetAccountId()));
		}
	}
}
