using UnityEngine;

public class Mgr_Episode : MonoBehaviour
{
	public bool bCollectionMode;
	public bool bClearChapter;
	public bool bMeetFriend;
	public bool bFirstStarWorld;

	public bool[] checkSuccessChapters = new bool[3];
	public bool[] checkSuccessCollections = new bool[3];

	private int changeSceneMode;

	void Awake()
	{
		// The prefab's tag, by which the platform and the home scene find this manager.
		gameObject.tag = "AppMgr";
		DontDestroyOnLoad(gameObject);
	}

	// Sent before SetSceneName: the effect the scene change shows.
	void SetChangeSceneMode(int mode)
	{
		changeSceneMode = mode;
	}

	// Sent by the episode player: the episode's scene opens.
	void SetSceneName(string sceneName)
	{
		Application.LoadLevel(sceneName);
	}

	// True when every chapter is cleared.
	public bool CheckSuccessChapter()
	{
		foreach (bool success in checkSuccessChapters)
		{
			if (!success)
			{
				return false;
			}
		}
		return true;
	}

	public void ResetSuccessChapter()
	{
		for (int i = 0; i < checkSuccessChapters.Length; i++)
		{
			checkSuccessChapters[i] = false;
		}
	}

	// True when at least one collection is gained.
	public bool CheckSuccessCollection()
	{
		foreach (bool success in checkSuccessCollections)
		{
			if (success)
			{
				return true;
			}
		}
		return false;
	}

	public bool CheckNothingCollection()
	{
		return !CheckSuccessCollection();
	}
}
