/*
 * Drives a boat race with two inserted minigames, chaining scenes through iTween oncomplete
 * callbacks that name methods on this object. Tapping the boat raises boatSpeed, which FixedUpdate
 * uses to scroll backGround[0]. Enough speed triggers the booster, and each boat jump
 * (BoatJumpAction) advances gameCnt. After jump 3 the bubble game runs on cam[1], and twenty
 * popped bubbles lead through NextGame back to the race; after jump 6 the Ispy scene is shown.
 * bTurn selects the camera and wait prompt of the active scene, while bStart, bTime and bMove gate
 * tapping, idle prompts and scrolling.
 */
using UnityEngine;
using System.Collections;

public class gameController_117C2 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	private Vector3 targetPos;
	private Vector3 clone2Pos;
	/// <summary>
	/// boatOriginPos and boatOriginSpeed hold the start values; RotateOrigin restores boatSpeed
	/// from boatOriginSpeed after each jump.
	/// </summary>
	private Vector3[] boatOriginPos = new Vector3[2];
	private float addPos = 0.02f;
	/// <summary>
	/// clickTime is the lockout after a boat tap is released, and limitTime2 counts it down.
	/// </summary>
	private float clickTime = 0.3f;
	private float boatSpeed = 0.01f;
	private float boatOriginSpeed;
	/// <summary>
	/// limitTime counts down waitTime, the idle period between wait prompts.
	/// </summary>
	private float limitTime;
	private float limitTime2;

	private bool bMove;
	private bool bStart;
	private bool bTime;
	/// <summary>
	/// bTurn true means the race scene (cam[0], waitAction[0]); false means the bubble or Ispy
	/// scene.
	/// </summary>
	private bool bTurn = true;
	/// <summary>
	/// bFirst marks the first puppy entrance of a round, and bSecond marks the round after the
	/// bubble game; together they decide what PuppySoundOn and GuideFirst do.
	/// </summary>
	private bool bFirst = true;
	private bool bSecond;
	private bool bClick = true;

	private int gameCnt;
	private int clickCnt;

	private GameObject hitObj;
	private GameObject[] clone = new GameObject[2];

	public Camera[] cam;
	public float waitTime;
	public float lobHeight = 0.8f;
	public float lobTime = 1f;

	public GameObject[] gameCamObj;

	public GameObject[] backGround;
	public GameObject[] boat;
	public GameObject core;
	public GameObject puppy;

	public GameObject hurdleWhirlpool;

	public GameObject[] speedAction;
	public GameObject[] waitAction;
	public GameObject puppyDisappearDialog;
	public GameObject[] boostarDialog;
	public GameObject bubbleAppearDialog;
	public GameObject bubbleDisappearDialog;
	public GameObject[] puppyAppearDialog;
	public GameObject secondGameGuide;
	public GameObject ispyGameGuide;

	public GameObject[] guideHand;

	public GameObject boatEff;
	public GameObject boatTouchEff;
	public GameObject boatLandEff;
	public GameObject boosterEff;
	public GameObject boosterBubbleEff;
	public GameObject bubbleBreakEff;

	public GameObject bubbleSE;
	public GameObject touchSE;
	public GameObject boatSE;
	public AudioSource puppySE;

	/// <summary>
	/// The timers and speed are copied here, so later resets return to their inspector values.
	/// </summary>
	void Start() {
		limitTime = waitTime;
		limitTime2 = clickTime;
		boatOriginSpeed = boatSpeed;
		boatOriginPos[0] = boat[0].transform.position;
		boatOriginPos[1] = boat[1].transform.position;
		StartPuppyMove();
	}

	void Update() {
		if (bStart) {
			ClickCheck();
			ClickTimeCheck();
		}

		if (bTime) {
			TimeCheck();
		}
	}

	void FixedUpdate() {
		if (bMove) {
			// This runs once per physics step, so the scroll rate is boatSpeed times the step
			// rate; for example, 0.01 at 50 steps a second gives 0.5 units a second.
			backGround[0].transform.position -= new Vector3(boatSpeed, 0, 0);
		}
	}

	void ClickCheck() {
		if (bTurn) {
			ray = cam[0].ScreenPointToRay(Input.mousePosition);
		} else {
			ray = cam[1].ScreenPointToRay(Input.mousePosition);
		}

		// bClick drops to false when a boat tap is released and is restored by ClickTimeCheck, so
		// boat taps count at most about once per clickTime.
		if (Input.GetMouseButtonDown(0) && bClick && Physics.Raycast(ray, out hit, 100)) {
			if (hit.transform.gameObject.tag == "Player") {
				boatSE.SetActive(true);
				guideHand[0].SetActive(false);
				boatTouchEff.SetActive(true);
				touchSE.SetActive(true);

				limitTime = waitTime;
				limitTime2 = clickTime;
				hitObj = hit.transform.gameObject;
				// From the start value of 0.01, each tap adds 0.01. The early taps show
				// speedAction[1], about four taps reach the 0.05 band, and about nine reach 0.1,
				// where the booster fires and tapping stops.
				boatSpeed += 0.01f;

				if (boatSpeed >= 0.01f && boatSpeed < 0.05f) {
					speedAction[1].SetActive(true);
				} else if (boatSpeed >= 0.05f && boatSpeed < 0.1f) {
					speedAction[2].SetActive(true);
				} else if (boatSpeed >= 0.1f) {
					BoosterAction();
					// Setting bStart false stops both ClickCheck and ClickTimeCheck until tapping
					// is enabled again.
					bStart = false;
				}
			}

			// Each hit on a CollisionBox hides it, resets the idle timer and spawns a break effect
			// that is destroyed after 0.5 s.
			if (hit.transform.gameObject.tag == "CollisionBox") {
				limitTime = waitTime;
				guideHand[1].SetActive(false);
				hit.transform.gameObject.SetActive(false);
				bubbleDisappearDialog.SetActive(true);

				clone2Pos = hit.transform.position;

				clone[1] = Instantiate(bubbleBreakEff, clone2Pos, Quaternion.Euler(0, 0, 0)) as GameObject;

				if (clone[1] != null) {
					clone[1].SetActive(true);
					Destroy(clone[1], 0.5f);
				}

				clickCnt++;

				// Only the twentieth hit ends the game: boat[1] then moves 8 units over 4 seconds,
				// and NextGame runs when it arrives.
				if (clickCnt == 20) {
					bTime = false;
					bubbleSE.SetActive(false);
					boatSE.SetActive(true);
					speedAction[1].SetActive(true);

					iTween.MoveTo(boat[1], iTween.Hash("x", boat[1].transform.position.x + 8, "time", 4.0f, "easeType", iTween.EaseType.linear, "oncomplete", "NextGame", "oncompletetarget", gameObject));
				}
			}
		}

		// hitObj keeps the last tapped boat, so any later release locks tapping again until the
		// next ClickTimeCheck expiry; BubbleMiniGame clears it.
		if (Input.GetMouseButtonUp(0) && hitObj != null && hitObj.tag == "Player") {
			bClick = false;
		}
	}

	void StartPuppyMove() {
		// cnt maps the second round of jumps onto the first, so gameCnt 4 to 6 reuse the offsets
		// of 1 to 3, each 1.7 units to match the boat's hop. Example: gameCnt 5 gives cnt 2, so
		// the puppy moves to x -14.6 and then to -11.2.
		int cnt = gameCnt;

		if (gameCnt > 3) {
			cnt = gameCnt - 3;
		}

		if (bFirst) {
			iTween.MoveTo(puppy, iTween.Hash("x", -18.0f, "time", 1.0f, "easeType", iTween.EaseType.linear, "oncomplete", "PuppySoundOn", "oncompletetarget", gameObject));
		} else {
			iTween.MoveTo(puppy, iTween.Hash("x", -18.0f + (cnt * 1.7f), "time", 1.0f, "easeType", iTween.EaseType.linear, "oncomplete", "PuppySoundOn", "oncompletetarget", gameObject));
		}

		// The second move starts after 2 s on the first entrance and ends in GuideFirst; otherwise
		// it starts after 4 s and has no callback.
		if (bFirst) {
			iTween.MoveTo(puppy, iTween.Hash("x", -14.6f, "time", 1.0f, "delay", 2.0f, "easeType", iTween.EaseType.linear, "oncomplete", "GuideFirst", "oncompletetarget", gameObject));
		} else {
			iTween.MoveTo(puppy, iTween.Hash("x", -14.6f + (cnt * 1.7f), "time", 1.0f, "delay", 4.0f, "easeType", iTween.EaseType.linear));
		}
	}

	/// <summary>
	/// Runs when the first puppy move completes; on later entrances it waits 2 s, then plays the
	/// sound and shows an appear dialog.
	/// </summary>
	IEnumerator PuppySoundOn() {
		if (bFirst) {
			puppySE.Play();
		} else {
			yield return new WaitForSeconds(2.0f);

			puppySE.Play();
			GuideSecond();
		}
	}

	/// <summary>
	/// On the first round the disappear dialog is shown; once bSecond is set, tapping is enabled
	/// directly.
	/// </summary>
	void GuideFirst() {
		if (!bSecond)
			puppyDisappearDialog.SetActive(true);
		else
			ClickEnable();
		bFirst = false;
	}

	void GuideSecond() {
		// Integer Random.Range excludes 2, so one of the first two puppyAppearDialog entries is
		// shown.
		int rand = Random.Range(0, 2);

		puppyAppearDialog[rand].SetActive(true);
	}

	/// <summary>
	/// Clearing bTime means no wait prompt plays during the boost.
	/// </summary>
	void BoosterAction() {
		bTime = false;

		speedAction[3].SetActive(true);
		boatSpeed *= 2;
		boostarDialog[0].SetActive(true);
		boosterEff.SetActive(true);
		boosterBubbleEff.SetActive(true);

		// The whirlpool spawns 20 units ahead of boat[0] and is parented to backGround[0] so it
		// scrolls with the background; it is destroyed after 10 s.
		Vector3 clonePos = boat[0].transform.position;

		clonePos.x += 20;

		clone[0] = Instantiate(hurdleWhirlpool, clonePos, Quaternion.Euler(0, 0, 0)) as GameObject;
		clone[0].transform.parent = backGround[0].transform;

		if (clone[0] != null) {
			clone[0].SetActive(true);
			Destroy(clone[0], 10.0f);
		}
	}

	/// <summary>
	/// Each jump advances gameCnt and moves the boat and camera forward by 1.7 units over lobTime.
	/// </summary>
	void BoatJumpAction() {
		gameCnt++;

		boostarDialog[1].SetActive(true);
		boatEff.SetActive(false);

		targetPos = boat[0].transform.position;
		targetPos.x += 1.7f;

		// core tilts and arcs, rising by lobHeight in the first half of lobTime and falling in the
		// second; when the tilt completes, RotateOrigin starts at mid-jump.
		iTween.RotateTo(core, iTween.Hash("z", 10, "time", lobTime / 2, "easeType", iTween.EaseType.linear, "oncomplete", "RotateOrigin", "oncompletetarget", gameObject));
		iTween.MoveBy(core, iTween.Hash("y", lobHeight, "time", lobTime / 2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(core, iTween.Hash("y", -lobHeight, "time", lobTime / 2, "delay", lobTime / 2, "easeType", iTween.EaseType.easeInCubic));

		iTween.MoveTo(boat[0], iTween.Hash("position", targetPos, "time", lobTime, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(gameCamObj[0], iTween.Hash("x", gameCamObj[0].transform.position.x + 1.7f, "time", lobTime, "easeType", iTween.EaseType.linear));

		// At jumps 3 and 6 the puppy just follows the boat instead of making a new entrance,
		// because RotateOrigin then moves on to a minigame.
		if (gameCnt == 3 || gameCnt == 6) {
			iTween.MoveTo(puppy, iTween.Hash("x", puppy.transform.position.x + 1.7f, "time", lobTime, "easeType", iTween.EaseType.linear));
		} else {
			StartPuppyMove();
		}
	}

	/// <summary>
	/// Starts at mid-jump. With lobTime 1, the landing effects appear at 0.9 s, the core lands at
	/// 1.0 s, and it rotates back to level from 1.0 to 1.1 s.
	/// </summary>
	IEnumerator RotateOrigin() {
		iTween.RotateTo(core, iTween.Hash("z", 0, "time", 0.1f, "delay", lobTime / 2, "easeType", iTween.EaseType.linear));

		yield return new WaitForSeconds(lobTime / 2 - 0.1f);

		boatLandEff.SetActive(true);
		boosterEff.SetActive(false);
		boosterBubbleEff.SetActive(false);
		boatEff.SetActive(true);

		// The boost ends at landing, and speed returns to the start value.
		boatSpeed = boatOriginSpeed;

		yield return new WaitForSeconds(1.0f);
		boatLandEff.SetActive(false);
		boatTouchEff.SetActive(false);

		// After jumps 3 and 6 the boat moves to x -10 and the matching minigame starts; other
		// jumps end here.
		if (gameCnt == 3) {
			iTween.MoveTo(boat[0], iTween.Hash("x", -10.0f, "time", 2.0f, "easeType", iTween.EaseType.linear, "oncomplete", "BubbleMiniGame", "oncompletetarget", gameObject));
		} else if (gameCnt == 6) {
			iTween.MoveTo(boat[0], iTween.Hash("x", -10.0f, "time", 2.0f, "easeType", iTween.EaseType.linear, "oncomplete", "IspyMiniGame", "oncompletetarget", gameObject));
		}
	}

	void BubbleMiniGame() {
		// boat[0] is moved to x -25.5 in 0.1 s, and then OffBackGround stops scrolling and hides
		// the race backgrounds.
		iTween.MoveTo(boat[0], iTween.Hash("x", -25.5f, "time", 0.1f, "easeType", iTween.EaseType.linear, "oncomplete", "OffBackGround", "oncompletetarget", gameObject));

		gameCamObj[0].transform.position = new Vector3(-20.2344f, 3.125093f, -31.69834f);
		puppy.transform.position = new Vector3(-17.17571f, 0.6289697f, -22.56779f);

		// Clearing hitObj stops the mouse-up check from locking taps in the new scene.
		hitObj = null;

		// With bTurn false, ClickCheck uses cam[1] and TimeCheck uses waitAction[1].
		bTurn = false;

		gameCamObj[0].SetActive(false);

		gameCamObj[1].SetActive(true);

		backGround[1].SetActive(true);
		boat[1].SetActive(true);

		speedAction[1].SetActive(true);

		iTween.MoveTo(boat[1], iTween.Hash("x", -20.16253f, "time", 2.0f, "easeType", iTween.EaseType.linear, "oncomplete", "SecondGuide", "oncompletetarget", gameObject));
	}

	void IspyMiniGame() {
		hitObj = null;

		bTurn = false;

		gameCamObj[0].SetActive(false);
		backGround[0].SetActive(false);
		backGround[3].SetActive(false);

		gameCamObj[2].SetActive(true);

		backGround[2].SetActive(true);
		ispyGameGuide.SetActive(true);
	}

	void NextGame() {
		// With bFirst and bSecond both set, GuideFirst next enables tapping without showing the
		// disappear dialog.
		bTurn = true;
		bFirst = true;
		bSecond = true;

		boatOriginPos[0].x += 5;

		gameCamObj[1].SetActive(false);

		backGround[1].SetActive(false);
		boat[1].SetActive(false);
		guideHand[0].SetActive(false);

		gameCamObj[0].SetActive(true);

		backGround[3].SetActive(true);
		backGround[0].SetActive(true);
		boat[0].SetActive(true);

		iTween.MoveTo(boat[0], iTween.Hash("x", -21.8f, "time", 2.0f, "easeType", iTween.EaseType.linear, "oncomplete", "OffSound", "oncompletetarget", gameObject));
	}

	void OffSound() {
		boatSE.SetActive(false);
		secondGameGuide.SetActive(true);
	}

	void SecondGuide() {
		speedAction[0].SetActive(true);
		bubbleAppearDialog.SetActive(true);
		boatSE.SetActive(false);
	}

	void OffBackGround() {
		bMove = false;

		backGround[3].SetActive(false);
		backGround[0].SetActive(false);
	}

	/// <summary>
	/// This only runs while bStart is set; each expiry restores bClick, hides the touch effect and
	/// rearms the timer.
	/// </summary>
	void ClickTimeCheck() {
		limitTime2 -= Time.deltaTime;

		if (bStart && limitTime2 < 0) {
			limitTime2 = clickTime;
			boatTouchEff.SetActive(false);
			bClick = true;
		}
	}

	/// <summary>
	/// When limitTime drops below zero while bTime is set, the active scene's wait prompt is sent
	/// ActionStart and the timer rearms; taps that reset limitTime postpone it.
	/// </summary>
	void TimeCheck() {
		limitTime -= Time.deltaTime;

		if (bTime && limitTime < 0) {
			limitTime = waitTime;

			if (bTurn) {
				waitAction[0].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			} else {
				waitAction[1].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// This also shows the first guide hand and starts scrolling, which ClickEnable_Bubble leaves
	/// alone.
	/// </summary>
	void ClickEnable() {
		limitTime = waitTime;
		guideHand[0].SetActive(true);
		bStart = true;
		bMove = true;
		bTime = true;
	}

	void ClickEnable_Bubble() {
		limitTime = waitTime;
		bStart = true;
		bTime = true;
	}
}
