/*
 * Runs a minigame in which the player drags each bug in `bugs` onto the `destination` collider to
 * send it out. Each frame, `Update` sends a press to `TouchCheck`, which picks up a bug. A held
 * button goes to `DragCheck`, which tracks whether the pointer is over the destination and moves
 * the bug after a short delay. A release goes to `CheckAnswer`, which chooses `SuccessProcess` or
 * `FailProcess`. `isTouching` and `hitObj` carry the held bug between these calls, `isTouchEnable`
 * gates new grabs, and `checkTime` drives an idle hint once `waitTime` seconds pass.
 */
using UnityEngine;
using System.Collections;

public class KickBugsOutGameCon_S109_C3 : MonoBehaviour {

	public GameObject[] bugs;
	public GameObject destination;
	public GameObject startCutScene;
	public GameObject[] successCutScenes;
	public GameObject[] failCutScenes;
	public GameObject waitCutScene;
	public GameObject[] waitActionPlayers;
	public GameObject endCutScene;
	public GameObject dragInduceEff;
	private GameObject dragInduceEffClone;
	public GameObject dragEff;
	public GameObject guideDestinationLine;
	public GameObject tentDoor;
	public Transform bugOutPosition;
	public AudioSource[] bugDragSounds;
	public AudioSource checkAreaSound;
	/// <summary>
	/// Seconds after touch is enabled before the drag hint effect and the wait cutscene appear.
	/// </summary>
	public float waitTime = 10.0f;

	/// <summary>
	/// Counts bugs sent out; `Start` sets `gamePlayNum` to `bugs.Length`, and reaching it locks
	/// touch input.
	/// </summary>
	private int gamePlayCnt;
	private int gamePlayNum;
	private Vector3 hitObjOriginPos;
	private Quaternion hitObjOriginRot;
	/// <summary>
	/// `isTouching` means a bug is currently held; `isTouchEnable` means a new press may pick one
	/// up.
	/// </summary>
	private bool isTouching;
	private bool isTouchEnable;
	private bool isInCheckArea;
	/// <summary>
	/// `float.MaxValue` turns the idle check off, because `waitTime + float.MaxValue` is never less
	/// than or equal to `Time.time`.
	/// </summary>
	private float checkTime = float.MaxValue;
	/// <summary>
	/// Shared two-slot argument array for `MoveHitObjWithDelay`: the bug and the delay in seconds.
	/// Each coroutine reads both slots before its first yield, so overwriting them on the next
	/// frame is harmless.
	/// </summary>
	private object[] parameters = new object[2];

	public Camera cam;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	private int index;

	// Use this for initialization
	void Start () {
		Input.multiTouchEnabled = false;
		gamePlayCnt = 0;
		gamePlayNum = bugs.Length;
		startCutScene.SetActive(true);
		for (int i=0; i<bugs.Length; i++) {
			// Colliders are switched on so the raycast in `TouchCheck` can pick each bug.
			bugs[i].collider.enabled = true;
			bugs[i].SendMessage("BehaviorStart", SendMessageOptions.DontRequireReceiver);
			Debug.Log(bugs[i].name + " : " + bugs[i].collider.bounds.size);
		}
	}
	
	void OnDisable() {
		for (int i=0; i<bugs.Length; i++) {
			// Stops any running iTween motion on the bugs so they do not keep moving while this
			// controller is disabled.
			iTween.Stop(bugs[i]);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// With touch disabled, a press frame falls through to `DragCheck`, which does nothing
		// unless a bug is already held.
		if (Input.GetMouseButtonDown(0) && isTouchEnable) {
			TouchCheck();
		} else if (Input.GetMouseButton(0)) {
			DragCheck();
		} else if (Input.GetMouseButtonUp(0)) {
			CheckAnswer();
		}
		
		CheckWaitTime();
	}

	private void TouchCheck() {
		isTouching = false;
		hitObj = null;
		ray = cam.ScreenPointToRay(Input.mousePosition);		
		if (Physics.Raycast(ray, out hit, 100.0f)) {
			// Presses while the game is paused (timeScale 0) are ignored.
			if (Time.timeScale == 0) return;
			
			for (index=0; index<bugs.Length; index++) {
				if (hit.transform.gameObject == bugs[index]) {
					isTouching = true;
					destination.SetActive(true);
					dragEff.SetActive(true);
					for (int j=0; j<waitActionPlayers.Length; j++) {
						waitActionPlayers[j].audio.Stop();
					}
					// Grabs are locked and the hint clone destroyed while a bug is held, which
					// also stops the idle timer.
					SetIsTouchDisable();
					SetDragInduceEffDisable();
					if (dragInduceEff.activeSelf) {
						dragInduceEff.SetActive(false);
					}
					// The guide line blinks while the held bug is outside the destination.
					StartCoroutine("OnOffGuideDestinationLines", guideDestinationLine);
					tentDoor.SetActive(false);
					hitObj = hit.transform.gameObject;
					// The held bug's collider is turned off so later raycasts in `DragCheck` and
					// `CheckAnswer` pass through it and can reach the destination behind it.
					hitObj.collider.enabled = false;
					hitObj.audio.Play();
					if (hitObj.transform.FindChild("npc_spider_web")) {
						hitObj.transform.FindChild("npc_spider_web").gameObject.SetActive(false);
					}
					hitObj.SendMessage("BehaviorPause", SendMessageOptions.DontRequireReceiver);
					// The original pose is saved so `FailProcess` can put the bug back exactly.
					hitObjOriginPos = hitObj.transform.position;
					hitObjOriginRot = hitObj.transform.rotation;
					// Faces the held bug by name: ant, ladybug and spider get 270° on x, bee and
					// butterfly get zero rotation, and any other name keeps its rotation.
					switch (hitObj.name) {
					case "npc_ant":
					case "npc_violet_ladybug":
					case "npc_spider":
						hitObj.transform.rotation = Quaternion.Euler(new Vector3(270, 0, 0));
						break;
					case "npc_bee02":
					case "npc_butterfly":
						hitObj.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
						break;
					default:
						break;
					}
					break;
				}
			}
		}
	}

	private void DragCheck() {
		if (isTouching) {
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				if (hit.transform.gameObject == destination) {
					// `isInCheckArea` makes the solid line and the sound fire once per entry
					// rather than every frame.
					if (!isInCheckArea) {
						StopCoroutine("OnOffGuideDestinationLines");
						guideDestinationLine.SetActive(true);
						isInCheckArea = true;
						checkAreaSound.Play();
					}
				} else {
					if (isInCheckArea) {
						isInCheckArea = false;
						StartCoroutine("OnOffGuideDestinationLines", guideDestinationLine);
					}
				}
			} else {
				if (isInCheckArea) {
					isInCheckArea = false;
					StartCoroutine("OnOffGuideDestinationLines", guideDestinationLine);
				}
			}
			
			parameters[0] = hitObj;
			parameters[1] = 0.15f;
			// Every held frame starts another delayed move, so the bug trails the pointer by 0.15
			// seconds while the drag effect follows it at once.
			StartCoroutine("MoveHitObjWithDelay", parameters);
		}
	}

	private void CheckAnswer() {
		if (isTouching) {
			// A release during pause is ignored, and the bug stays held.
			if (Time.timeScale == 0) return;
			
			for (int i=0; i<bugDragSounds.Length; i++) {
				bugDragSounds[i].Stop();
			}
			
			StopCoroutine("OnOffGuideDestinationLines");
			guideDestinationLine.SetActive(false);

			dragEff.SetActive(false);

			// The outcome depends on where the pointer is released, not on where the bug currently
			// sits.
			ray = cam.ScreenPointToRay(Input.mousePosition);		
			if (Physics.Raycast(ray, out hit)) {
				if (hit.transform.gameObject == destination) {
					SuccessProcess();
				} else {
					FailProcess();
				}
			} else {
				FailProcess();
			}
			
			// Cleared only after `SuccessProcess` or `FailProcess`, because both act on `hitObj`.
			isTouching = false;
			destination.SetActive(false);
			hitObj = null;
		}
	}

	private void SuccessProcess() {
		SetIsTouchEnable();
		successCutScenes[Random.Range(0, successCutScenes.Length)].SetActive(true);
		hitObj.SendMessage("BehaviorStop", SendMessageOptions.DontRequireReceiver);
		hitObj.collider.enabled = false;

		// Stops every pending delayed move so none can overwrite the exit tween below.
		StopCoroutine("MoveHitObjWithDelay");

		hitObj.transform.LookAt(bugOutPosition);
		// The bug walks to `bugOutPosition` at speed 2, then iTween calls `SetActivateTentDoor` on
		// this object.
		iTween.MoveTo(hitObj, iTween.Hash("position", bugOutPosition, "speed", 2.0f, "easetype", "linear", "oncompletetarget", gameObject, "oncomplete", "SetActivateTentDoor"));

		gamePlayCnt ++;
		// When the last bug is sent out, touch is locked again, overriding the `SetIsTouchEnable`
		// call above.
		if (gamePlayCnt == gamePlayNum) {
			SetIsTouchDisable();
		}
	}

	private void FailProcess() {
		SetIsTouchEnable();
		tentDoor.SetActive(true);
		failCutScenes[Random.Range(0, failCutScenes.Length)].SetActive(true);
		hitObj.collider.enabled = true;
		hitObj.SendMessage("BehaviorResume", SendMessageOptions.DontRequireReceiver);
		hitObj.transform.position = hitObjOriginPos;
		hitObj.transform.rotation = hitObjOriginRot;
		if (hitObj.transform.FindChild("npc_spider_web")) {
			hitObj.transform.FindChild("npc_spider_web").gameObject.SetActive(true);
		}

		// Without this, a move still waiting out its 0.15 second delay would drag the bug away
		// from its restored spot.
		StopCoroutine("MoveHitObjWithDelay");
	}

	private void SetIsTouchEnable() {		
		isTouchEnable = true;
		checkTime = Time.time;
	}
	
	private void SetIsTouchDisable() {		
		isTouchEnable = false;
		checkTime = float.MaxValue;
	}
	
	private void CheckWaitTime() {
		// Example: with `waitTime` 10 and touch enabled at 3.0 s, the hint appears once when
		// `Time.time` reaches 13.0. Resetting `checkTime` keeps it from repeating until touch is
		// enabled again.
		if (waitTime + checkTime <= Time.time) {
			SetDragInduceEffEnable();
			checkTime = float.MaxValue;
			waitCutScene.SetActive(true);
		}
	}

	private IEnumerator MoveHitObjWithDelay(object[] parameters) {
		GameObject tempHitObj = parameters[0] as GameObject;
		// Uses the screen depth of the bug's starting position, so the pointer maps onto a plane
		// through where the bug began.
		Vector3 tempHitObjPos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam.WorldToScreenPoint(hitObjOriginPos).z));
		float limitYPos = 0;
		
		// Chooses, by held bug name, a minimum height and a drag sound slot. A name not listed
		// keeps minimum 0 and plays no sound.
		switch (hitObj.name) {
		case "npc_ant":
			limitYPos = 0.2f;
			if (!bugDragSounds[0].isPlaying) bugDragSounds[0].Play();
			break;
		case "npc_bee02":
			limitYPos = 0;
			if (!bugDragSounds[1].isPlaying) bugDragSounds[1].Play();
			break;
		case "npc_butterfly":
			limitYPos = 0;
			if (!bugDragSounds[2].isPlaying) bugDragSounds[2].Play();
			break;
		case "npc_spider":
			if (!bugDragSounds[3].isPlaying) bugDragSounds[3].Play();
			limitYPos = 0.15f;
			break;
		case "npc_violet_ladybug":
			limitYPos = 0.05f;
			if (!bugDragSounds[4].isPlaying) bugDragSounds[4].Play();
			break;
		}
		
		// Example: for the ant, a pointer mapped to y 0.05 is raised to 0.2, so the bug never
		// sinks below the ground.
		if (tempHitObjPos.y < limitYPos) {
			tempHitObjPos = new Vector3(tempHitObjPos.x, limitYPos, tempHitObjPos.z);
		}
		dragEff.transform.position = tempHitObjPos;

		yield return new WaitForSeconds((float)parameters[1]);

		tempHitObj.transform.position = tempHitObjPos;
	}

	private void CheckCorrectCnt() {
		// Shows the end cutscene and locks touch once every bug has been sent out.
		if (gamePlayCnt == gamePlayNum) {
			SetIsTouchDisable();
			endCutScene.SetActive(true);
		}
	}

	/// <summary>
	/// Toggles the line every 0.25 s, a half-second blink, until it is stopped by name.
	/// </summary>
	IEnumerator OnOffGuideDestinationLines(GameObject line) {
		while(true) {
			line.SetActive(true);
			yield return new WaitForSeconds(0.25f);
			line.SetActive(false);
			yield return new WaitForSeconds(0.25f);
		}
	}
	
	void SetActivateTentDoor() {
		// The door is shown again only if no other bug was picked up while this one was walking
		// out.
		if (!isTouching) {
			tentDoor.SetActive(true);
		}
	}

	private void SetDragInduceEffEnable() {
		// Keeps at most one hint clone; calls while it exists do nothing.
		if (dragInduceEffClone == null) {
			dragInduceEffClone = Instantiate(dragInduceEff, dragInduceEff.transform.position, dragInduceEff.transform.rotation) as GameObject;
			dragInduceEffClone.SetActive(true);
		}
	}

	private void SetDragInduceEffDisable() {
		if (dragInduceEffClone != null) {
			Destroy(dragInduceEffClone);
		}
	}
}	// end of class
