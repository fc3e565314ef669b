using UnityEngine;

public class ContentResourceController : EpisodeDownloadController
{
	// The episode menu shown over an episode while it plays.
	public GameObject iMenuObj;

	[SerializeField]
	private CutSceneManager cutSceneManager;

	public CutSceneManager GetCutSceneManager()
	{
		return cutSceneManager;
	}

	// Opens the episode's first scene, as EpisodeSceneOpen does for every episode.
	public override void EpisodePlay(string categoryId, string epId)
	{
		this.categoryId = categoryId;
		this.epId = epId;
		LoadPritevioAppManager();

		EpisodeSceneOpen("episode_" + ParsingEpisodeId(epId));
	}

	// Frees what an episode left loaded when the platform's main scene comes back.
	public void ReleaseDownloadedResource()
	{
		Resources.UnloadUnusedAssets();
	}
}
