/*
 * Runs a pick-the-sound game. One of answerItemCandidates is picked as answerItem, and objSounds
 * and seekCharacters are reordered in step with each other. After delayTime the candidates are
 * pulsed one by one while their paired sound objects play, and this repeats whenever state returns
 * to idle. A click whose raycast hits a candidate records its slot in index, opens the matching
 * moveScene, stops the pulsing and disables touch. CheckAnswerCoroutine then compares the hit with
 * answerItem and starts the success or fail action. GameRestart re-enables touch and the idle
 * state.
 */
using UnityEngine;
using System.Collections;

public class SoundSpyGameCon : MonoBehaviour {

	public GameObject[] answerItemCandidates;
	public GameObject[] moveScenes;
	public GameObject[] seekCharacters;
	public GameObject[] seekCharacterComeOutScenes;
	public Transform[] seekCharacterComeOutTransform;
	public GameObject waitActionItem;
	public float waitingTime;
	public GameObject failActionItem;
	public GameObject actionItem;
	public GameObject[] touchInduceEffs;
	public GameObject[] objSounds;
	public float delayTime;
	public Camera cam;
	protected Ray ray;
	protected RaycastHit hit;

	/// <summary>
	/// State moves from start to idle, then alternates between induceTouchBegin and idle until a
	/// click sets answerCheck.
	/// </summary>
	private string state = "start";

	private Transform [] seekCharacterOrigin;
	private GameObject answerItem;
	private float checkTime;
	private float startTime;
	/// <summary>
	/// Update's search leaves this at the clicked candidate's slot. If no candidate matched, it
	/// ends equal to answerItemCandidates.Length, which the last branch of CheckAnswerCoroutine
	/// handles.
	/// </summary>
	private int index;
	private int answerIndex;
	private bool isTouchEnable;


	// Use this for initialization
	IEnumerator Start () {
		SetCheckTimeNow ();
		SetStartTimeNow ();
		answerIndex = UnityEngine.Random.Range (0, answerItemCandidates.Length-1);
		answerItem = answerItemCandidates [answerIndex];
		SettingTouchInduceSoundsAndSeekCharacters ();
		// Update runs during this wait. Its startTime check, and state still being start, keep it
		// from acting.
		yield return new WaitForSeconds(delayTime);
		SetTouchEnable ();
		state = "idle";
		StartCoroutine ("InduceTouch");
	}

	void Update () {
		
		// This is the same delayTime gate as in Start, measured from startTime, so clicks during
		// the opening wait are dropped.
		if (startTime + delayTime > Time.time) {
			return;
		}

		//터치 이벤트
		if(Input.GetMouseButtonDown(0) && isTouchEnable) {
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100)) {
				// While the game is paused, the hit is ignored and the induce checks below are
				// skipped for this frame.
				if (Time.timeScale == 0) {
					return;
				}
				for (index = 0; index < answerItemCandidates.Length; index++) {
					if (hit.transform.gameObject == answerItemCandidates [index]) {
						moveScenes [index].SetActive (true);
						StopCoroutine ("InduceTouch");
						SetState ("answerCheck");
						// Resets candidates 0 to objSounds.Length-1 to scale 1 at once (time 0),
						// which cuts off any pulse midway. This indexes answerItemCandidates by i,
						// so that array needs at least objSounds.Length entries.
						for (int i = 0; i < objSounds.Length; i++) {
							iTween.Stop (answerItemCandidates [i]);
							iTween.ScaleTo (answerItemCandidates [i], iTween.Hash ("x", 1f, "y", 1f, "z", 1f, "time", 0f));
						}
						SetTouchDisable ();
						break;
					}
				}
			}
		}
		CheckTimeAndInduceTouch ();
		CheckTouchInduceEff ();
	}

	private void CheckTimeAndInduceTouch() {
		if (state == "idle") {
			// This is called every frame, yet it starts only one run per idle spell.
			// StartCoroutine runs InduceTouch up to its first yield immediately, and that first
			// step moves state away from idle.
			StartCoroutine ("InduceTouch");
		}
		// Once waitingTime seconds have passed since checkTime was last set, it moves forward to
		// the current time.
		if (checkTime + waitingTime <= Time.time) {
			checkTime = Time.time;
		}
	}

	private void CheckTouchInduceEff() {
		// Mirrors isTouchEnable onto every effect each frame, so the effects turn off in the same
		// frame as SetTouchDisable.
		if (isTouchEnable == false) {
			foreach (GameObject eff in touchInduceEffs) {
				eff.SetActive (false);
			}
		}
		if (isTouchEnable == true) {
			foreach (GameObject eff in touchInduceEffs) {
				eff.SetActive (true);
			}
		}
	}

	//새니를 안 눌렀을 때 눌러달라고 유도하는 애니메이션
	IEnumerator InduceTouch() {
		SetState ("induceTouchBegin");
		for (int i = 0; i < objSounds.Length; i++) {
			if (state != "answerCheck") {
				// The pulse grows the candidate to 1.3x over 0.7 s, then, after a 0.7 s delay,
				// shrinks it back to 1 over 0.7 s.
				iTween.ScaleTo (answerItemCandidates [i], iTween.Hash ("x", 1.3f, "y", 1.3f, "z", 1.3f, "time", 0.7f));
				iTween.ScaleTo (answerItemCandidates [i], iTween.Hash ("x", 1f, "y", 1f, "z", 1f, "time", 0.7f, "delay", 0.7f));
				// Waits until objSounds[i] deactivates itself before moving on to the next
				// candidate.
				yield return StartCoroutine (PlayCutSceneAndWait (objSounds [i]));
			}
		}
		if (state != "answerCheck") {
			SetState ("idle");
		}
	}

	IEnumerator PlayCutSceneAndWait(GameObject cutScene) {
		cutScene.SetActive (true);
		// Polls once per frame. If nothing ever deactivates cutScene, the caller waits forever.
		while (cutScene.activeSelf) {
			yield return null;
		}
	}

	private void CheckAnswer() {
		StartCoroutine(CheckAnswerCoroutine());
	}

	IEnumerator CheckAnswerCoroutine() {
		// Relies on hit and index still holding the last click that Update handled.
		if (answerItem == hit.transform.gameObject) {
			yield return StartCoroutine(PlayCutSceneAndWait (objSounds[index]));
			actionItem.SendMessage ("ActionStart",SendMessageOptions.DontRequireReceiver);
		} else if (index < objSounds.Length) {
			// On a wrong pick, the seek character at index comes out and bounces while its sound
			// plays, and then the fail action starts.
			ShowWrongAnswer ();
			yield return StartCoroutine(PlayCutSceneAndWait (objSounds[index]));
			failActionItem.SendMessage ("ActionStart",SendMessageOptions.DontRequireReceiver);
		} else {
			failActionItem.SendMessage ("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
	}

	private void MoveSeekCharacter()
	{
		seekCharacterComeOutScenes [index].SetActive (true);
	}

	private void SettingTouchInduceSoundsAndSeekCharacters() {

		seekCharacterOrigin = new Transform[seekCharacters.Length];

		GameObject tmp;

		//정답 넣기 
		tmp = objSounds[answerIndex];
		// Together with the line above, this swaps the answer's sound into the last slot.
		// seekCharacters gets the same swap, so the two arrays keep their pairs aligned.
		objSounds[answerIndex] = objSounds[objSounds.Length-1];
		objSounds[objSounds.Length-1] = tmp;
		tmp = seekCharacters[answerIndex];
		seekCharacters[answerIndex] = seekCharacters[seekCharacters.Length-1];
		seekCharacters[seekCharacters.Length-1] = tmp;

		//나머지 넣기
		for (int i = 0; i < objSounds.Length; i++) {
			// Makes Length random swaps, applied to both arrays at the same pair of slots. Any
			// pair that touches slot answerIndex is skipped, so that slot's entries are never
			// moved by this loop.
			int rand1 = UnityEngine.Random.Range (0, objSounds.Length);
			int rand2 = UnityEngine.Random.Range (0, objSounds.Length);
			if (rand1 == answerIndex || rand2 == answerIndex) {
				continue;
			}
			tmp = objSounds [rand1];
			objSounds [rand1] = objSounds [rand2];
			objSounds [rand2] = tmp;
			tmp = seekCharacters [rand1];
			seekCharacters [rand1] = seekCharacters [rand2];
			seekCharacters [rand2] = tmp;
		}

		//캐릭터 이동
		for (int i = 0; i < seekCharacters.Length; i++) {
			// Seek character i is placed at candidate i, offset by 0.5 along z.
			seekCharacters [i].transform.position = new Vector3 (answerItemCandidates [i].transform.position.x,
				answerItemCandidates [i].transform.position.y, answerItemCandidates [i].transform.position.z + 0.5f);
			// new GameObject() adds an empty object to the scene. Its transform snapshots the
			// character's position, scale and rotation for ShowWrongAnswer to return to.
			seekCharacterOrigin [i] = new GameObject ().transform;
			seekCharacterOrigin [i].position = seekCharacters [i].transform.position;
			seekCharacterOrigin [i].localScale = seekCharacters [i].transform.localScale;
			seekCharacterOrigin [i].rotation = seekCharacters [i].transform.rotation;

		}
	}

	private void ShowWrongAnswer() {
		// Timeline in seconds: 0 to 0.5 move out to the come-out point, 0.5 to 1 grow to 1.3x the
		// stored scale (for example 1 to 1.3), 1 to 1.5 shrink back, 1.5 to 2 grow again, 2 to 2.5
		// shrink, 2.5 to 3 move back to the stored position.
		iTween.MoveTo (seekCharacters [index], iTween.Hash ("position", seekCharacterComeOutTransform [index].position, "time", 0.5f, "delay", 0));
		iTween.ScaleTo (seekCharacters [index], iTween.Hash ("scale", Vector3.Scale (seekCharacterOrigin [index].localScale, new Vector3 (1.3f, 1.3f, 1.3f)), "time", 0.5f, "delay", 0.5));
		iTween.ScaleTo (seekCharacters [index], iTween.Hash ("scale", seekCharacterOrigin [index].localScale, "time", 0.5f, "delay", 1f));
		iTween.ScaleTo (seekCharacters [index], iTween.Hash ("scale", Vector3.Scale (seekCharacterOrigin [index].localScale, new Vector3 (1.3f, 1.3f, 1.3f)), "time", 0.5f, "delay", 1.5f));
		iTween.ScaleTo (seekCharacters [index], iTween.Hash ("scale", seekCharacterOrigin [index].localScale, "time", 0.5f, "delay", 2f));
		iTween.MoveTo (seekCharacters [index], iTween.Hash ("position", seekCharacterOrigin [index].position, "time", 0.5f, "delay", 2.5f));
	}

	private void GameRestart () {
		SetCheckTimeNow ();
		SetTouchEnable ();
		// Setting idle lets CheckTimeAndInduceTouch restart the pulsing on the next frame.
		SetState ("idle");
	}

	private void SetTouchEnable() {
		this.isTouchEnable = true;
	}

	private void SetTouchDisable() {
		this.isTouchEnable = false;
	}

	private void SetState(string s) {
		this.state = s;
	}

	private void SetCheckTimeNow() {
		checkTime = Time.time;
	}

	private void SetStartTimeNow() {
		startTime = Time.time;
	}

}
