using UnityEngine;

public class CutSceneManager : MonoBehaviour
{
	// True while the episodes of a category play one after another.
	public static bool bAllPlayState = false;

	public static void Initialization()
	{
		bAllPlayState = false;
	}

	// At an episode's end: the next episode of its category plays while all are playing.
	public void EndScene()
	{
		if (!bAllPlayState)
		{
			return;
		}

		string epId = PritevioPlatform.GetAppManager().GetEpId();
		if (PritevioPlatform.GetTableData().GetSequenceDataController().IsLastEpisodeOfCategory(epId))
		{
			bAllPlayState = false;
			return;
		}

		PritevioPlatform.EpisodeExecutor.ForcingAllEpisodes(PritevioPlatform.GetTableData().GetSequenceDataController().GetNextEpisodeId(epId));
	}
}
