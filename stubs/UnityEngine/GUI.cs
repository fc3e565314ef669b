// Stand-in for the engine's immediate-mode GUI: nothing is drawn; a button is clicked when the mouse is released over it.
namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin { get; set; } = new GUISkin();
		public static Color color { get; set; } = Color.white;
		public static bool changed { get; set; }

		internal static Vector2 areaOffset;

		// True in the frame the left button is released over the button's rect (GUI space: y down from the top).
		public static bool Button(Rect position, string text)
		{
			Vector3 mouse = Input.mousePosition;
			Vector2 point = new Vector2(mouse.x - areaOffset.x, Screen.height - mouse.y - areaOffset.y);
			return Input.GetMouseButtonUp(0) && position.Contains(point);
		}
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) { return value; }
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect, string text, GUIStyle style) { GUI.areaOffset = screenRect.position; }
		public static void EndArea() { GUI.areaOffset = Vector2.zero; }
	}

	public class GUISkin : ScriptableObject
	{
		public GUIStyle window { get; set; } = new GUIStyle();
	}
}
