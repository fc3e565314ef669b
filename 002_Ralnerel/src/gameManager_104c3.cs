/*
 * This runs the berry-picking round while bStart is set. A click on a "Player"-tagged object grows
 * a berry. A "MiniGameItem" shows a fail effect. A "CollisionBox" makes the ladybug fly and lobs
 * the current parent object toward targetPosition. Each branch clears bStart and resets the idle
 * timer, and only berryAppear or WaitReStart turns clicks back on. sceneCnt picks the tree,
 * ladybug and effects in use, and totalCnt indexes blueberry; the game ends at 12 picks. While
 * bTime is set, TwinkleStart is sent after each waitTime without a click.
 */
using UnityEngine;
using System.Collections;

public class gameManager_104c3 : MonoBehaviour {
	Ray ray;
	RaycastHit hit;

	int 	turnCnt;
	int		sceneCnt;
	int		totalCnt;
	/// <summary>
	/// Idle countdown, reset to waitTime on every handled click; when it passes zero, TwinkleStart
	/// is sent and the countdown restarts.
	/// </summary>
	float	limitTime;

	Vector3 pos;
	
	GameObject	clone;

	public Camera	cam;

	public bool		bStart;
	public bool		bTime;

	public ActorBase[]	ladyBug;
	public Animator[]	berryTree;

	public GameObject[]	allObj;
	public GameObject[]	blueberry;
	public GameObject[]	nextScene;
	public GameObject	MovePie;
	public GameObject	successDialog;

	public GameObject[]	failEff;
	public GameObject[]	parentObject;
	public GameObject[]	core;
	public GameObject	targetPosition;
	public GameObject	appearEff;
	public GameObject	endEff;

	public float	waitTime;	// 버튼 재등장하는 설정 시간.
	public float	scaleValue;

	public float	lobHeight = 1.0f;
	public float	lobTime   = 0.7f;

	public AudioSource	clickSE;
	public AudioSource	berryAppearSE;
	public AudioSource	bugFlySE;
	public AudioSource	pieCompleteSE;
	public AudioSource	berryTreeSE;

	public bool	berryTypeHeart = true;

	void Start () {
		pos = appearEff.transform.position;
		limitTime = waitTime;
	}
	
	void Update () {

		if (bStart)
			ClickCheck();

		if (bTime)
			TimeCheck();
	}

	void ClickCheck() {

		if (Input.GetMouseButtonDown(0)) {
			ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) {

				// Pie Action.
				if (hit.transform.gameObject.tag == "Player") {
					bStart = false;
					clickSE.Play();

					turnCnt++;
					limitTime = waitTime;
					SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);

					StartCoroutine ("berryAppear");
				}

				if (hit.transform.gameObject.tag =="MiniGameItem") {
					bStart = false;
					limitTime = waitTime;
					SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);

					failEff[sceneCnt].SetActive(true);
					hit.transform.gameObject.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);

					StartCoroutine("WaitReStart");
				}

				// 일종의 실패 영역. 벌레 움직이는 것.
				if (hit.transform.gameObject.tag =="CollisionBox") {
					bStart = false;
					limitTime = waitTime;
					SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);

					bugFlySE.Play();
					ladyBug[sceneCnt].LoopAction(1, true);

					// The two MoveBy calls raise core by lobHeight over the first half of lobTime
					// and lower it over the second half, while parentObject travels to
					// targetPosition over the full lobTime, giving an arc. With the defaults, core
					// rises 1 unit in 0.35 s and falls in the next 0.35 s.
					iTween.MoveBy (core[sceneCnt], iTween.Hash("y", lobHeight, "time", lobTime/2, "easeType", iTween.EaseType.easeOutSine));
					iTween.MoveBy (core[sceneCnt], iTween.Hash("y",-lobHeight, "time", lobTime/2, "delay", lobTime/2, "easeType", iTween.EaseType.easeInSine));
					iTween.MoveTo (parentObject[sceneCnt], iTween.Hash("position", targetPosition.transform.position, "time", lobTime, "easeType", iTween.EaseType.easeSpring));

					StartCoroutine("WaitReStart");
				}
			}
		}
	}

	IEnumerator WaitReStart() {
		yield return new WaitForSeconds (1.5f);

		bStart = true;
	}

	IEnumerator berryAppear() {
		berryTreeSE.Play();
		berryTree[sceneCnt].SetBool("Action", true);
		berryTree[sceneCnt].SetFloat("ActionType", 1);

		for (int i=0; i<allObj.Length; i++) {
			iTween.RotateBy (allObj[i], iTween.Hash("y", 0.1f, "time", 0.15f));
		}
		yield return new WaitForSeconds(0.15f);

		for (int i=0; i<allObj.Length; i++) {
			iTween.RotateBy (allObj[i], iTween.Hash("y", -0.1f, "time", 0.15f));
		}
		yield return new WaitForSeconds(0.15f);

		for (int i=0; i<allObj.Length; i++) {
			iTween.RotateBy (allObj[i], iTween.Hash("y", 0.1f, "time", 0.15f));
		}
		yield return new WaitForSeconds(0.15f);

		for (int i=0; i<allObj.Length; i++) {
			iTween.RotateBy (allObj[i], iTween.Hash("y", -0.1f, "time", 0.15f));
		}
		yield return new WaitForSeconds(0.15f);
		berryTree[sceneCnt].SetBool("Action", false);

		// hit is the field last set by ClickCheck; bStart stays false until this coroutine sets it
		// again, so no new click replaces hit mid-sequence.
		iTween.ScaleBy (hit.transform.gameObject, iTween.Hash("x", scaleValue, "y", scaleValue, "z", scaleValue, "Time", 0.5f));

		yield return new WaitForSeconds (0.5f);
		if (!berryTypeHeart) hit.transform.gameObject.SendMessage("berryTypeChange", SendMessageOptions.DontRequireReceiver);
		// ActionStart receives totalCnt, the running pick number starting from 0.
		hit.transform.gameObject.SendMessage ("ActionStart", totalCnt);
		
		yield return new WaitForSeconds(0.7f);

		yield return new WaitForSeconds (0.5f);
		berryAppearSE.Play();
		blueberry [totalCnt].SetActive(true);

		clone = Instantiate (appearEff, pos, Quaternion.identity) as GameObject;
		clone.transform.position = blueberry[totalCnt].transform.position;

		if (clone != null) clone.SetActive(true);
		Destroy (clone, 1.5f);

		yield return new WaitForSeconds (0.5f);

		bStart = true;

		// After 5 picks in one scene, clicks and the idle timer stop, the next scene object is
		// shown and sceneCnt advances; they are turned back on through the ClickEnable and
		// TimeEnable messages. totalCnt keeps counting across scenes, so the 12th pick overall
		// ends the game.
		if (turnCnt == 5) {
			bStart = false;
			bTime = false;
			nextScene[sceneCnt].SetActive(true);
			sceneCnt++; turnCnt = 0;
		}

		totalCnt++;

		// 게임이 끝나는 타이밍을 잡자.
		if (totalCnt == 12) {
			bStart = false;
			bTime = false;
			// 파이 이동 애니메이션.
			iTween.MoveBy (MovePie, iTween.Hash("x", -0.453f, "y", 0.27f, "z", -0.74f, "time", 1, "easeType", iTween.EaseType.easeOutSine, "oncomplete", "EndAction", "oncompletetarget", this.gameObject));
		}
	}

	/// <summary>
	/// Flips berryTypeHeart; berryAppear reads it to decide whether to send berryTypeChange to the
	/// clicked object.
	/// </summary>
	void berryTypeChange() {
		if (berryTypeHeart) berryTypeHeart = false;
		else berryTypeHeart = true;
	}

	void EndAction() {
		endEff.SetActive(true);
		pieCompleteSE.Play();
		successDialog.SetActive(true);
	}

	void TimeCheck() {
		limitTime -= Time.deltaTime;

		if (limitTime < 0) {
			limitTime = waitTime;
			SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	void ClickEnable() {
		bStart = true;
	}

	void TimeEnable() {
		bTime = true;
	}
}
