// Stand-in for the engine's other types: input, screen and the rest.
using System;

namespace UnityEngine
{
	public static class Input { }
	public struct Touch { }
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public class ScriptableObject : Object { }
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}
}
