// Stand-in for the engine's Android bridge: the activity exists, a Runnable runs at once (the frame loop is the UI thread), the device's id, language and country are this machine's and its network Application.internetReachability, the photo its camera or gallery gave is the file "photo" in the cache folder, the accounts the account plug-in keeps on the device are in the file "device_accounts" in the data folder, the web view keeps the last page it was asked to load and logs it, the store the last app whose page it was asked to open, other calls return defaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// The last page the web view was asked to load.
		public static string WebviewUrl { get; private set; }
		// The last app whose store page was asked to open.
		public static string StoreApp { get; private set; }

		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args)
		{
			foreach (object a in args) if (a is AndroidJavaRunnable run) run();
			if (methodName == "load")
			{
				WebviewUrl = (string)args[0];
				Debug.Log("[webview] " + WebviewUrl);
			}
			if (methodName == "openAppStore") StoreApp = (string)args[0];
			if (methodName == "addRalnerelAccount" || methodName == "changeRalnerelPassword" || methodName == "removeRalnerelAccount")
			{
				List<string> accounts = Accounts();
				accounts.RemoveAll(line => line.Split('\t')[0] == (string)args[0]);
				if (methodName != "removeRalnerelAccount") accounts.Add(args[0] + "\t" + args[1]);
				File.WriteAllLines(AccountsFile, accounts);
			}
		}
		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			object answer = methodName == "getLanguage" ? CultureInfo.CurrentCulture.TwoLetterISOLanguageName
				: methodName == "getCountry" ? RegionInfo.CurrentRegion.TwoLetterISORegionName
				: methodName == "getAndroidUUID" ? SystemInfo.deviceUniqueIdentifier
				: methodName == "IsNetworkAccess" ? (object)(Application.internetReachability != NetworkReachability.NotReachable)
				: methodName == "getRecentlyUsedAccount" ? Recent(Accounts()) : null;
			return answer is ReturnType r ? r : Default<ReturnType>(methodName);
		}
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			string photo = Path.Combine(Application.temporaryCachePath, "photo");
			return methodName == "getPhotoData" && File.Exists(photo) ? (ReturnType)(object)File.ReadAllBytes(photo) : Default<ReturnType>(methodName);
		}
		public FieldType GetStatic<FieldType>(string fieldName) { return Default<FieldType>(fieldName); }
		public void Dispose() { }

		// The device's accounts, one "id<tab>password" line each, the most recently used last.
		static string AccountsFile { get { return Path.Combine(Application.persistentDataPath, "device_accounts"); } }
		static List<string> Accounts() { return File.Exists(AccountsFile) ? new List<string>(File.ReadAllLines(AccountsFile)) : new List<string>(); }
		static string Recent(List<string> accounts)
		{
			if (accounts.Count == 0) return null;
			string[] account = accounts[accounts.Count - 1].Split('\t');
			return JsonSerializer.Serialize(new Dictionary<string, string> { { "account_name", account[0] }, { "password", account[1] } });
		}

		static T Default<T>(string name) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T); }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
	public delegate void AndroidJavaRunnable();
}
