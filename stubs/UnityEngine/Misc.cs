// Stand-in for the engine's other types: input (mouse, touches, keys set by a run or a test), screen and the rest.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// The device's input. Nothing is pressed or touched until a run or a test sets it with the Set methods;
	// a press or release set between frames shows as Down or Up during the next frame only.
	public static class Input
	{
		static readonly Dictionary<string, bool> held = new Dictionary<string, bool>();
		static readonly Dictionary<string, int> downFrame = new Dictionary<string, int>();
		static readonly Dictionary<string, int> upFrame = new Dictionary<string, int>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] touchList = new Touch[0];
		static int touchFrame;

		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; private set; }
		public static bool multiTouchEnabled { get; set; } = true;

		public static void SetMousePosition(Vector3 position) { mousePosition = position; }
		public static void SetMouseButton(int button, bool pressed) { SetKey("mouse " + button, pressed); }
		public static void SetKey(string name, bool pressed)
		{
			if (GetKey(name) == pressed) return;
			held[name] = pressed;
			(pressed ? downFrame : upFrame)[name] = Time.frameCount + 1;
		}
		// The first touch is also mouse button 0 at its position, as the engine's mouse simulation reports it:
		// a touch that begins is a new press, one that ends (or no touch) a release.
		public static void SetTouches(params Touch[] touches)
		{
			touchList = touches;
			touchFrame = Time.frameCount + 1;
			if (touches.Length > 0) mousePosition = touches[0].position;
			if (touches.Length > 0 && touches[0].phase == TouchPhase.Began) held["mouse 0"] = false;
			SetMouseButton(0, touches.Length > 0 && touches[0].phase != TouchPhase.Ended && touches[0].phase != TouchPhase.Canceled);
		}
		public static void SetAcceleration(Vector3 value) { acceleration = value; }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void Reset()
		{
			held.Clear(); downFrame.Clear(); upFrame.Clear(); axes.Clear();
			touchList = new Touch[0];
			mousePosition = acceleration = Vector3.zero;
			multiTouchEnabled = true;
		}

		public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp("mouse " + button); }

		public static bool GetKey(string name) { return held.TryGetValue(name, out bool down) && down; }
		public static bool GetKeyDown(string name) { return downFrame.TryGetValue(name, out int f) && f == Time.frameCount; }
		public static bool GetKeyUp(string name) { return upFrame.TryGetValue(name, out int f) && f == Time.frameCount; }
		public static bool GetKey(KeyCode key) { return GetKey(KeyName(key)); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(KeyName(key)); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(KeyName(key)); }
		static string KeyName(KeyCode key) { return key >= KeyCode.Mouse0 ? "mouse " + (key - KeyCode.Mouse0) : key.ToString().ToLowerInvariant(); }

		// The default input settings: Fire1 is the left mouse button.
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" ? GetMouseButtonDown(0) : GetKeyDown(buttonName); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

		// Touches set for a frame: after it, Began and Moved touches stand still and Ended ones are gone.
		public static Touch[] touches
		{
			get
			{
				if (Time.frameCount <= touchFrame) return (Touch[])touchList.Clone();
				var list = new List<Touch>();
				foreach (Touch t in touchList)
				{
					if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) continue;
					Touch s = t;
					s.phase = TouchPhase.Stationary;
					list.Add(s);
				}
				return list.ToArray();
			}
		}
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum KeyCode { Mouse0 = 323 }

	public class ScriptableObject : Object { }

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
	}

	public enum ScreenOrientation { LandscapeLeft = 3, LandscapeRight = 4 }

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get; set; } =
			BitConverter.ToString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "").ToLowerInvariant();
	}

	// Layers by name: the engine's built-in ones; a name the project's settings would add is unknown (-1).
	public struct LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(builtIn, layerName); }
	}
}
