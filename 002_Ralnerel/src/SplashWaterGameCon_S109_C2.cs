/*
 * Runs a tap game in which each tap on `touchArea` plays a dance and success cutscene for the next
 * character in a shuffled order. `Start` builds a permutation of character indexes and starts a
 * coroutine that keeps `repeatCutScene` active. `CheckWaitTime` shows a hint effect and enables
 * touch once `waitTime` has passed since `checkTime`. A tap disables touch again, and touch stops
 * being re-enabled after `gamePlayNum` taps.
 */
using UnityEngine;
using System.Collections;

public class SplashWaterGameCon_S109_C2 : MonoBehaviour {

	public GameObject[] characters;
	public GameObject touchArea;
	public GameObject repeatCutScene;
	public GameObject[] successCutScenes;
	public GameObject[] pritevioDanceCutScenes;
	public GameObject[] bootsDanceCutScenes;
	public GameObject[] bennyDanceCutScenes;
	public GameObject[] ticoDanceCutScenes;
	public GameObject endCutScene;
	public float waitTime;
	public GameObject induceEff;
	public GameObject[] waterEffs;
	public GameObject heartEff;
	/// <summary>
	/// Number of taps after which `SetIsTouchEnable` no longer turns touch on.
	/// </summary>
	public int gamePlayNum;

	private GameObject induceEffClone;
	private GameObject heartEffClone;
	private GameObject waterEffClone;
	private int gamePlayCnt;
	/// <summary>
	/// Permutation of character indexes; `gamePlayCnt % characters.Length` picks the current entry.
	/// </summary>
	private int[] indexes;
	private bool isTouchEnable;
	private float checkTime = float.MaxValue;

	public Camera cam;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;

	// Use this for initialization
	void Start () {
		indexes = new int[characters.Length];
		for (int i=0; i<indexes.Length; i++) {
			indexes[i] = i;
		}
		// Starts from the identity order 0..n-1, then shuffles it.
		RandomizeIndexes();
		
		LoopCutScene();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0) && isTouchEnable) {
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				hitObj = hit.transform.gameObject;
				if (hitObj == touchArea) {
					SetInduceEffDisable();
					SetIsTouchDisable();
					// Example: with 4 characters, indexes [2,0,3,1] and `gamePlayCnt` 5, slot 5 %
					// 4 = 1 selects character 0. Its name picks the dance pool, and
					// `successCutScenes` uses the same index as `characters`.
					switch (characters[indexes[gamePlayCnt % characters.Length]].name) {
					case "Pritevio":
						pritevioDanceCutScenes[Random.Range(0, pritevioDanceCutScenes.Length)].SetActive(true);
						break;
					case "Boots":
						bootsDanceCutScenes[Random.Range(0, bootsDanceCutScenes.Length)].SetActive(true);
						break;
					case "Benny":
						bennyDanceCutScenes[Random.Range(0, bennyDanceCutScenes.Length)].SetActive(true);
						break;
					case "Tico":
						ticoDanceCutScenes[Random.Range(0, ticoDanceCutScenes.Length)].SetActive(true);
						break;
					default:
						break;
					}
					// The chosen success cutscene is sent `EndCutscene` before it is activated.
					successCutScenes[indexes[gamePlayCnt % characters.Length]].SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
					successCutScenes[indexes[gamePlayCnt % characters.Length]].SetActive(true);
					gamePlayCnt ++;
					// Reshuffles after each full round, so every character is picked once per
					// round.
					if (gamePlayCnt % characters.Length == 0) {
						RandomizeIndexes();
					}
				}
			}
		}
		
		CheckWaitTime();
	}
	
	private void SetIsTouchEnable() {		
		if (gamePlayCnt < gamePlayNum) {
			isTouchEnable = true;
			checkTime = Time.time;
		}
	}
	
	private void SetIsTouchDisable() {		
		isTouchEnable = false;
		checkTime = float.MaxValue;
	}

	private void CheckWaitTime() {
		// After `waitTime` of no tap, the hint appears and touch is enabled. `SetIsTouchEnable`
		// restarts `checkTime`, so this check rearms every `waitTime` seconds, while the single
		// clone is never duplicated.
		if (waitTime + checkTime <= Time.time) {
			checkTime = float.MaxValue;
			SetInduceEffEnable();
			SetIsTouchEnable();
		}
	}
	
	private void CheckCorrectCnt() {
		if (gamePlayCnt == gamePlayNum) {
			// Stops the repeat loop by name, ends the repeat cutscene and silences every character
			// before the end cutscene.
			StopCoroutine("LoopCutSceneCoroutine");
			repeatCutScene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
			for (int i=0; i<characters.Length; i++) {
				characters[i].audio.Stop();
			}
			endCutScene.SetActive(true);
		}
	}
	
	private void SetInduceEffEnable() {
		if (induceEffClone == null) {
			induceEffClone = Instantiate(induceEff, induceEff.transform.position, induceEff.transform.rotation) as GameObject;
			induceEffClone.SetActive(true);
		}
	}
	
	private void SetInduceEffDisable() {
		if (induceEffClone != null) {
			Destroy(induceEffClone);
		}
	}

	private void LoopCutScene() {
		if (gamePlayCnt != gamePlayNum) {
			StartCoroutine("LoopCutSceneCoroutine", repeatCutScene);
		}
	}
	
	IEnumerator LoopCutSceneCoroutine(GameObject cutScene) {
		while(true) {
			// Reactivates the cutscene on any frame it is found inactive, so it keeps restarting
			// until the coroutine is stopped.
			if (!cutScene.activeSelf) {
				cutScene.SetActive(true);
			}
			
			yield return null;
		}
	}
	
	private void RandomizeIndexes() {
		for (int i=0; i<indexes.Length; i++) {
			// Swaps random pairs `indexes.Length` times; a pair may repeat an index, and the array
			// stays a permutation either way.
			int i1 = Random.Range(0, indexes.Length);
			int i2 = Random.Range(0, indexes.Length);
			int temp = indexes[i1];
			indexes[i1] = indexes[i2];
			indexes[i2] = temp;
		}
	}
	
	private void SetEnableWaterEff(string s) {
		// `s` must parse as an integer index into `waterEffs`. Every call makes a new clone, and
		// the field keeps only the latest.
		int tempInt = int.Parse(s);
		waterEffClone = Instantiate(waterEffs[tempInt], waterEffs[tempInt].transform.position, waterEffs[tempInt].transform.rotation) as GameObject;
		waterEffClone.SetActive(true);
	}
	
	private void SetEnableHeartEff(string s) {
		int tempInt = int.Parse(s);
		// At most one heart exists at a time. It is placed at the given character and moved 0.2
		// along its own forward axis.
		if (heartEffClone == null) {
			heartEffClone = Instantiate(heartEff, characters[tempInt].transform.position, heartEff.transform.rotation) as GameObject;
			heartEffClone.transform.Translate(Vector3.forward * 0.2f);
			heartEffClone.SetActive(true);
		}
	}
}	// end of class
