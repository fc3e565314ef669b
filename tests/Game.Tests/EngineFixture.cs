using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json.Nodes;
using Server;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// Each test starts from an empty engine with its own data folder.
	public abstract class EngineTest : IDisposable
	{
		protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

		protected EngineTest()
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
			EngineLoop.Reset();
			FirstLanding();
		}

		// The landing flags, the auto-login lock and online mode as a fresh start of the program has them
		// (statics outlive the engine's reset).
		protected static void FirstLanding()
		{
			SystemGlobal.firstMainLanding = SystemGlobal.firstReportLanding = SystemGlobal.firstRecommendLanding = true;
			SystemGlobal.LockRalnerelAutoLogin = false;
			SystemGlobal.offlineMode = false;
		}

		// A new native bridge, as a new process makes: it reads the device (its country, its message
		// receiver) again.
		protected static void NewDevice()
		{
			typeof(Ralnerel.RalnerelApplicationContext).GetField("instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		}

		// The program installed anew on this device and started: a new data folder that keeps only the
		// accounts the device holds, the statics as a new process has them.
		protected void Reinstall()
		{
			string accounts = File.ReadAllText(Path.Combine(Application.persistentDataPath, "device_accounts"));
			EngineLoop.Reset();
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(dataPath, "reinstalled"));
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(Path.Combine(Application.persistentDataPath, "device_accounts"), accounts);
			FirstLanding();
			Program.SetUpScenes();
		}

		// The program started again on this device: the engine, the statics and the native bridge as a
		// new process has them, on the same data.
		protected static void Restart()
		{
			EngineLoop.Reset();
			FirstLanding();
			NewDevice();
			Program.SetUpScenes();
		}

		// A request of the test's own to the server stand-in, signed as the program's account.
		protected static JsonNode Post(ServiceServer server, string api, params string[] fields)
		{
			AccountManager account = PritevioPlatform.GetAccountManager();
			Dictionary<string, string> form = new Dictionary<string, string> { { "account_id", account.GetAccountId() }, { "access_token", account.GetAccessToken() } };
			for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
			using (HttpClient http = new HttpClient())
				return JsonNode.Parse(http.PostAsync(server.BaseUrl + "/" + api, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result);
		}

		// A camera 10 units in front of the scene, looking down the z axis.
		protected static Camera Cam()
		{
			var cam = new GameObject("Camera").AddComponent<Camera>();
			cam.transform.position = new Vector3(0f, 0f, -10f);
			return cam;
		}

		// A finger pressed on one point, moved to another and lifted there, then the given seconds.
		protected static void Drag(Camera cam, Vector3 from, Vector3 to, float seconds)
		{
			Input.SetMousePosition(cam.WorldToScreenPoint(from));
			Input.SetMouseButton(0, true);
			EngineLoop.Step();
			Input.SetMousePosition(cam.WorldToScreenPoint(to));
			EngineLoop.Step();
			Input.SetMouseButton(0, false);
			EngineLoop.Run(seconds);
		}

		// A click on the button, wired to the view's handler as the scene wires it (the plain prefab holds no event lists).
		protected static void Click(GameObject button, MonoBehaviour view, string handler)
		{
			// Only a button that takes touches is tapped.
			Collider touch = button.GetComponent<Collider>();
			Assert.True(touch == null || touch.enabled, button.name + " is disabled");
			UIEventTrigger trigger = button.GetComponent<UIEventTrigger>() ?? button.AddComponent<UIEventTrigger>();
			trigger.onClick.Clear();
			trigger.onClick.Add(new EventDelegate(view, handler));
			UICamera.Notify(button, "OnClick", null);
		}

		// The text of the alert on show, or null.
		protected static string AlertText()
		{
			AlertPopup alert = Alert();
			return alert != null ? alert.singleBodyTextLabel.text : null;
		}

		protected static AlertPopup Alert()
		{
			return Array.Find(UnityEngine.Object.FindObjectsOfType<AlertPopup>(), a => a.gameObject.activeInHierarchy);
		}

		// A tap on the centre button of the alert on show (its OK, confirm or Update).
		protected static void ClickAlertCenterButton()
		{
			Click(Alert().buttonLabels[2].transform.parent.gameObject, Alert(), "OnClickCenterButton");
		}

		public virtual void Dispose()
		{
			EngineLoop.Reset();
			try { Directory.Delete(dataPath, true); } catch (IOException) { }
		}
	}
}
