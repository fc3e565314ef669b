/*
 * Base behaviour for starting an episode scene. Subclasses override EpisodePlay and set epId and
 * categoryId before calling EpisodeSceneOpen. That method records the play and logs it with those
 * ids. When the app manager object is known, it also passes the scene name to it by SendMessage
 * and updates the episode state, menu and session observer. LoadPritevioAppManager must run first
 * for that branch to be taken.
 */
using UnityEngine;

public class EpisodePlayController : MonoBehaviour 
{
	public GameObject pritevioAppManger;
	
	protected bool checkPreview = false;

	protected string epId;
	protected string categoryId;
	
	protected void LoadPritevioAppManager()
	{
		if(pritevioAppManger == null)
		{
			// Falls back to the object tagged "AppMgr" only when no reference was assigned; if no
			// such object exists, the field stays null.
			pritevioAppManger = GameObject.FindWithTag("AppMgr");
		}		
	}
	
	void ShowEpisodeEffect()
	{		
		pritevioAppManger.SendMessage("SetChangeSceneMode", 3);
	}
	
	protected virtual void EpisodePlay(string mEpId, string epSceneName){}
	
	protected void EpisodeSceneOpen(string epSceneName)
	{
		PlayerPrefs.SetInt("CHECK_PLAY_GAME", 1);
		
		Resources.UnloadUnusedAssets();
		PritevioPlatform.GetAppManager().GetLocalSessionController().AddOfflinePlayCount();
		
		GASendLog.CreateBuilder().SetScreenName("ep_play")
		.SetCategoryID(categoryId)
		.SetEpisodeID(epId)
		.SendScreenLog();
		
		GASendLog.PreSendLog = null;
		
		// Without an app manager, only the play flag, asset unload, offline count and screen log
		// above take effect.
		if(pritevioAppManger != null)
		{
			TapjoyLog.EpisodeStart(epId);
			
			ShowEpisodeEffect();
			pritevioAppManger.SendMessage("SetSceneName", epSceneName);
			PritevioPlatform.GetAppManager().SetEpId(epId);
			PritevioPlatform.GetAppManager().SetCurrentAppSceneState (AppSceneState.End);
			PritevioPlatform.GetAppManager().GetActionLogController().ActionLogEpisodeStart ();

			PritevioPlatform.GetContentResourceController().iMenuObj.SetActive(true);
			PritevioPlatform.GetContentResourceController().iMenuObj.GetComponent<PopupEpisodeOption>().ResetChapterStar();

			EpisodeSceneChangeObserver.StartSession();
			
			
		}
		else
		{
		}
	}
	
	protected GameObject GetPritevioAppManger()
	{
		return pritevioAppManger;	
	}
	
	private string ParsingSceneName(string mSceneName)
	{
		// For example, "12" gives "episode_12".
		string loadSceneName = mSceneName;
		loadSceneName = "episode_" + mSceneName;
		Debug.Log("loadSceneName : " + loadSceneName);
		return loadSceneName;
	}	
}
