// Stand-in for the engine's Android bridge: the activity exists, a Runnable runs at once (the frame loop is the UI thread), the device's id, language, country and network are this machine's, the photo its camera or gallery gave is the file "photo" in the cache folder, other calls return defaults.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { foreach (object a in args) if (a is AndroidJavaRunnable run) run(); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			object answer = methodName == "getLanguage" ? CultureInfo.CurrentCulture.TwoLetterISOLanguageName
				: methodName == "getCountry" ? RegionInfo.CurrentRegion.TwoLetterISORegionName
				: methodName == "getAndroidUUID" ? SystemInfo.deviceUniqueIdentifier
				: methodName == "IsNetworkAccess" ? (object)(Application.internetReachability != NetworkReachability.NotReachable) : null;
			return answer is ReturnType r ? r : Default<ReturnType>(methodName);
		}
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			string photo = Path.Combine(Application.temporaryCachePath, "photo");
			return methodName == "getPhotoData" && File.Exists(photo) ? (ReturnType)(object)File.ReadAllBytes(photo) : Default<ReturnType>(methodName);
		}
		public FieldType GetStatic<FieldType>(string fieldName) { return Default<FieldType>(fieldName); }
		public void Dispose() { }

		static T Default<T>(string name) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default(T); }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
	public delegate void AndroidJavaRunnable();
}
