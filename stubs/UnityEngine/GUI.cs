// Stand-in for the engine's immediate-mode GUI: nothing is drawn and no control is ever clicked or moved.
namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin { get; set; } = new GUISkin();
		public static Color color { get; set; } = Color.white;
		public static bool changed { get; set; }

		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return value; }
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect, string text, GUIStyle style) { }
		public static void EndArea() { }
	}

	public class GUISkin : ScriptableObject
	{
		public GUIStyle window { get; set; } = new GUIStyle();
	}
}
