/*
 * Runs a two-phase touch game. In the first phase the player holds a shower object for more than a
 * second, and the animal mapped to it through randomNum is sent bubble and then twinkle effects.
 * After four completed holds, bTurn turns false. In the second phase, tapping rightObj plays the
 * success sequence, while any other animal shows its fail scene. Update routes taps to ClickCheck,
 * idle prompts to TimeCheck and hold timing to ClickTimeCheck, each gated by its own flag.
 */
using UnityEngine;

public class touchManager_117C3 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	private GameObject clone;
	private bool bClickCheck;
	private int hitNum;
	private int bClickCnt;
	private Vector3[] animalPos = new Vector3[4];
	private bool bTurn = true;
	/// <summary>
	/// randomNum[i] is the position slot given to animal i, and it is also the shower that affects
	/// that animal; it holds each of 0 to 3 once.
	/// </summary>
	private int[] randomNum = new int[4];
	/// <summary>
	/// Hold time per shower; it is reset only when a hold completes, so short holds add up.
	/// </summary>
	private float[] clickTime = new float[4];
	private float limitTime;

	public Camera cam;
	public bool bStart;
	public bool bTime;
	public float waitTime;
	public float dogMoveTime = 1.5f;
	public Transform puppyPos;
	public GameObject[] showerObj;
	public GameObject[] animalObj;
	public GameObject rightObj;
	public GameObject successEff;
	public GameObject[] waterEff;
	public GameObject[] bubbleEff;
	public GameObject[] twinkleEff;
	public GameObject[] guideHand;
	public GameObject[] guideCircle;
	public GameObject[] animalTouchEff;
	public GameObject SuccessActionScene;
	public GameObject[] FailActionScene;
	public GameObject secondGuide;
	public GameObject firstWaitDialog;
	public GameObject secondWaitDialog;
	public GameObject successDialog;
	public GameObject failDialog;
	public GameObject nowStep;
	public GameObject nextStep;
	public GameObject waterSE;
	public AudioSource clickSE;
	public AudioSource appearSE;

	void Start() {
		limitTime = waitTime;

		// This loops over guideHand but indexes animalObj and the four-entry animalPos, so
		// guideHand may not be longer than either of them.
		for(int i = 0; i < guideHand.Length; i++) {
			guideHand[i].SendMessage("ShowObject", SendMessageOptions.DontRequireReceiver);
			animalPos[i] = animalObj[i].transform.position;
		}

		SetRandomNum();
	}

	void Update() {
		if(bStart) {
			ClickCheck();			
		}

		if(bTime) {
			TimeCheck();
		}

		if(bClickCheck) {
			ClickTimeCheck();
		}
	}
	
	void SetRandomNum() {
		for(int i = 0; i < randomNum.Length; i++) {
			// When a value is already used, i steps back and the entry is redrawn until it is new.
			// Example: after 2 and 0, a third draw of 2 or 0 repeats until 3 or 1 comes up.
			randomNum[i] = Random.Range(0, 4);

			for(int j = 0; j < i; j++) {
				if(randomNum[i] == randomNum[j]) {
					i--;
					break;
				}
			}
		}

		SetAnimalPos();
	}

	void SetAnimalPos() {
		for(int i = 0; i < animalObj.Length; i++) {
			// Only x is taken from the slot, so each animal keeps its own y and z. Example: with
			// randomNum {2,0,3,1}, animal 0 moves to the start x of animal 2.
			animalObj[i].transform.position = new Vector3(animalPos[randomNum[i]].x, animalObj[i].transform.position.y, animalObj[i].transform.position.z);
		}
	}

	void ClickCheck() {
		ray = cam.ScreenPointToRay(Input.mousePosition);

		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100)) {
			for(int i = 0; i < showerObj.Length; i++) {
				// Pressing a shower starts a hold: the idle timer pauses, water shows, and
				// ScaleToEnable goes to the bubble of the animal whose slot equals this shower.
				if(hit.transform.gameObject == showerObj[i]) {
					limitTime = waitTime;

					bClickCheck = true;
					bTime = false;

					hitNum = i;
					hitObj = hit.transform.gameObject;

					waterEff[hitNum].SetActive(true);
					waterSE.SetActive(true);

					for(int j = 0; j < guideHand.Length; j++) {
						guideHand[j].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

						if(j != hitNum) {
							guideCircle[j].SetActive(false);
						}

						if(randomNum[j] == hitNum) {
							bubbleEff[j].SendMessage("ScaleToEnable", SendMessageOptions.DontRequireReceiver);
						}
					}
				}

				// Tapping an animal only records it and sends ShowDisable to its slot's touch
				// effect; the outcome is decided on release.
				if(hit.transform.gameObject == animalObj[i]) {
					appearSE.Play();

					limitTime = waitTime;

					hitNum = i;
					hitObj = hit.transform.gameObject;

					animalTouchEff[randomNum[i]].SendMessage("ShowDisable", SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		if(Input.GetMouseButtonUp(0) && hitObj != null) {
			// In the shower phase, releasing before the hold completes cancels it: water and
			// bubble stop, and the idle timer resumes.
			if(bTurn) {
				bTime = true;

				bClickCheck = false;

				waterEff[hitNum].SetActive(false);
				waterSE.SetActive(false);

				for(int i = 0; i < randomNum.Length; i++) {
					if(randomNum[i] == hitNum) {
						bubbleEff[i].SendMessage("ScaleToDisable", SendMessageOptions.DontRequireReceiver);
					}
				}

				hitObj = null;
			} else {
				// In the animal phase the release decides the outcome. For rightObj, all animal
				// colliders are turned off so no further tap counts; any other animal shows its
				// fail scene. Both cases stop input and prompts.
				if(hitObj == rightObj) {
					for(int i = 0; i < animalObj.Length; i++) {
						animalObj[i].collider.enabled = false;
					}

					bStart = false;
					bTime = false;

					SuccessActionScene.SetActive(true);
					successDialog.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

					SuccessEff();

					hitObj = null;
				} else {
					bStart = false;
					bTime = false;

					FailActionScene[hitNum].SetActive(true);

					hitObj = null;
				}
			}
		}
	}

	void ClickTimeCheck() {
		// Example: holds of 0.6 s and then 0.5 s on the same shower complete during the second
		// hold, because the time carries over.
		clickTime[hitNum] += Time.deltaTime;

		if(bClickCheck && clickTime[hitNum] > 1f) {
			waterEff[hitNum].SetActive(false);
			waterSE.SetActive(false);
			// Turning off the shower's collider stops a completed shower from being counted again
			// until NextTurn re-enables it.
			hitObj.collider.enabled = false;

			clickTime[hitNum] = 0;

			hitObj.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			guideHand[hitNum].SendMessage("ShowDisable", SendMessageOptions.DontRequireReceiver);

			for(int i = 0; i < randomNum.Length; i++) {
				if(randomNum[i] == hitNum) {
					// 탈바꿈 이펙트
					bubbleEff[i].SetActive(false);
					twinkleEff[i].SetActive(true);
					bubbleEff[i].SendMessage("ScaleToDisable", SendMessageOptions.DontRequireReceiver);
				}
			}

			bClickCnt++;

			// After four completed holds the animal phase begins: with bTurn false, ClickCheck and
			// TimeCheck switch to their second behaviour, and secondGuide is started.
			if(bClickCnt == 4) {
				bStart = false;
				bTime = false;
				bTurn = false;

				hitObj = null;

				secondGuide.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}

			for(int i = 0; i < guideHand.Length; i++) {
				guideHand[i].SendMessage("ShowObject", SendMessageOptions.DontRequireReceiver);
			}

			bClickCheck = false;
		}
	}

	void SuccessEff() {
		Vector3 effPos = hitObj.transform.position;
		// The effect sits 0.5 up and 0.8 toward negative z from the chosen animal, so hitObj must
		// still be set when this runs.
		effPos += new Vector3(0f, 0.5f, -0.8f);

		clone = Instantiate(successEff, effPos, Quaternion.Euler(270, 0, 0)) as GameObject;

		if(clone != null) {
			clone.SetActive(true);
		}
	}

	void SuccessDogMove() {
		iTween.MoveTo(rightObj, iTween.Hash("z", -1.5f, "time", dogMoveTime, "easeType", iTween.EaseType.linear));
	}

	void SuccessDogMoveOut() {
		iTween.MoveTo(rightObj, iTween.Hash("position", puppyPos.position, "time", dogMoveTime, "easeType", iTween.EaseType.linear));
	}

	void NextTurn() {
		nowStep.SetActive(false);
		nextStep.SetActive(true);

		// Re-enables every shower collider and sends ShowEnable to each shower's guide hand.
		for(int i = 0; i < showerObj.Length; i++) {
			showerObj[i].collider.enabled = true;
			guideHand[i].SendMessage("ShowEnable", SendMessageOptions.DontRequireReceiver);
		}
	}

	void TimeCheck() {
		limitTime -= Time.deltaTime;

		// After waitTime seconds of idling, the guide hands are sent ShowObject and the phase's
		// wait dialog is started; in the animal phase the animal touch effects are sent ShowObject
		// too.
		if(bTime && limitTime < 0) {
			limitTime = waitTime;

			for(int i = 0; i < guideHand.Length; i++) {
				guideHand[i].SendMessage("ShowObject", SendMessageOptions.DontRequireReceiver);

				if(bTurn) {
					firstWaitDialog.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				} else {
					secondWaitDialog.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

					if(bTime) {
						animalTouchEff[i].SendMessage("ShowObject", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}

	/// <summary>
	/// ClickEnable starts tapping in the shower phase; ClickEnable2 starts it in the animal phase
	/// and sends ShowObject to every animal touch effect.
	/// </summary>
	void ClickEnable() {
		bStart = true;
		bTime = true;

		clickSE.Play();
	}

	void ClickEnable2() {
		bStart = true;
		bTime = true;

		for(int i = 0; i < animalObj.Length; i++) {
			animalTouchEff[i].SendMessage("ShowObject", SendMessageOptions.DontRequireReceiver);
		}
	}
}
