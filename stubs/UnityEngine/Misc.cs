// Stand-in for the engine's other types: input, screen, networking, native bridges.
using System;

namespace UnityEngine
{
	public static class Input { }
	public struct Touch { }
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		public override bool keepWaiting { get { return false; } }
		public void Dispose() { }
	}
	public class WWWForm { }
	public class AssetBundle : Object { }
	public class ScriptableObject : Object { }
	public struct WebCamDevice { }

	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
	public delegate void AndroidJavaRunnable();
}
