using UnityEngine;

public class World
{
	// The episodes' language: 0 native, 1 English.
	public static int langIdx = 0;

	public static string loadedLevelName
	{
		get { return Application.loadedLevelName; }
	}
}
