using UnityEngine;

/// <summary>
/// Pauses the episode's playback while the options panel is open, and resumes it as it was.
/// </summary>
public static class AppPause
{
	private static float timeScale = 1f;

	public static void Pause()
	{
		timeScale = Time.timeScale;
		Time.timeScale = 0f;
	}

	public static void Resume()
	{
		Time.timeScale = timeScale;
	}
}
