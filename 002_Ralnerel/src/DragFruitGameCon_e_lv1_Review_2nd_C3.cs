/*
 * Drives three fruit-linking rounds followed by icons riding along a path. GameSetting uses
 * playCnt to choose which fruit set, barricades and cutscenes are live. Update tracks a drag:
 * every raycast hit is appended to touchedFruits. Fruits hit in their array order grow, while
 * touching a CollisionBox-tagged object, or releasing with the wrong order or count, fails the
 * stroke. A correct stroke plays completion effects, increments playCnt and disables touch.
 * MoveIcons and SortIcons move iconsParent along path.forms using currentPathIndexes and
 * lastPathIndexes, chained through iTween callbacks to PlayFruitEndScene, GameSetting and, after
 * the last round, EndGame.
 */
using UnityEngine;
using System.Collections;

public class DragFruitGameCon_e_lv1_Review_2nd_C3 : MonoBehaviour {
	public GameObject[] icons;
	public GameObject[] iconsParent;
	public GameObject[] apples;
	public GameObject[] kiwi;
	public GameObject[] oranges;
	public GameObject[] snakes;

	public GameObject[] barricades_Apple;
	public GameObject[] barricades_Kiwi;
	public GameObject[] barricades_Orange;
	public GameObject startScene;
	public GameObject[] waitScenes;
	public GameObject endScene;
	public GameObject startScene_Apple;
	public GameObject startScene_Kiwi;
	public GameObject startScene_Orange;
	public GameObject[] successScenes_Apple;
	public GameObject[] successScenes_Kiwi;
	public GameObject[] successScenes_Orange;
	public GameObject failScene_Apple;
	public GameObject failScene_Kiwi;
	public GameObject failScene_Orange;
	public GameObject snakeAction;
	public GameObject endScene_Apple;
	public GameObject endScene_Kiwi;
	public GameObject endScene_Orange;
	public GameObject[] drawingCompleteEffs;
	public GameObject drawInduceEff;
	public GameObject drawingEff;

	public float iconMoveSpeed = 1.0f;

	public LcPath path;
	public Transform camOriginTransform;

	public AudioSource drawingSound;
	public AudioSource drawingCompleteSound;
	public AudioSource successSound;
	public AudioSource failSound;
	public AudioSource rideSound;
	public AudioSource fruitScaleSound;

	/// <summary>
	/// One resting scale per round, indexed by playCnt.
	/// </summary>
	public Vector3[] fruitsOriginScale;

	/// <summary>
	/// Per-icon indices into path.forms: where each icon last stopped (lastPathIndexes) and where
	/// it is headed (currentPathIndexes).
	/// </summary>
	public int[] lastPathIndexes;
	public int[] currentPathIndexes;

	public Camera cam;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	private GameObject[] fruits;

	private GameObject startScene_Fruit;
	private GameObject[] successScenes_Fruit;
	private GameObject failScene_Fruit;
	private GameObject endScene_Fruit;
	private GameObject drawInduceEffClone;

	private bool isTouchEnable;
	private bool isDrag;
	/// <summary>
	/// Stays true while every fruit hit so far sits in its own order slot; it is cleared on the
	/// first out-of-order hit and reset on release.
	/// </summary>
	private bool isLinkable = true;

	private int playCnt;

	private float checkTime = float.MaxValue;
	private float cameraOriginSize;

	/// <summary>
	/// Every object the drag ray hits, in hit order. Non-CollisionBox hits get their collider
	/// disabled, so each is recorded once, and every path that ends a stroke re-enables all listed
	/// colliders.
	/// </summary>
	private ArrayList touchedFruits = new ArrayList();

	void Start() {
		// Keeps a single touch, so the mouse-button calls follow one finger.
		Input.multiTouchEnabled = false;
		cameraOriginSize = cam.orthographicSize;
		
		lastPathIndexes = new int[icons.Length];
		
		for(int i = 0; i < icons.Length; i++) {
			// currentPathIndexes must have at least icons.Length entries.
			lastPathIndexes[i] = currentPathIndexes[i];
		}

		startScene.SetActive(true);

		iconsParent[0].SendMessage("RotatePingPongStart", SendMessageOptions.DontRequireReceiver);
		iconsParent[1].SendMessage("RotatePingPongStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void Update() {
		// A press only arms the drag; raycasting starts on the following held frames.
		if(Input.GetMouseButtonDown(0) && isTouchEnable) {
			isDrag = true;
		}
		else if(Input.GetMouseButton(0) && isTouchEnable && isDrag) {
			if(!drawingSound.isPlaying) {
				drawingSound.Play();
			}

			if(!drawingEff.activeSelf) {
				drawingEff.SetActive(true);
			}
			
			// Reuses the effect's current screen depth, so it follows the finger without changing
			// distance from the camera.
			drawingEff.transform.position = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam.WorldToScreenPoint(drawingEff.transform.position).z));

			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit)) {
				hitObj = hit.transform.gameObject;


				// Added before the tag check, so CollisionBox hits also land in the list and are
				// handled by the fail loop below.
				touchedFruits.Add(hitObj);
				
				if(hitObj.tag != "CollisionBox") {
					hitObj.collider.enabled = false;

					for(int i = 0; i < fruits.Length; i++) {
						if(hitObj == fruits[i]) {
							// Touching any fruit cancels running wait, start, success and fail
							// cutscenes and stops the idle timer.
							StopPlayScene(waitScenes);
							StopPlayScene(startScene_Fruit);
							StopPlayScene(successScenes_Fruit);
							StopPlayScene(failScene_Fruit);
							SetCheckTimeFloatMax();

							// Example with apples {A,B,C}: hitting A then B gives touchedFruits
							// [A,B], and B (i=1) matches slot 1, so it grows. Hitting C first
							// gives i=2 with Count 1, so isLinkable turns false and nothing else
							// grows this stroke. Any earlier non-fruit hit also shifts the slots.
							if(isLinkable == true && i < touchedFruits.Count && fruits[i] == touchedFruits[i]) {
								fruits[i].transform.localScale = fruitsOriginScale[playCnt] * 1.3f;
								fruitScaleSound.Play();

							}
							else {
								isLinkable = false;
							}

							break;
						}
					}
				}
				
				else {
					// A CollisionBox hit fails the stroke at once; isDrag is cleared, so the rest
					// of this press is ignored until a new press.
					for(int i = 0; i < fruits.Length; i++) {
						fruits[i].transform.localScale = fruitsOriginScale[playCnt];
					}

					GameObject touched = null;
					
					for(int i = 0; i < touchedFruits.Count; i++) {
						touched = (GameObject) touchedFruits[i];
						touched.collider.enabled = true;
						
						if(touched.tag == "CollisionBox") {
							if(!failScene_Fruit.activeSelf) {
								failScene_Fruit.SetActive(true);
							}
						}
					}

					// The snake reaction plays only when the blocking object is named npc_snake.
					if(hitObj.name == "npc_snake") {
						if(!snakeAction.activeSelf) {
							snakeAction.SetActive(true);
						}
					}
					
					failSound.Play();
					SetCheckTimeNow();
					touchedFruits.Clear();
					isDrag = false;
				}
			}
		}
		
		else if(Input.GetMouseButtonUp(0) && isTouchEnable && isDrag) {
			drawingEff.SetActive(false);
			// More than one hit removes the draw hint.
			if(touchedFruits.Count > 1) {
				OffDrawInduceEff();
			}

			for(int i = 0; i < fruits.Length; i++) {
				fruits[i].transform.localScale = fruitsOriginScale[playCnt];
			}

			// Success needs exactly fruits.Length hits, each in its own slot. A,B,C gives
			// successCnt 3, while an extra hit on a non-fruit object makes Count 4 and fails.
			if(fruits.Length == touchedFruits.Count) {
				int successCnt = 0; 

				for(int i = 0; i < fruits.Length; i++) {
					if(fruits[i] == touchedFruits[i]) {
						successCnt++;
					}
				}

				if(successCnt == fruits.Length) {
					for(int i = 0; i < touchedFruits.Count; i++) {
						GameObject fruit = (GameObject) touchedFruits[i];
						fruit.SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
						fruit.collider.enabled = true;
					}
					
					drawingCompleteEffs[playCnt].SetActive(true);
					// icons needs at least playCnt+3 entries, so 5 for the third round.
					iTween.ScaleTo(icons[playCnt + 2], iTween.Hash("scale", (Vector3.one * 0.07f), "time", 1.0f));
					
					// successScenes_Fruit still refers to the round just finished, because it is
					// only swapped when GameSetting runs.
					playCnt += 1;
					
					drawingCompleteSound.Play();
					successSound.Play();
					touchedFruits.Clear();
					// Touch remains off until GameSetting turns it back on for the next round.
					SetTouchDisable();

					successScenes_Fruit[Random.Range(0, successScenes_Fruit.Length)].SetActive(true);
				}

				else {
					GameObject touched = null;
					
					for(int i = 0; i < touchedFruits.Count; i++) {
						touched = (GameObject) touchedFruits[i];
						touched.collider.enabled = true;
						
						if(touched.tag == "CollisionBox") {
							if(!failScene_Fruit.activeSelf) {
								failScene_Fruit.SetActive(true);
							}
						}
					}
					
					failSound.Play();
					SetCheckTimeNow();
					touchedFruits.Clear();
				}
			}

			else {
				// Released with too few or too many hits.
				GameObject touched = null;
				
				for(int i = 0; i < touchedFruits.Count; i++) {
					touched = (GameObject) touchedFruits[i];
					touched.collider.enabled = true;
					
					if(touched.tag == "CollisionBox") {
						if(!failScene_Fruit.activeSelf) {
							failScene_Fruit.SetActive(true);
						}
					}
				}
				
				failSound.Play();
				SetCheckTimeNow();
				touchedFruits.Clear();
			}

			isDrag = false;
			isLinkable = true;
		}

		// Runs every frame, whatever the input.
		PlayWaitScene();
	}

	/// <summary>
	/// All barricades are disabled first, and then only the current round's set is enabled. For
	/// playCnt 3, each iconsParent entry follows the rest of path.forms at double speed and calls
	/// EndGame, returning before touch is re-enabled.
	/// </summary>
	void GameSetting() {
		for(int i = 0; i < barricades_Apple.Length; i++) {
			barricades_Apple[i].collider.enabled = false;
		}

		for(int i = 0; i < barricades_Kiwi.Length; i++) {
			barricades_Kiwi[i].collider.enabled = false;
		}

		for(int i = 0; i < barricades_Orange.Length; i++) {
			barricades_Orange[i].collider.enabled = false;
		}

		switch(playCnt) {
		case 0:
			for(int i = 0; i < barricades_Apple.Length; i++) {
				barricades_Apple[i].collider.enabled = true;
			}

			fruits = apples;
			startScene_Fruit = startScene_Apple;
			successScenes_Fruit = successScenes_Apple;
			failScene_Fruit = failScene_Apple;
			endScene_Fruit = endScene_Apple;
			
			break;
		
		case 1:
			for(int i = 0; i < barricades_Kiwi.Length; i++) {
				barricades_Kiwi[i].collider.enabled = true;
			}

			fruits = kiwi;
			startScene_Fruit = startScene_Kiwi;
			successScenes_Fruit = successScenes_Kiwi;
			failScene_Fruit = failScene_Kiwi;
			endScene_Fruit = endScene_Kiwi;
			
			break;
		
		case 2:
			for(int i = 0; i < barricades_Orange.Length; i++) {
				barricades_Orange[i].collider.enabled = true;
			}

			fruits = oranges;
			startScene_Fruit = startScene_Orange;
			successScenes_Fruit = successScenes_Orange;
			failScene_Fruit = failScene_Orange;
			endScene_Fruit = endScene_Orange;
			
			break;
		
		case 3:
			for(int i = 0; i < iconsParent.Length; i++) {
				// Points after the icon's current index to the path's end: with 20 forms and index
				// 15, the path is points 16..19 (4 points).
				Vector3[] movePath = new Vector3[path.forms.Length - 1 - currentPathIndexes[i]];
				
				for(int j = 0; j < movePath.Length; j++) {
					movePath[j] = new Vector3(path.forms[currentPathIndexes[i] + j + 1].position.x, path.forms[currentPathIndexes[i] + j + 1].position.y, iconsParent[i].transform.position.z);
				}

				iTween.MoveTo(iconsParent[i], iTween.Hash("path", movePath, "speed", iconMoveSpeed * 2.0f, "easetype", iTween.EaseType.linear, "oncomplete", "EndGame", "oncompleteparams", i, "oncompletetarget", gameObject));
			}
			
			return;
		}
		
		startScene_Fruit.SetActive(true);
		SetCheckTimeNow();
		SetTouchEnable();
	}
	
	void PlayWaitScene() {
		// Fixed 10 s idle window; afterwards checkTime becomes float.MaxValue, so a wait scene
		// plays once until the timer is restarted.
		if(checkTime + 10.0f < Time.time) {
			waitScenes[Random.Range(0, waitScenes.Length)].SetActive(true);
			SetCheckTimeFloatMax();
		}
	}
	
	/// <summary>
	/// Stops only the first active scene: it silences each step actor's audio and then ends the
	/// cutscene. Each scene needs a CutsceneMgr component.
	/// </summary>
	void StopPlayScene(GameObject[] scenes) {
		foreach(GameObject scene in scenes) {
			if(scene.activeSelf) {
				foreach(CutsceneStep step in scene.GetComponent <CutsceneMgr>().steps) {
					step.actor.audio.Stop();
				}
				
				scene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
				
				break;
			}
		}
	}

	void StopPlayScene(GameObject scene) {
		if(scene.activeSelf) {
			foreach(CutsceneStep step in scene.GetComponent <CutsceneMgr>().steps) {
				step.actor.audio.Stop();
			}
			
			scene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Moves the first playCnt+1 icons behind the icon at index playCnt+1, each to one slot less
	/// than the one ahead.
	/// </summary>
	void MoveIcons() {
		icons[0].collider.enabled = true;

		// For round 1, the path points run from lastPathIndexes up to currentPathIndexes,
		// both included.
		if(playCnt == 1) { 
			for(int i = 0; i < playCnt + 1; i++) {
				// If currentPathIndexes[2] is 10, icon 0 targets 9 and icon 1 targets 8.
				currentPathIndexes[i] = (currentPathIndexes[playCnt + 1] - 1) - i;

				// With lastPathIndexes[0] at 5 and a target of 9, this makes 5 points, 5..9.
				Vector3[] movePath = new Vector3[currentPathIndexes[i] - lastPathIndexes[i] + 1];
				
				for(int j = 0; j < movePath.Length; j++) {
					movePath[j] = new Vector3(path.forms[lastPathIndexes[i] + j].position.x, path.forms[lastPathIndexes[i] + j].position.y, iconsParent[i].transform.position.z);
				}

				// A one-point move is sent as a plain position rather than a path.
				if(movePath.Length == 1) {
					iTween.MoveTo(iconsParent[i], iTween.Hash("position", movePath[0], "speed", iconMoveSpeed, "easetype", iTween.EaseType.linear, "oncomplete", "PlayFruitEndScene", "oncompleteparams", i, "oncompletetarget", gameObject));
				} 

				else {
					iTween.MoveTo(iconsParent[i], iTween.Hash("path", movePath, "speed", iconMoveSpeed, "easetype", iTween.EaseType.linear, "oncomplete", "PlayFruitEndScene", "oncompleteparams", i, "oncompletetarget", gameObject));
				}
				
				// Stored so the next move starts from this stop.
				lastPathIndexes[i] = currentPathIndexes[i];
			}
		}

		else {
			// Captured before the loop because the loop overwrites currentPathIndexes[0].
			int firstIndex = currentPathIndexes[0];

			for(int i = 0; i < playCnt + 1; i++) {
				// Shifts every icon by the same amount, currentPathIndexes[playCnt+1] - firstIndex
				// - 1, keeping their spacing. For [9,8,15] with playCnt 1, the offset 5 gives 14
				// and 13.
				currentPathIndexes[i] = currentPathIndexes[playCnt + 1] - firstIndex + currentPathIndexes[i] - 1;

				// Starts after the last stop: last 9 and target 14 give points 10..14.
				Vector3[] movePath = new Vector3[currentPathIndexes[i] - lastPathIndexes[i]];
				
				for(int j = 0; j < movePath.Length; j++) {
					movePath[j] = new Vector3(path.forms[lastPathIndexes[i] + 1 + j].position.x, path.forms[lastPathIndexes[i] + 1 + j].position.y, iconsParent[i].transform.position.z);
				}

				if(movePath.Length == 1) {
					iTween.MoveTo(iconsParent[i], iTween.Hash("position", movePath[0], "speed", iconMoveSpeed, "easetype", iTween.EaseType.linear, "oncomplete", "PlayFruitEndScene", "oncompleteparams", i, "oncompletetarget", gameObject));
				} 

				else {
					iTween.MoveTo(iconsParent[i], iTween.Hash("path", movePath, "speed", iconMoveSpeed, "easetype", iTween.EaseType.linear, "oncomplete", "PlayFruitEndScene", "oncompleteparams", i, "oncompletetarget", gameObject));
				}
				
				lastPathIndexes[i] = currentPathIndexes[i];
			}
		}
	}
	
	/// <summary>
	/// Returns the camera to its origin position and size over 1 s. It then moves icon 0 one point
	/// forward and packs the others one point behind each other: with currentPathIndexes[0] 14 and
	/// playCnt 1, the targets are 15, 14 and 13.
	/// </summary>
	void SortIcons() {
		iTween.MoveTo(cam.gameObject, iTween.Hash("position", camOriginTransform.position, "time", 1.0f, "easetype", iTween.EaseType.linear));
		iTween.ValueTo(cam.gameObject, iTween.Hash("from", cam.orthographicSize, "to", cameraOriginSize, "time", 1.0f, "onupdate", "ChangeCameraSize", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));


		icons[0].collider.enabled = false;

		for(int i = 0; i < playCnt + 2; i++) {
			if(i == 0) {
				lastPathIndexes[0]++;
				currentPathIndexes[0]++;
			}
			
			currentPathIndexes[i] = currentPathIndexes[0] - i;

			if(i != playCnt + 1) {
				iTween.MoveTo(iconsParent[i], iTween.Hash("position", path.forms[currentPathIndexes[i]], "speed", iconMoveSpeed, "easetype", iTween.EaseType.linear));
			}

			else {
				// The newly added icon walks back from just behind icon 0 to its slot (points 14
				// and 13 in the example), and its arrival calls GameSetting.
				Vector3[] movePath = new Vector3[i];

				for(int j = 0; j < movePath.Length; j++) {
					movePath[j] = new Vector3(path.forms[currentPathIndexes[0] - j - 1].position.x, path.forms[currentPathIndexes[0] - j - 1].position.y, iconsParent[i].transform.position.z);
				}

				iTween.MoveTo(iconsParent[i], iTween.Hash("path", movePath, "speed", iconMoveSpeed, "easetype", iTween.EaseType.linear, "oncomplete", "GameSetting", "oncompletetarget", gameObject));
			}

			lastPathIndexes[i] = currentPathIndexes[i];
		}
	}

	/// <summary>
	/// Acts only on the callback from icon playCnt, the last one MoveIcons moves. It then focuses
	/// the camera on the next icon at half the original size (5 becomes 2.5) and starts that icon's
	/// rotation.
	/// </summary>
	void PlayFruitEndScene(int index) {
		if(index == playCnt) {
			iTween.MoveTo(cam.gameObject, iTween.Hash("position", (new Vector3(iconsParent[index + 1].transform.position.x, iconsParent[index + 1].transform.position.y, cam.transform.position.z)), "time", 1.0f, "easetype", iTween.EaseType.linear));
			iTween.ValueTo(cam.gameObject, iTween.Hash("from", cameraOriginSize, "to", cameraOriginSize / 2, "time", 1.0f, "onupdate", "ChangeCameraSize", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));
			iconsParent[index + 1].SendMessage("RotatePingPongStart", SendMessageOptions.DontRequireReceiver);
			endScene_Fruit.SetActive(true);
		}
	}

	/// <summary>
	/// Receives each value iTween produces for the camera zoom.
	/// </summary>
	void ChangeCameraSize(float size) {
		cam.orthographicSize = size;
	}

	/// <summary>
	/// Each icon hides when it reaches the end of the path; the final end scene waits for the icon
	/// with the highest index.
	/// </summary>
	void EndGame(int index) {
		iconsParent[index].SendMessage("RotatePingPongStop", SendMessageOptions.DontRequireReceiver);
		iconsParent[index].SetActive(false);

		rideSound.Play();
		
		if(index == iconsParent.Length -1) {
			endScene.SetActive(true);
		}
	}

	void OnDrawInduceEff() {
		// At most one hint clone exists; repeated calls do nothing while it is alive.
		if(drawInduceEffClone == null) {
			drawInduceEffClone = Instantiate(drawInduceEff, drawInduceEff.transform.position, drawInduceEff.transform.rotation) as GameObject;
			drawInduceEffClone.SetActive(true);
		}
	}

	void OffDrawInduceEff() {
		if(drawInduceEffClone != null) {
			Destroy(drawInduceEffClone);
		}
	}

	void SetTouchEnable() {
		isTouchEnable = true;
	}
	
	void SetTouchDisable() {
		isTouchEnable = false;
	}
	

	void SetCheckTimeNow() {
		checkTime = Time.time;
	}
	
	void SetCheckTimeFloatMax() {
		checkTime = float.MaxValue;		
	}
}
