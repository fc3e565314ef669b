/*
 * Runs a repeated tap-the-right-character game. Start shuffles a play order of scene indexes and,
 * one frame later, GameSetting opens a start cut scene. After that, the scenes call TrollQuery,
 * TrollChooseBodyPart, PritevioBootsChooseBodyPart and the touch and timer helpers by message.
 * Update turns a tap on correctPerson or incorrectPerson into the success or fail chain, and shows
 * a wait scene when the player idles. The state they share is indexes and gamePlayCnt, which pick
 * the current round's scenes; gameLoopCnt, which counts passes; and isTutorial, which routes
 * rounds to the single tutorial scenes until the first success.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one body-part round: a troll asks, Pritevio and Boots each show a part, and only one matches.
/// Cut scenes call the methods below by message, so their order comes from the scenes.
/// </summary>
public class FindCorrectBodyPart_112_C2 : MonoBehaviour {

	/// <summary>
	/// Slot 0 is treated as Pritevio and slot 1 as Boots, and each entry's AudioSource is stopped
	/// when a reaction starts.
	/// </summary>
	public GameObject[]		characters;

	public GameObject		tutorialTrollChooseBodyPartScene;
	public GameObject		tutorialPritevioChooseBodyPartScene;
	public GameObject		tutorialBootsChooseBodyPartScene;
	public GameObject		tutorialPritevioSuccessCutScenesStep01;
	public GameObject		tutorialBootsSuccessCutScenesStep01;
	public GameObject		tutorialWaitCutScene;

	public GameObject[]		startCutScenes;
	public GameObject[]		startCutScenesFastVer;
	/// <summary>
	/// These per-round arrays, like the step arrays below them, are indexed by values from indexes,
	/// which run from 0 to trollChooseBodyPartScenes.Length - 1, so each needs at least that many
	/// entries.
	/// </summary>
	public GameObject[]		trollChooseBodyPartScenes;
	public GameObject[]		pritevioChooseBodyPartScenes;
	public GameObject[]		bootsChooseBodyPartScenes;
	public GameObject[]		trollQueryScenes;
	
	public GameObject[]		pritevioSuccessCutScenesStep01;
	public GameObject[]		bootsSuccessCutScenesStep01;
	public GameObject[]		successCutScenesStep02;
	public GameObject[]		pritevioFailCutScenesStep01;
	public GameObject[]		bootsFailCutScenesStep01;
	public GameObject[]		failCutScenesStep02;
	public GameObject[]		waitCutScenes;

	public GameObject		bridgeCutScene;
	public GameObject		endCutScene;

	public GameObject[]		touchInduceEffs;
	public GameObject[]		changePoseEffs;
	public Transform[]		pritevioInduceTouchEffTransforms;
	public Transform[]		bootsInduceTouchEffTransforms;

	public Camera			cam;
	/// <summary>
	/// Set anew each round by PritevioBootsChooseBodyPart; taps that hit any other object are
	/// ignored.
	/// </summary>
	private GameObject		correctPerson;
	private GameObject		incorrectPerson;
	private int				gameLoopCnt;
	private int				gamePlayCnt;
	private int[]			indexes; // 플레이 순서를 정해줌
	/// <summary>
	/// The scene index shown by the wrong character, kept so FailReactionStep01 can open the
	/// matching fail scene.
	/// </summary>
	private int				incorrectIndex;
	private bool			isTouchEnable;
	private bool			isTutorial			= true;
	
	/// <summary>
	/// float.MaxValue disarms the idle check, because MaxValue plus 5 is still MaxValue and never
	/// less than Time.time.
	/// </summary>
	public float			checkTime			= float.MaxValue;

	private enum Characters_112_C2 {
		Pritevio	= 0,
		Boots	= 1,
	}

	IEnumerator Start () {
		// 플레이 순서 섞기
		int		i = 0;

		// Rebuilt on every run of Start, including the one started by GameReset, so each pass gets
		// a new order.
		indexes = new int[trollChooseBodyPartScenes.Length];

		// 모든 인덱스가 정수 기본 오름차순으로 초기화
		for (i=0; i<indexes.Length; i++) {
			indexes[i] = i;
		}

		// 모든 인덱스가 섞이는 과정
		for (i=0; i<indexes.Length; i++) {
			// Each iteration swaps two random slots, Length swaps in all; when n1 equals n2 that
			// step changes nothing.
			int n1 = Random.Range(0, indexes.Length);
			int n2 = Random.Range(0, indexes.Length);

			int temp = indexes[n1];
			indexes[n1] = indexes[n2];
			indexes[n2] = temp;
		}

		// GameSetting runs one frame after the shuffle.
		yield return null;

		GameSetting();
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0) && isTouchEnable) {
			Ray				ray		= cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit		hit;
			
			if (Physics.Raycast(ray, out hit)) {
				GameObject	go	= hit.transform.gameObject;
				
				if (go == correctPerson) {
					SuccessReactionStep01(go);
				} else if (go == incorrectPerson) {
					FailReactionStep01(go);
				}
			}
		}
		
		// Fires once, 5 seconds after SetCheckTimeNow armed the timer, then disarms itself.
		if (checkTime + 5f < Time.time) {
			if (isTutorial) {
				tutorialWaitCutScene.SetActive(true);
			} else {
				waitCutScenes[indexes[gamePlayCnt]].SetActive(true);
			}
			checkTime = float.MaxValue;
		}
	}

	/// <summary>
	/// Trace: gamePlayCnt 0 opens start scene 0, counts 1 to 4 open start scene 1, and gameLoopCnt
	/// of 1 or more picks the fast versions. At 5, the first pass plays bridgeCutScene and the next
	/// plays endCutScene, each raising gameLoopCnt. Counts above 5 open nothing.
	/// </summary>
	void GameSetting() {
		if (gamePlayCnt == 0) {
			if (gameLoopCnt < 1) {
				startCutScenes[0].SetActive(true);
			} else {
				startCutScenesFastVer[0].SetActive(true);
			}
		} else if (gamePlayCnt < 5) {
			if (gameLoopCnt < 1) {
				startCutScenes[1].SetActive(true);
			} else {
				startCutScenesFastVer[1].SetActive(true);
			}
		} else if (gamePlayCnt == 5 && gameLoopCnt == 0) {
			gameLoopCnt++;
			bridgeCutScene.SetActive(true);
		} else if (gamePlayCnt == 5 && gameLoopCnt >= 1) {
			gameLoopCnt++;
			endCutScene.SetActive(true);
		}
	}

	void TrollChooseBodyPart() {
		if (isTutorial) {
			tutorialTrollChooseBodyPartScene.SetActive(true);
		} else {
			trollChooseBodyPartScenes[indexes[gamePlayCnt]].SetActive(true);
		}
	}

	void PritevioBootsChooseBodyPart() {
		// A copy, so the swap below leaves the play order untouched.
		int[]	temp			= new int[indexes.Length];
		for (int i=0; i<indexes.Length; i++) {
			temp[i]				= indexes[i];
		}
		// Moves the current round's index into slot 0, so the wrong index drawn from slots 1 and
		// up can never equal it. Example: indexes {2,0,3,1} with gamePlayCnt 2 gives temp
		// {3,0,2,1}, and the wrong index comes from {0,2,1}. At gamePlayCnt 0 the current index
		// already sits in slot 0.
		for (int i=0; i<temp.Length; i++) {
			if (temp[i] == indexes[gamePlayCnt] && gamePlayCnt > 0) {
				int	temp2		= temp[i];
				temp[i]			= temp[0];
				temp[0]			= temp2;
				break;
			}
		}
		
		// The integer maximum is exclusive, so this yields 0 or 1, matching the enum values. The
		// other character always shows the wrong part.
		int		randomIndex		= Random.Range(0, 2);
		if (randomIndex == (int)Characters_112_C2.Pritevio) {
			correctPerson		= characters[(int)Characters_112_C2.Pritevio];
			incorrectPerson		= characters[(int)Characters_112_C2.Boots];
			incorrectIndex		= temp[Random.Range(1, temp.Length)];
			bootsChooseBodyPartScenes[incorrectIndex].SetActive(true);
			// touchInduceEffs[0] follows Pritevio's shown part and [1] follows Boots's. In the
			// tutorial, the correct character's hint keeps its previous position.
			touchInduceEffs[1].transform.position = bootsInduceTouchEffTransforms[incorrectIndex].position;
			if (isTutorial) {
				tutorialPritevioChooseBodyPartScene.SetActive(true);
			} else {
				pritevioChooseBodyPartScenes[indexes[gamePlayCnt]].SetActive(true);
				touchInduceEffs[0].transform.position = pritevioInduceTouchEffTransforms[indexes[gamePlayCnt]].position;
			}
		} else if (randomIndex == (int)Characters_112_C2.Boots) {
			correctPerson		= characters[(int)Characters_112_C2.Boots];
			incorrectPerson		= characters[(int)Characters_112_C2.Pritevio];
			incorrectIndex		= temp[Random.Range(1, temp.Length)];
			pritevioChooseBodyPartScenes[incorrectIndex].SetActive(true);
			touchInduceEffs[0].transform.position = pritevioInduceTouchEffTransforms[incorrectIndex].position;
			if (isTutorial) {
				tutorialBootsChooseBodyPartScene.SetActive(true);
			} else {
				bootsChooseBodyPartScenes[indexes[gamePlayCnt]].SetActive(true);
				touchInduceEffs[1].transform.position = bootsInduceTouchEffTransforms[indexes[gamePlayCnt]].position;
			}
		}

		GameObject		effect;
		effect				= Instantiate(changePoseEffs[0], changePoseEffs[0].transform.position, changePoseEffs[0].transform.rotation) as GameObject;
		effect.SetActive(true);
	}

	void TrollQuery() {
		// The first query scene plays only in the very first round of the first pass.
		if (gamePlayCnt == 0 && gameLoopCnt < 1) {
			trollQueryScenes[0].SetActive(true);
		} else {
			trollQueryScenes[1].SetActive(true);
		}
	}

	void SuccessReactionStep01(GameObject person) {
		// Touch and the idle timer are shut off first, so no second tap or wait scene can start
		// during the reaction. EndCutscene closes a running wait scene, and no error is raised if
		// nothing handles it.
		SetIsTouchDisable();
		checkTime			= float.MaxValue;
		if (isTutorial) {
			tutorialWaitCutScene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
		} else {
			waitCutScenes[indexes[gamePlayCnt]].SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
		}
		for (int i=0; i<characters.Length; i++) {
			characters[i].audio.Stop();
		}

		if (person == characters[(int)Characters_112_C2.Pritevio]) {
			if (isTutorial) {
				tutorialPritevioSuccessCutScenesStep01.SetActive(true);
			} else {
				pritevioSuccessCutScenesStep01[indexes[gamePlayCnt]].SetActive(true);
			}
		} else if (person == characters[(int)Characters_112_C2.Boots]) {
			if (isTutorial) {
				tutorialBootsSuccessCutScenesStep01.SetActive(true);
			} else {
				bootsSuccessCutScenesStep01[indexes[gamePlayCnt]].SetActive(true);
			}
		}

		GameObject	effect;
		effect				= Instantiate(changePoseEffs[1], changePoseEffs[1].transform.position, changePoseEffs[1].transform.rotation) as GameObject;
		effect.SetActive(true);
	}

	void SuccessReactionStep02() {
		successCutScenesStep02[Random.Range(0, successCutScenesStep02.Length)].SetActive(true);
		// This is the only place that advances the round and ends the tutorial. After a fail the
		// counters stay as they are, so the next round reuses the same scene index.
		gamePlayCnt++;
		isTutorial = false;
	}

	void FailReactionStep01(GameObject person) {
		SetIsTouchDisable();
		checkTime			= float.MaxValue;
		if (isTutorial) {
			tutorialWaitCutScene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
		} else {
			waitCutScenes[indexes[gamePlayCnt]].SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
		}
		for (int i=0; i<characters.Length; i++) {
			characters[i].audio.Stop();
		}

		if (person == characters[(int)Characters_112_C2.Pritevio]) {
			// The fail scene is chosen by incorrectIndex because the tapped character is the one
			// showing the wrong part.
			pritevioFailCutScenesStep01[incorrectIndex].SetActive(true);
		} else if (person == characters[(int)Characters_112_C2.Boots]) {
			bootsFailCutScenesStep01[incorrectIndex].SetActive(true);
		}
	}

	void FailReactionStep02() {
		failCutScenesStep02[Random.Range(0, failCutScenesStep02.Length)].SetActive(true);
	}

	void GameReset() {
		// gameLoopCnt and isTutorial are kept, so the restarted pass uses the fast start scenes
		// and skips the tutorial; Start reshuffles indexes.
		gamePlayCnt			= 0;
		StartCoroutine("Start");
	}

	void SetIsTouchEnable() {
		isTouchEnable		= true;
		
		for (int i=0; i<touchInduceEffs.Length; i++) {
			touchInduceEffs[i].SetActive(true);
		}
	}

	void SetIsTouchDisable() {
		isTouchEnable		= false;

		for (int i=0; i<touchInduceEffs.Length; i++) {
			touchInduceEffs[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Arms the idle timer only while touch is enabled, so a call after a tap has no effect.
	/// </summary>
	void SetCheckTimeNow() {
		if (isTouchEnable) {
			checkTime			= Time.time;
		}
	}
}
