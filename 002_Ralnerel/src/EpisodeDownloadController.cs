using System.Collections;
using UnityEngine;

public class EpisodeDownloadController : EpisodePlayController
{
	public delegate void DelegateDownLoadProgress(float fRate);

	public event DelegateDownLoadProgress OnDownLoadProgressEvent;

	private const string DOWNLOAD_SCENE = "DLA_DownLoadScene";
	private const string DOWNLOAD_KEY = "DownloadAssetBundle";

	private string downLoadCategoryId = string.Empty;
	private string downLoadEpisodeId = string.Empty;
	private bool downLoadPreviewCheck = false;

	// Keeps what the download scene fetches, then goes to it.
	public void SetupDownLoadScene(string categoryId, string epId, bool preview)
	{
		downLoadCategoryId = categoryId;
		downLoadEpisodeId = epId;
		downLoadPreviewCheck = preview;

		Application.LoadLevel(DOWNLOAD_SCENE);
	}

	public string GetDownLoadCategoryId()
	{
		return downLoadCategoryId;
	}

	public string GetDownLoadEpisodeId()
	{
		return downLoadEpisodeId;
	}

	public bool GetDownLoadPreviewCheck()
	{
		return downLoadPreviewCheck;
	}

	// The episode's content id: the episode id up to its first '_'.
	public string ParsingEpisodeId(string epId)
	{
		int index = epId.IndexOf('_');
		return index < 0 ? epId : epId.Substring(0, index);
	}

	public bool GetDownLoadDataPlayerPrefs(string episodeId)
	{
		return PlayerPrefs.GetInt(DOWNLOAD_KEY + episodeId, 0) == 1;
	}

	public void EpisodeDownLoad(string categoryId, string epId)
	{
		StartCoroutine(EpisodeDownLoadCoroutine(categoryId, epId));
	}

	// The episodes' content is built in: the download records the episode as there, reports it
	// complete and plays it.
	IEnumerator EpisodeDownLoadCoroutine(string categoryId, string epId)
	{
		yield return null;

		PlayerPrefs.SetInt(DOWNLOAD_KEY + ParsingEpisodeId(epId), 1);

		if (OnDownLoadProgressEvent != null)
		{
			OnDownLoadProgressEvent(1f);
		}

		yield return new WaitForSeconds(1.0f);

		EpisodePlay(categoryId, epId);
	}

	public new virtual void EpisodePlay(string categoryId, string epId)
	{
	}
}
