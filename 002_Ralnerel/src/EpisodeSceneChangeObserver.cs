/*
 * Tracks which scene is loaded during an episode session and turns chapter changes into action-log
 * calls. Awake sets a static instance and disables the component. StartSession enables it, and
 * Update then polls the scene name every five seconds. When the scene changes, CheckingChapter
 * compares the chapter digit in the new name with the previous one and sends chapter end and start
 * logs. A three-entry table marks chapters already ended, so each one is logged at most once per
 * session. StopSession ends quietly; FinishSession also closes the last unfinished chapter and the
 * episode, and both reset the tracked state.
 */
using UnityEngine;

/// <summary>
/// 장면이 변경된 시점과 현재 장면이 무엇인지 파악하는 클래스
/// </summary>
public class EpisodeSceneChangeObserver : MonoBehaviour {

	const float CHECK_INTERVAL = 5f;

	private static EpisodeSceneChangeObserver instance;

	private float time = 0;

	private string loadedScene = string.Empty;
	private string currentScene = string.Empty;

	private int prevChapter = 0;
	private int currentChapter = 0;
	private int playedChapterCount = 0;

	private bool[] chapterFinishTable;

	void Awake()
	{
		instance = this;

		// While disabled, Update does not run until StartSession enables it.
		StopObserving();
	}

	void Start()
	{
	}

	void StartObserving()
	{
		enabled = true;
	}

	void StopObserving()
	{
		enabled = false;
	}

	public static void StartSession()
	{
		if(instance == null)
			return;

		Debug.Log("scene_log / StartSession");

		// Each session gets a fresh table. FinishSession and the chapter triggers index it, so
		// StartSession must run before them.
		instance.chapterFinishTable = new bool[3];

		instance.StartObserving();
		// Checks the current scene immediately instead of waiting for the first five-second poll.
		instance.UpdateSceneStatus();
	}

	public static void StopSession()
	{
		if(instance == null)
			return;

		Debug.Log("scene_log / StopSession");

		instance.StopObserving();
		instance.Reset();
	}

	public static void FinishSession()
	{
		if(instance == null)
			return;
		
		Debug.Log("scene_log / FinishSession");
		
		instance.StopObserving();
		instance.OnTriggerLatestPlayedChapterEnd();
		instance.OnTriggerEpisodeFinish();
		instance.Reset();
	}

	void Reset()
	{
		Global.ClearSceneData();

		if(instance == null)
			return;

		instance.prevChapter = 0;
		instance.currentChapter = 0;
		instance.playedChapterCount = 0;

		instance.loadedScene = string.Empty;
		instance.currentScene = string.Empty;
	}

	void Update()
	{
		// time accumulates frame deltas. At five seconds or more, the status is checked and the
		// counter restarts from zero.
		if(time >= CHECK_INTERVAL)
		{
			UpdateSceneStatus();
			time = 0;
		}

		time += Time.deltaTime;
	}


	/// <summary>
	/// 현재 scene 정보를 업데이트하고 장면 변경에 대한 정보를 갱신합니다.
	/// </summary>
	void UpdateSceneStatus()
	{
		string level = Application.loadedLevelName;
		
		currentScene = level;

		if(string.IsNullOrEmpty(currentScene))
		{
			// Falls back to World's scene name when Unity reports none.
			currentScene = World.loadedLevelName;
		}
		
		if(!currentScene.Equals(loadedScene))
		{
			OnChangedScene();
			Debug.Log("scene_log / UpdateSceneStatus : " + loadedScene + "->" + currentScene);
		}

		// An empty name never overwrites the last known scene.
		if(!string.IsNullOrEmpty(currentScene))
		{
			loadedScene = currentScene;
		}
	}

	/// <summary>
	/// 이전 장면과 다른 장면을 감지했을 때 실행되는 함수
	/// </summary>
	void OnChangedScene()
	{
		CheckingChapter();
	}


	/// <summary>
	/// 현재 chapter을 체크하고 chapter가 변경되었을 때에 대한 이벤트 로그를 보냅니다.
	/// chapter은 콘티에 정의되어있는 것이 아닌 서버위주로 사용되는 scene에 따라 변경됩니다.
	/// </summary>
	void CheckingChapter()
	{
		// Scenes without "chapter" in the name leave prevChapter unchanged, so leaving a chapter
		// and returning to it sends nothing.
		if(currentScene.Contains("chapter") == false)
		{
			return;
		}
		
		currentChapter = ConvertChapterIndex(currentScene);
		// A digit 0 is treated as chapter 1.
		if(currentChapter == 0)
		    currentChapter = 1;

		// Moving from a chapter1 scene to a chapter2 scene ends chapter 1, marking it finished,
		// and starts chapter 2. Going back to chapter1 then ends 2 but skips the start of 1,
		// because 1 is already finished.
		if(prevChapter != currentChapter)
		{
			OnTriggerChapterEnd(prevChapter);
			OnTriggerChapterStart(currentChapter);
		}

		prevChapter = currentChapter;
	}

	void OnTriggerChapterStart(int chapter)
	{
		if(chapter == 0)
			return;

		// This count is raised before the range and finished checks, so revisits and chapters
		// above 3 still increase it.
		playedChapterCount += 1;

		if(chapter > chapterFinishTable.Length)
			return;

		// 현재 수강하는 에피소드가 에피소드 진행상태(챕터 기준)보다 낮을 때 실행하지 않습니다.
		if(IsFinishedChapter(chapter))
		{
			return;
		}

		Debug.Log("scene_log / OnChapterStart : " + chapter);

		PritevioPlatform.GetAppManager().GetActionLogController().ActionLogChapterStart(chapter);
	}

	void OnTriggerChapterEnd(int chapter)
	{
		if(chapter == 0)
			return;
		
		if(chapter > chapterFinishTable.Length)
			return;
		
		// 현재 수강하는 에피소드가 에피소드 진행상태(챕터 기준)보다 낮을 때 실행하지 않습니다.
		if(IsFinishedChapter(chapter))
		{
			return;
		}

		Debug.Log("scene_log / OnChapterEnd : " + chapter);

		SetChapterFinish(chapter);

		PritevioPlatform.GetAppManager().GetActionLogController().ActionLogChapterEnd(chapter);
	}

	void OnTriggerLatestPlayedChapterEnd()
	{
		int lastPlayedChapter = 0;

		// Finds the first chapter not yet ended, counting from 1: with [true, false, false] the
		// result is 2. If all three have ended, the value stays 0; SetChapterFinish ignores it,
		// and the end log is sent with 0.
		for(int i=0; i<chapterFinishTable.Length; i++)
		{
			if(chapterFinishTable[i] == false)
			{
				lastPlayedChapter = i+1;
				break;
			}
		}

		Debug.Log("scene_log / OnChapterEnd : " + lastPlayedChapter);

		SetChapterFinish(lastPlayedChapter);

		PritevioPlatform.GetAppManager().GetActionLogController().ActionLogChapterEnd(lastPlayedChapter);
	}

	void OnTriggerEpisodeFinish()
	{
		Debug.Log("scene_log / OnEpisodeFinish");

		PritevioPlatform.GetAppManager().GetActionLogController().ActionLogEpisodeEnd();
		PritevioPlatform.GetContentResourceController().GetCutSceneManager().EndScene();
	}

	int ConvertChapterIndex(string str)
	{
		// Reads the single character right after "chapter", which is 7 characters long:
		// "x_chapter2_y" gives 2. A non-digit in that position makes int.Parse throw.
		return int.Parse(str.Substring(str.IndexOf("chapter")+7, 1));
	}

	bool IsFinishedChapter(int chapter)
	{
		return chapterFinishTable[chapter-1];
	}

	void SetChapterFinish(int chapter)
	{
		if(chapter == 0)
			return;

		chapterFinishTable[chapter-1] = true;
	}
}
