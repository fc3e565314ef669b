using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the catch game: the tutorial, raindrop respawns, sunbeam waves, hint timers and the clear.
/// </summary>
public class ep219_c3_1_MainScript : MonoBehaviour {
	//[Local Value]
	public GameObject CenterPosition;

	//[Cloud]
	public GameObject Player;

	//[Component]
	public GameObject[] SunLights;
	public GameObject[] Targets;

	//[Game Value]
	private float fEnemyLoop_Time = 5.0f;	//[햇빛 스왑 타임]
	public float Alarm_Time = 10.0f;		//[알람 시간]
	private float fAlarm_Time;				//[힌트 체크 시간]
	private float fRegen_Time = 4.0f;		//[리젠 타임]
	private float fRegen_DeltaTime;			//[리젠 체크용 시간]

	//[CutScenes]
	public GameObject[] Hint_CutScenes;
	public GameObject[] Fail_CutScenes;
	public GameObject[] FeedBack_CutScenes;
	public GameObject AllClear_CutScene;
	public GameObject Start_CutScene;

	//[Effect]
	public GameObject Eff_RainDrop;

	//[SunLgight]
	public float SunLightMove_Time = 5.0f;	//[햋빛 이동 시간]
	private float SunLightMove_Distance = 3.0f;	//[햋빛 이동 거리]
	public float SunLightWait_Time = 2.0f;		//[햋빛 체류 시간]
	public float SunLightGap_Time = 3.0f;		//[햇빛이 다른 햇빛과 겹치지 않도록 하는 생성 간격]
	public int SunLight_SetCount = 2;			//[한번에 몇개의 햇빛이 나오게 할 것인가?]
	private float TotalSunLightLoop_Time;		//[한번의 햇빛이 나오는 메서드 실행까지 걸릴 전체 시간]
	private float fSunLightLoop_DeltaTime;		//[햇빛이 나오기 위해서 사용할 시간 체크 값]

	//[Tutorial]
	public GameObject GuideHand;
	public Transform[] BeforeTouchPath;
	public Transform[] AfterTouchPath;

	//[Sound]
	public AudioSource Sound_Get003;

	private bool isEnd = true;

	void Start() {
		// A wave lasts out and back plus the wait, with gaps between beams. The defaults give 5*2
		// + 2 + 3*(2-1) = 15 seconds.
		TotalSunLightLoop_Time = SunLightMove_Time * 2 + SunLightWait_Time + SunLightGap_Time * (SunLight_SetCount-1);
		StartCoroutine("StartTutorial");
	}

	void Update() {
		if(!isEnd) {
			//[리젠 시간 체크]
			fRegen_DeltaTime+=Time.deltaTime;
			if(fRegen_DeltaTime >= fRegen_Time) {
				createRainDrop();
			}
			//[햋빛 생성 시간 체크]
			fSunLightLoop_DeltaTime+=Time.deltaTime;
			if(fSunLightLoop_DeltaTime >= TotalSunLightLoop_Time) {
				fSunLightLoop_DeltaTime = 0;
				StartCoroutine("CreateSunLight");
			}
			//[알람 시간 체크]
			fAlarm_Time+=Time.deltaTime;
			// Any mouse press resets the hint timer, so hints appear only after Alarm_Time seconds
			// without input.
			if(fAlarm_Time >= Alarm_Time) {
				fAlarm_Time = 0;
				int index = UnityEngine.Random.Range(0, Hint_CutScenes.Length);
				Hint_CutScenes[index].SetActive(true);
			}
			if(Input.GetMouseButton(0)) {
				fAlarm_Time = 0;
			}
		}
	}

	// [튜토리얼(손 끄는 연출 & 구름 이동)]
	IEnumerator StartTutorial() {
		// Shows one fixed drop for the tutorial, so index 6 must exist in Targets.
		Targets[6].SetActive(true);
		GuideHand.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GuideHand, iTween.Hash("path", BeforeTouchPath, "time", 1.5f));
		yield return new WaitForSeconds(1.5f);
		iTween.MoveTo(Player, iTween.Hash("path", AfterTouchPath, "time", 1.5f));
		iTween.MoveTo(GuideHand, iTween.Hash("path", AfterTouchPath, "time", 1.5f));
		yield return new WaitForSeconds(1.5f);
		Player.GetComponent<ep219_c3_1_CloudScript>().IdleAction();
		yield return new WaitForSeconds(0.5f);
		GuideHand.SetActive(false);
		iTween.MoveTo(Player, CenterPosition.transform.position, 3.0f);
		Start_CutScene.SetActive(true);
		// Waits until the start cut scene deactivates itself.
		yield return StartCoroutine("WaitCoroutine", Start_CutScene);
		Player.GetComponent<ep219_c3_1_CloudScript>().IdleAction();
		yield return new WaitForSeconds(0.5f);
		StartGame();
	}

	public void StartGame() {
		isEnd = false;
		Player.GetComponent<ep219_c3_1_CloudScript>().StartGame();
		//[리젠]
		createRainDrop();
		//[햋빛 초기화]
		StartCoroutine("CreateSunLight");
	}

	//[RainDrop 생성 함수]
	void createRainDrop() {
		// Makes up to Targets.Length random tries. If every chosen slot is already active, no drop
		// spawns this round.
		for(int i=0;i<Targets.Length;i++) {
			int index;
			index = UnityEngine.Random.Range(0, Targets.Length);
			if(!Targets[index].active) {
				Targets[index].SetActive(true);
				Targets[index].GetComponent<ep219_c3_1_RainDrop>().ShowRainDrop();
				break;
			}
		}
		fRegen_DeltaTime = 0;
		// The next spawn comes after a random 3 to 4 seconds.
		fRegen_Time = UnityEngine.Random.Range(3.0f, 4.0f);
	}
	
	//[StageClear]
	public void ClearStage() {
		isEnd = true;
		
		//[Effect]
		for(int i=0;i<SunLights.Length;i++) {
			SunLights[i].SetActive(false);
		}
		
		//[RainDrop]
		for(int i=0;i<Targets.Length;i++) {
			if(Targets[i].activeSelf) {
				Targets[i].GetComponent<ep219_c3_1_RainDrop>().CatchRainDrop();
			}
		}
		
		// [마무리 컨트롤]
		AllClear_CutScene.SetActive(true);
	}
	
	// [RainDrop Catch]
	public void CatchRainDrop(GameObject effPosition) {
		//[SpecialEffect]
		StartCoroutine("BoomRainDrop", effPosition);
	}

	IEnumerator BoomRainDrop(GameObject effPosition) {
		Sound_Get003.Play();

		GameObject EffClone = (GameObject)Instantiate(Eff_RainDrop, effPosition.transform.position, Quaternion.identity);
		EffClone.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		Destroy(EffClone);
	}

	IEnumerator CreateSunLight() {
		// [이펙트 세이브]
		ArrayList SunLightNumArray = new ArrayList();
		int nBreak = 0;
		// nBreak caps the loop at 100 tries, so it ends even if SunLight_SetCount is larger than
		// SunLights.Length.
		while(SunLightNumArray.Count < SunLight_SetCount && nBreak < 100) {
			int nSunLightNum = UnityEngine.Random.Range(0, SunLights.Length);
			nBreak++;
			if(!SunLightNumArray.Contains(nSunLightNum)) {
				SunLightNumArray.Add(nSunLightNum);
			}
		}

		// [이펙트 출력]
		for(int i=0;i<SunLightNumArray.Count;i++) {
			// Inactive beams are skipped, but the wait still happens.
			if(SunLights[(int)SunLightNumArray[i]].activeSelf) {
				SunLights[(int)SunLightNumArray[i]].GetComponent<ep219_c3_1_SunLightScript>().StartMove(SunLightMove_Time, SunLightMove_Distance, SunLightWait_Time);
			}
			yield return new WaitForSeconds(SunLightWait_Time);
		}

		SunLightNumArray.Clear();
	}

	// [While안에 들어가는 코루틴 리턴사용]
	IEnumerator WaitCoroutine(GameObject obj) {
		while(obj.activeSelf) {
			yield return null;
		}
	}
}
