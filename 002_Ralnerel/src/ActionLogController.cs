/*
 * Reports episode and chapter play events to the server through PritevioPlatform.PostRequest and
 * collects chapter play minutes in between. The expected order is episode start, then chapter
 * start and end pairs, then one episode-end call. Chapter end reads the stopwatch that chapter
 * start began, and episode end sends the sum of the minutes that chapter ends stored. It also sets
 * the SystemGlobal clear flags that are read elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActionLogController : MonoBehaviour {
	public const string EPISODE_START = "ep_start"; 		//에피소드가 시작시 전송 
	public const string EPISODE_END = "ep_end";				//에피소드가 종료시 전송 
	public const string CHAPTER_START = "ch_start";		//챕터가 시작 시 전송 
	public const string CHAPTER_END = "ch_end";	//챕터 하나가 종료 시 전송 

	/// <summary>
	/// Minutes per finished chapter; emptied by episode start and by each GetTotalSessionPlayTime
	/// call.
	/// </summary>
	public List<float> chapterPlayTimeList = new List<float> ();

	public ActionLogController ()
	{
	}

	public void ActionLogEpisodeStart ()
	{
		SystemGlobal.actionLogChapterClear = false;
		
		chapterPlayTimeList.Clear ();

		ApiRequestActionLog apiData = new ApiRequestActionLog (EPISODE_START,
			PritevioPlatform.GetAppManager ().GetPlatformDateTime ().GetDateTime ().ToShortTimeString (),
			PritevioPlatform.GetAppManager ().GetPlatformDateTime ().GetDateTime ().ToShortTimeString (),
			"0",
			PritevioPlatform.GetAppManager ().GetEpId (),
			"1");
		
		PritevioPlatform.PostRequest (apiData);
	}

	public void ActionLogChapterStart (int chapterNum)
	{		
		// Chapter 0 sends nothing and does not start the stopwatch.
		if (chapterNum == 0)
			return;
		
		ApiRequestActionLog apiData = new ApiRequestActionLog (CHAPTER_START,
			PritevioPlatform.GetAppManager ().GetPlatformDateTime ().GetDateTime ().ToShortTimeString (),
			PritevioPlatform.GetAppManager ().GetPlatformDateTime ().GetDateTime ().ToShortTimeString (),
			"0",
			PritevioPlatform.GetAppManager ().GetEpId (),
			chapterNum.ToString ());		

		PritevioPlatform.GetStopWatchTimer ().StartIntervalUpdate ();
		PritevioPlatform.PostRequest (apiData);
	}

	public void ActionLogChapterEnd (int chapterNum)
	{		
		if (chapterNum == 0)
			return;
		
		// Converts seconds to minutes; e.g. 100 s gives 1.67, which is sent as "2" after N0
		// rounding.
		float minuteFloat = PritevioPlatform.GetStopWatchTimer ().GetElapseTimeSec() / 60; // only minute
		PDebug.Log (minuteFloat.ToString("N0"));

		// Only an exact zero becomes 1; 20 s gives 0.33, which is kept and sent as "0".
		if (minuteFloat == 0) {
			minuteFloat = 1;
		}		
		chapterPlayTimeList.Add (minuteFloat);
		
		PritevioPlatform.GetStopWatchTimer().StopIntervalUpdate();	
		//로테이션 완료를 위한 챕터 완료 확인 구간
		SystemGlobal.actionLogChapterClear = true;
		
		ApiRequestActionLog apiData = new ApiRequestActionLog (CHAPTER_END,
			PritevioPlatform.GetAppManager ().GetPlatformDateTime ().GetDateTime ().ToShortTimeString (),
			PritevioPlatform.GetAppManager ().GetPlatformDateTime ().GetDateTime ().ToShortTimeString (),
			minuteFloat.ToString("N0"),
			PritevioPlatform.GetAppManager ().GetEpId (),
			chapterNum.ToString ());
		
		PritevioPlatform.PostRequest (apiData);
		
		// Tells the episode option popup on the menu object that this chapter is complete, after
		// the event is posted.
		PritevioPlatform.GetContentResourceController().iMenuObj.GetComponent<PopupEpisodeOption>().ChapterComplete(chapterNum);
	}

	public void ActionLogEpisodeEnd ()
	{		
		//로테이션 완료를 위한 에피소드 완료 확인 구간
		SystemGlobal.actionLogEpisodeClear = true;
		PritevioPlatform.GetQuestManager ().GetQuestController ().Total5PlayCount ();// 5회 재생 퀘스트 컴플리트 메소드
		// Unlike the start events this sends date strings, and its duration is the summed chapter
		// minutes; reading that sum empties the list.
		ApiRequestActionLog apiData = new ApiRequestActionLog (EPISODE_END,
			PritevioPlatform.GetAppManager ().GetPlatformDateTime ().GetDateTime ().ToShortDateString (),
			PritevioPlatform.GetAppManager ().GetPlatformDateTime ().GetDateTime ().ToShortDateString (),
			GetTotalSessionPlayTime().ToString(),
			PritevioPlatform.GetAppManager ().GetEpId (),
			"1");

		PritevioPlatform.PostRequest (apiData);
	}
	
	/// <summary>
	/// Sends the same EPISODE_END report with a callback attached, but does not set
	/// SystemGlobal.actionLogEpisodeClear.
	/// </summary>
	public void ActionLogEpisodeEndForFlow (BaseApiRequest.delegateCallBackEvent callBack)
	{		
		PritevioPlatform.GetQuestManager ().GetQuestController ().Total5PlayCount ();// 5회 재생 퀘스트 컴플리트 메소드
		ApiRequestActionLog apiData = new ApiRequestActionLog (EPISODE_END,
			PritevioPlatform.GetAppManager ().GetPlatformDateTime ().GetDateTime ().ToShortDateString (),
			PritevioPlatform.GetAppManager ().GetPlatformDateTime ().GetDateTime ().ToShortDateString (),
			GetTotalSessionPlayTime().ToString(),
			PritevioPlatform.GetAppManager ().GetEpId (),
			"1",
			callBack);

		PritevioPlatform.PostRequest (apiData);
	}
	
	
	/// <summary>
	/// Sums and clears the stored minutes, so a second call with no new chapters returns 0; e.g.
	/// [2, 0.5, 1] gives 3.5.
	/// </summary>
	private float GetTotalSessionPlayTime ()
	{
		float total = 0;
		
		for (int i=0; i < chapterPlayTimeList.Count; i++) {
			total += chapterPlayTimeList [i];
		}
		chapterPlayTimeList.Clear ();
		
		return total;
	}
}
