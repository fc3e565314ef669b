/*
 * Runs a find-the-right-box game. Awake shuffles where the boxes and their effects sit, then shows
 * the start scene. Update raycasts each click while touch is enabled, plays that box's reaction,
 * and branches on the hit object's name. A correct box starts MoveRobotArm, which carries it off
 * and then either re-enables touch or ends the game. A wrong box plays a random fail scene.
 * isTouchEnable and checkTime are shared: enabling touch stamps checkTime, disabling it parks
 * checkTime at float.MaxValue, and PlayWaitScene plays a wait scene after 10 idle seconds.
 */
using UnityEngine;
using System.Collections;

public class ButtonFindGame_E206_W4 : MonoBehaviour {
	public GameObject[] boxes;
	public GameObject robotArm;
	public GameObject startScene;
	public GameObject[] reactionScenes;
	public GameObject[] numBoxTouchfailScenes;
	public GameObject[] buttonBoxTouchfailScenes;
	public GameObject[] waitScenes;
	public GameObject robotArmIdleScene;
	public GameObject robotArmCloseScene;
	public GameObject robotArmOpenScene;
	public GameObject endScene;
	public GameObject[] touchInduceEffs;
	public GameObject[] touchSuccessEffs;
	public Transform boxDisplayPos;
	public Transform boxDropPos;
	public float robotArmSpeed;
	public AudioSource touchActiveSound;
	public AudioSource touchSuccessSound;
	public AudioSource touchFailSound;
	public AudioSource robotArmMoveSound;
	public Camera cam;
	private GameObject currentPlayFailScene;
	private bool isTouchEnable;
	private int gamePlayCnt;
	private int boxIndex;
	private Vector3 robotArmOriginPos;
	private Vector3 robotArmOriginRot;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	/// <summary>
	/// Start time of the idle check. float.MaxValue turns the check off, because checkTime + 10 can
	/// never fall below Time.time.
	/// </summary>
	private float checkTime = float.MaxValue;

	/// <summary>
	/// The robot arm's pose is stored before anything moves, so MoveRobotArm can return the arm
	/// there after each round.
	/// </summary>
	void Awake() {
		robotArmOriginPos = robotArm.transform.position;
		robotArmOriginRot = robotArm.transform.rotation.eulerAngles;
		// 위치 섞기...
		for(int i = 0; i < boxes.Length; ++i) {
			// 섞을 인덱스 두개 뽑기...
			int randA = Random.Range(0, boxes.Length);
			// The two indices may be equal, and then the swap does nothing. Only positions are
			// swapped, never array slots, so index i in reactionScenes and in both effect arrays
			// still belongs to boxes[i].
			int randB = Random.Range(0, boxes.Length);
			// 박스 섞기...
			Vector3 boxPos = boxes[randA].transform.position;
			boxes[randA].transform.position = boxes[randB].transform.position;
			boxes[randB].transform.position = boxPos;
			// 유도 이펙트 섞기...
			boxPos = touchInduceEffs[randA].transform.position;
			// The effects are swapped with the same two indices so each effect stays over its own
			// box. Both effect arrays must be at least as long as boxes.
			touchInduceEffs[randA].transform.position = touchInduceEffs[randB].transform.position;
			touchInduceEffs[randB].transform.position = boxPos;
			// 성공 이펙트 섞기...
			boxPos = touchSuccessEffs[randA].transform.position;
			touchSuccessEffs[randA].transform.position = touchSuccessEffs[randB].transform.position;
			touchSuccessEffs[randB].transform.position = boxPos;
		}
		// 출제...
		startScene.SetActive(true);
	}

	void Update() {
		// A click is ignored while touch is disabled, but the idle check at the end of Update
		// still runs on every frame.
		if(Input.GetMouseButtonDown(0) && isTouchEnable) {
			// 마우스 클릭시...
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)) {
				// hit된 오브젝트 등록...
				hitObj = hit.transform.gameObject;
				// This is a linear search. When the hit object is not in boxes, boxIndex ends at
				// boxes.Length and no reaction plays.
				for(boxIndex = 0; boxIndex < boxes.Length; ++boxIndex) {
					if(hitObj == boxes[boxIndex]) {
						break;
					}
				}
				// 박스 반응...
				if(boxIndex < boxes.Length) {
					reactionScenes[boxIndex].SetActive(true);
				}
				// 정답인 경우...
				if(hitObj.name.Contains("alphabet_box")) {
					// 클릭 불가능...
					SetIsTouchDisable();
					// 유도 이펙트 끄기...
					SetInduceEffsDisable();
					// 대기 씬 중지...
					StopWaitScene();
					// 성공 이펙트...
					touchSuccessEffs[boxIndex].SetActive(true);
					// 성공 사운드...
					touchSuccessSound.Play();
					// 클램프로 이동 시작...
					StartCoroutine("MoveRobotArm", boxes[boxIndex]);
				}
				// 오답인 경우...
				else if(hitObj.name.Contains("fail_box")) {
					// 실패 씬이 재생 중이면 못하게...
					if(currentPlayFailScene != null && currentPlayFailScene.activeSelf) {
						// While a fail scene is still active, a wrong click does nothing at all.
						// It also returns before PlayWaitScene for that frame.
						return;
					}
					// 버튼 종류에 따라...
					if(hitObj.name.Contains("Button")) {
						// A fail box whose name contains "Button" draws from the button fail
						// scenes. Any other fail box draws from the number fail scenes.
						currentPlayFailScene = buttonBoxTouchfailScenes[Random.Range(0, buttonBoxTouchfailScenes.Length)];
						currentPlayFailScene.SetActive(true);
					}
					else {
						currentPlayFailScene = numBoxTouchfailScenes[Random.Range(0, numBoxTouchfailScenes.Length)];
						currentPlayFailScene.SetActive(true);
					}
					// 실패 사운드...
					touchFailSound.Play();
					// 클릭 불가능...
					SetIsTouchDisable();
					// 유도 이펙트 끄기...
					SetInduceEffsDisable();
					// 대기 씬 중지...
					StopWaitScene();
				}
			}
		}
		// 터치 대기 체크...
		PlayWaitScene();
	}

	/// <summary>
	/// Each leg starts an iTween move at robotArmSpeed, then waits distance / speed seconds plus
	/// one frame so the tween can finish before the next leg. For example, 1.6 units at speed 0.8
	/// waits 2 s. The 0.08 offset along the arm's right side sets where the arm stops next to the
	/// box.
	/// </summary>
	IEnumerator MoveRobotArm(GameObject box) {
		// 박스 앞에...
		Vector3 movePos = new Vector3(box.transform.position.x, robotArm.transform.position.y, box.transform.position.z) + robotArm.transform.right * 0.08f;
		iTween.MoveTo(robotArm, iTween.Hash("position", movePos, "speed", robotArmSpeed));
		robotArmMoveSound.Play();
		yield return new WaitForSeconds(Vector3.Distance(robotArm.transform.position, movePos) / robotArmSpeed);
		yield return null;

		// 박스보다 위에...
		movePos = box.transform.position + Vector3.up * box.collider.bounds.size.y + robotArm.transform.right * 0.08f;
		iTween.MoveTo(robotArm, iTween.Hash("position", movePos, "speed", robotArmSpeed));
		robotArmMoveSound.Play();
		yield return new WaitForSeconds(Vector3.Distance(robotArm.transform.position, movePos) / robotArmSpeed);
		yield return null;

		// 클램프 닫힘...
		robotArmCloseScene.SetActive(true);
		// A fixed 3 s wait gives the clamp-close scene time to play before the box is attached.
		yield return new WaitForSeconds(3.0f);

		// 박스 잡음...
		box.transform.parent = robotArm.transform;

		// 원래 높이까지 이동...
		movePos = new Vector3(box.transform.position.x, robotArmOriginPos.y, box.transform.position.z);
		// Parenting the box makes it follow the arm. This leg keeps x and z and returns to the
		// arm's original height.
		iTween.MoveTo(robotArm, iTween.Hash("position", movePos, "speed", robotArmSpeed));
		robotArmMoveSound.Play();
		yield return new WaitForSeconds(Vector3.Distance(robotArm.transform.position, movePos) / robotArmSpeed);
		yield return null;

		// 회전하하며 가운데로 이동...
		movePos = boxDisplayPos.position;
		iTween.MoveTo(robotArm, iTween.Hash("position", movePos, "speed", robotArmSpeed));
		// The arm turns to the camera's yaw. The turn takes the same time as the move, so both end
		// together.
		iTween.RotateTo(robotArm, iTween.Hash("rotation",
				new Vector3(robotArm.transform.rotation.eulerAngles.x, cam.transform.rotation.eulerAngles.y, robotArm.transform.rotation.eulerAngles.z),
				"time", Vector3.Distance(robotArm.transform.position, movePos) / robotArmSpeed));
		robotArmMoveSound.Play();
		yield return new WaitForSeconds(Vector3.Distance(robotArm.transform.position, movePos) / robotArmSpeed);
		yield return null;

		// 떨어지는 곳까지 이동...
		movePos = boxDropPos.position;
		// The drop leg moves at double speed, and its wait uses that same doubled speed.
		iTween.MoveTo(robotArm, iTween.Hash("position", movePos, "speed", robotArmSpeed * 2.0f));
		robotArmMoveSound.Play();
		yield return new WaitForSeconds(Vector3.Distance(robotArm.transform.position, movePos) / (robotArmSpeed * 2.0f));
		yield return null;

		// 로봇 팔 원위치하고...
		robotArmIdleScene.SetActive(true);
		// Unparenting leaves the box at the drop point while the arm goes home.
		box.transform.parent = null;
		movePos = robotArmOriginPos;
		iTween.MoveTo(robotArm, iTween.Hash("position", movePos, "speed", robotArmSpeed * 2.0f));
		iTween.RotateTo(robotArm, iTween.Hash("rotation", robotArmOriginRot,
				"time", Vector3.Distance(robotArm.transform.position, movePos) / (robotArmSpeed * 2.0f)));
		robotArmMoveSound.Play();
		yield return new WaitForSeconds(Vector3.Distance(robotArm.transform.position, movePos) / (robotArmSpeed * 2.0f));
		yield return null;
		robotArmMoveSound.Stop();

		// 박스 제거...
		box.SetActive(false);

		// 게임 횟수 증가...
		gamePlayCnt++;

		// 전부 플레이하지 않았으면...
		if(gamePlayCnt < 5) {
			// 터치 유효함...
			SetIsTouchEnable();
		}
		else {
			// 끝 씬 재생...
			endScene.SetActive(true);
			// 게임 끔...
			this.gameObject.SetActive(false);
		}
	}

	void SetInduceEffsEnable() {
		for(int i = 0; i < boxes.Length; ++i) {
			// Only boxes that are still active get their hint effect back, so boxes already
			// carried away stay unhinted.
			if(boxes[i].activeSelf) {
				touchInduceEffs[i].SetActive(true);
			}
		}
	}

	void SetInduceEffsDisable() {
		for(int i = 0; i < boxes.Length; ++i) {
			touchInduceEffs[i].SetActive(false);
		}
	}

	void SetIsTouchEnable() {
		// 활성 사운드...
		touchActiveSound.Play();
		// 터치 유효함...
		isTouchEnable = true;
		// 유도 이펙트 다시 킴...
		SetInduceEffsEnable();
		// 터치 대기 체크 시각 최신화...
		SetCheckTimeNow();
	}

	void SetIsTouchDisable() {
		// 터치 유효하지 않음...
		isTouchEnable = false;
		// 터치 대기 체크 시각 10년 후로...
		SetCheckTimeFloatMax();
	}

	void SetCheckTimeNow() {
		checkTime = Time.time;
	}

	void SetCheckTimeFloatMax() {
		checkTime = float.MaxValue;
	}

	/// <summary>
	/// This fires once per enabled period, because it resets checkTime to MaxValue. For example, if
	/// touch is enabled at 12 s, a random wait scene starts on the first frame after 22 s.
	/// </summary>
	void PlayWaitScene() {
		if(checkTime + 10.0f < Time.time) {
			SetCheckTimeFloatMax();
			waitScenes[Random.Range(0, waitScenes.Length)].SetActive(true);
		}
	}

	/// <summary>
	/// Only the first active wait scene is stopped. The audio of each actor in its steps is stopped
	/// before EndCutscene is sent.
	/// </summary>
	void StopWaitScene() {
		foreach(GameObject scene in waitScenes) {
			if(scene.activeSelf) {
				foreach(CutsceneStep step in scene.GetComponent<CutsceneMgr>().steps) {
					if(step.actor) {
						step.actor.audio.Stop();
					}
				}
				scene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
				break;
			}
		}
	}
}
