using UnityEngine;

public class DisableSoftKey
{
	// Hides the Android navigation bar (immersive sticky mode) on the UI thread.
	public static void DisableNavUI()
	{
#if UNITY_EDITOR
#elif UNITY_ANDROID
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
			{
				AndroidJavaObject window = activity.Call<AndroidJavaObject>("getWindow");
				AndroidJavaObject view = window.Call<AndroidJavaObject>("getDecorView");
				// HIDE_NAVIGATION | FULLSCREEN | LAYOUT_* | IMMERSIVE_STICKY
				view.Call("setSystemUiVisibility", 2 | 4 | 256 | 512 | 1024 | 4096);
			}));
#endif
	}
}
