using UnityEngine;

public class Global : MonoBehaviour
{
	// The screen height the UI is laid out for.
	private const float UI_BASE_HEIGHT = 768f;

	public UILabel subtitleLabel;

	private static string loadSceneName = string.Empty;
	private static int loadSceneMode = 0;

	// Forgets the scene the episode went to.
	public static void ClearSceneData()
	{
		loadSceneName = string.Empty;
		loadSceneMode = 0;
	}

	public static void LoadScene(string sceneName, int mode)
	{
		loadSceneName = sceneName;
		loadSceneMode = mode;
		Application.LoadLevel(sceneName);
	}

	public static float GetScreenScaleUI()
	{
		return Screen.height / UI_BASE_HEIGHT;
	}

	// Draws the icon centred on the touch.
	public static void DrawInputIcon(Texture texture, float scale)
	{
		float width = texture.width * scale;
		float height = texture.height * scale;
		Vector3 touch = Input.mousePosition;
		GUI.DrawTexture(new Rect(touch.x - width / 2f, Screen.height - touch.y - height / 2f, width, height), texture);
	}

	public void DisplaySubtitle(string text)
	{
		subtitleLabel.text = text;
	}
}
