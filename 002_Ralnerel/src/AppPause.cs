using UnityEngine;

/// <summary>
/// Stops the game's clock while the episode options are open and starts it again when they close.
/// </summary>
public static class AppPause
{
	public static void Pause()
	{
		Time.timeScale = 0f;
	}

	public static void Resume()
	{
		Time.timeScale = 1f;
	}
}
