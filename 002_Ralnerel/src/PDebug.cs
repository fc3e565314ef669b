/*
 * Thin wrappers over Unity's Debug: Log and each named variant print at info level, and LogError
 * prints at error level.
 */
using UnityEngine;

public class PDebug
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}

	public static void LogError(object message)
	{
		Debug.LogError(message);
	}

	public static void HJLog(object message)
	{
		Debug.Log(message);
	}

	public static void TalrerenLog(object message)
	{
		Debug.Log(message);
	}

	public static void LeafinLog(object message)
	{
		Debug.Log(message);
	}
}
