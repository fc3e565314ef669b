/*
 * Runs a drag-and-drop matching game. A touch picks a "TouchAble" part through UICam, and
 * DragObject moves it each frame while looking for a drop zone through GameCam. On release the
 * first '_'-separated name segments of part and zone are compared. A match hides both, shows the
 * assembled piece and lets Scheduler_check advance the step (the head, then the leg, arm and hand
 * pairs) and move the camera; a mismatch tweens the part home and blocks input until the panel
 * returns. curTarget, detectTarget, isTouch and isReturn are shared by the touch handlers, the
 * drag coroutine and the iTween callbacks, and an idle timer shows a random hint while no part is
 * held.
 */
using UnityEngine;
using System.Collections;

public class GameController_e209W1G1 : MonoBehaviour {

	private GameObject curTarget;
	private GameObject detectTarget;
	private bool isBulk = true;

	public Camera UICam;
	public Camera GameCam;
	
	public Transform[] Origin_touchObj;
	public Transform[] FocusCamPos;

	private bool isTouch;
	private bool isStop = true;
	private bool isDetected;
	private bool isDetectTargetSwitch;

	public GameObject UI_Panal;
	public Transform Pos_UIOrigin;
	public Transform Pos_UIHide;
	public SecondStepArray[] Success_Object;

	/// <summary>
	/// Counts successful drops; nameByIndex knows seven parts, and once seven are placed the panel
	/// is no longer brought back.
	/// </summary>
	private int gameCount;
	public GameObject[] GuideLine;
	/// <summary>
	/// Counts drops within the current left/right pair; the step advances when it reaches 2, and
	/// ActiveGuide resets it.
	/// </summary>
	private int gameAmount;
	/// <summary>
	/// Goes up by one each time a step completes and selects the Dialog_Fail entry shown on a wrong
	/// drop.
	/// </summary>
	private int gameStep;
	public Transform OrderGuide;

	public GameObject[] Eff_Check;
	public GameObject[] Obj_Checker;
	public GameObject Dialog_Checker;
	public GameObject[] Dialog_Obj;
	public GameObject[] Dialog_Fail;

	public AudioSource Snd_Touch;
	public AudioSource Snd_TouchSucccess;
	public AudioSource Snd_TouchFail;
	public AudioSource Snd_Appear;
	public AudioSource Snd_bond;
	public AudioSource Snd_Check;
	public AudioSource Snd_Bulk;
	public AudioSource Snd_Blink;

	public GameObject Eff_Complete;
	public GameObject Dialog_Complete;
	
	private bool isReturn;

	private float stime;
	public float waitTime;
	public GameObject[] Dialog_Wait;
	
	public GameObject GuidHand;

	//==============
	private void Start ()
	{

	}

	private void GameStart()
	{
		OrderGuide.parent = GameCam.transform;
		iTween.MoveTo(UI_Panal, iTween.Hash("position", Pos_UIOrigin, "time", 0.3f, "easeType", iTween.EaseType.easeInOutCubic));
		Snd_Appear.Play();
		GuideLine[0].SetActive(true);
		iTween.MoveTo(GameCam.gameObject, iTween.Hash("position", FocusCamPos[0], "time", 0.5f, "easeType", iTween.EaseType.easeInOutCubic));
		timerStart();
		GuidHand.SetActive(true);
	}

	private void Update()
	{
		if (!isStop) {
			stime += Time.deltaTime;
			
			if (stime >= waitTime) {
				// The integer Random.Range excludes its upper bound, so r is 0 or 1 and
				// Dialog_Wait needs at least two entries.
				int r = Random.Range(0, 2);
				Dialog_Wait[r].SetActive(true);
				GuidHand.SetActive(true);
				stime = 0;
			}
		}

		// While a failed part tweens home, touches are ignored, but the idle timer above keeps
		// running.
		if (isReturn) {
			return;
		}
	
		if (Input.touchCount > 0) {
			// Handles at most one touch per frame: the first one that began or ended.
			for (int i=0; i<Input.touchCount; i++) {				
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began) {
					touchBegan(touch.position);
					break;
				}else if (touch.phase == TouchPhase.Ended) {					
					touchRelease(touch.position);
					break;
				}
			}
		}
	}

	private void timerStart()
	{
		stime = 0;
		isStop = false;
	}

	private void timerStop()
	{
		isStop = true;
		stime = 0;
	}

	private void touchBegan(Vector3 position)
	{
		if (!isTouch) {
			isTouch = true;
			curTarget = GetTouchObject(position);
		
			if (curTarget != null) {
				timerStop();
				GuidHand.SetActive(false);
				Snd_Touch.Play();
				// Reparenting to the controller takes the part out of UI_Panal, so it stays in
				// place while the panel slides to Pos_UIHide.
				curTarget.transform.parent = gameObject.transform;
				// Grows the part by 0.1 on each axis, e.g. scale 1 becomes 1.1, while it is held.
				iTween.ScaleTo(curTarget, iTween.Hash("scale", new Vector3((curTarget.transform.localScale.x + 0.1f), (curTarget.transform.localScale.y + 0.1f), (curTarget.transform.localScale.z + 0.1f)), "time", 0.3f));
				iTween.MoveTo(UI_Panal, iTween.Hash("position", Pos_UIHide, "time", 0.3f, "easeType", iTween.EaseType.easeInOutCubic));
				StartCoroutine("DragObject");
			} else {
				isTouch = false;
			}
		}
	}

	private void touchRelease(Vector3 position)
	{
		isTouch = false;
		string curX;
		if (curTarget != null) {
			// For a part named "Leg_L" this yields "Leg", the key matched against the drop zone's
			// name.
			curX = curTarget.name.Split('_')[0];
		} else {
			curTarget = null;
			detectTarget = null;
			return;
		}
		
		if (detectTarget != null) {
			string detectY = detectTarget.name.Split('_')[0];
			if (curX.Equals(detectY)) {
				currectAction();
				Snd_TouchSucccess.Play();
			} else {
				returnOriginPos(curX);
				// gameStep indexes the failure dialog, so Dialog_Fail needs an entry for each step
				// in which a drop can fail.
				Dialog_Fail[gameStep].SetActive(true);
				timerStart();
			}
		} else {
			returnOriginPos(curX);
			timerStart();
		}
	}

	/// <summary>
	/// Called by iTween as the oncomplete of returnOriginPos's panel tween, so it runs only after
	/// the panel is back in place.
	/// </summary>
	private void UI_EndAction()
	{
		if (curTarget != null) {
			curTarget.transform.parent = UI_Panal.transform;
		}
		StartCoroutine("delay_reTouch");
		
		curTarget = null;
		detectTarget = null;
	}

	IEnumerator delay_reTouch()
	{
		yield return new WaitForSeconds(0.3f);
		// Touch input resumes 0.3 seconds after the panel has returned.
		isReturn = false;
	}


	private void currectAction()
	{
		iTween.Stop(curTarget);
		iTween.ScaleTo(curTarget, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f));
		Snd_bond.Play();
		// The index chooses the dialog and the Success_Object group: 0 is the head, 1–2 the legs,
		// 3–4 the arms and 5–6 the hands.
		int index = nameByIndex(curTarget.name);
		if (index == 0) {
			Dialog_Obj[0].SetActive(true);
			Success_Object[0].Obj[0].SetActive(true);	//robot1
			Success_Object[0].Obj[1].SetActive(false);	//robot2
			Success_Object[0].Obj[2].SetActive(true);	//eye
			
		} else if (index == 1 || index == 2) {
			Dialog_Obj[1].SetActive(true);
			// The third '_' segment of the drop zone's name picks the side: "R" shows Obj[0], "L"
			// shows Obj[1], and any other value shows neither.
			if (detectTarget.name.Split('_')[2].Equals("R")) {
				Success_Object[1].Obj[0].SetActive(true);
			}else if (detectTarget.name.Split('_')[2].Equals("L")) {
				Success_Object[1].Obj[1].SetActive(true);
			}
			
		} else if (index == 3 || index == 4) {
			Dialog_Obj[2].SetActive(true);
			
			if (detectTarget.name.Split('_')[2].Equals("R")) {
				Success_Object[2].Obj[0].SetActive(true);
			}else if (detectTarget.name.Split('_')[2].Equals("L")) {
				Success_Object[2].Obj[1].SetActive(true);
			}
		} else if (index == 5 || index == 6) {
			Dialog_Obj[3].SetActive(true);
			if (detectTarget.name.Split('_')[2].Equals("R")) {
				Success_Object[3].Obj[0].SetActive(true);
			}else if (detectTarget.name.Split('_')[2].Equals("L")) {
				Success_Object[3].Obj[1].SetActive(true);
			}
		}
		
		// Both the dragged part and its zone are hidden, so neither can be matched again.
		curTarget.SetActive(false);
		detectTarget.SetActive(false);
		
		gameCount++;

		StartCoroutine(Scheduler_check(index));
	}

	IEnumerator Scheduler_check(int successIndex)
	{
		if (successIndex == 0) {
			// The head alone completes step 0; each pair branch below waits until both sides are
			// placed.
			gameStep = gameStep + 1;
			yield return new WaitForSeconds(1.0f);
			CheckReaction(0);
			yield return new WaitForSeconds(0.5f);
			
			iTween.MoveTo(GameCam.gameObject, iTween.Hash("position", FocusCamPos[1], "time", 0.5f, "easeType", iTween.EaseType.easeInOutCubic));
		} else if (successIndex == 1 || successIndex == 2) {
			gameAmount = gameAmount + 1;
			// Only the second drop of a pair completes the step; the first drop just falls through
			// to bring the panel back.
			if (gameAmount == 2) {
				gameStep = gameStep + 1;
				yield return new WaitForSeconds(1.0f);
				CheckReaction(1);
				yield return new WaitForSeconds(0.5f);
				iTween.MoveTo(GameCam.gameObject, iTween.Hash("position", FocusCamPos[2], "time", 0.5f, "easeType", iTween.EaseType.easeInOutCubic));
			}
		} else if (successIndex == 3 || successIndex == 4) {
			gameAmount = gameAmount +1;
			if (gameAmount == 2) {
				gameStep = gameStep + 1;
				yield return new WaitForSeconds(1.0f);
				CheckReaction(2);
				yield return new WaitForSeconds(0.5f);
				iTween.MoveTo(GameCam.gameObject, iTween.Hash("position", FocusCamPos[3], "time", 0.5f, "easeType", iTween.EaseType.easeInOutCubic));
			}
		} else if (successIndex == 5 || successIndex == 6) {
			gameAmount = gameAmount + 1;
			if (gameAmount == 2) {
				gameStep = gameStep + 1;
				yield return new WaitForSeconds(1.0f);				
				CheckReaction(3);
				
				yield return new WaitForSeconds(0.5f);
				iTween.MoveTo(GameCam.gameObject, iTween.Hash("position", FocusCamPos[4], "time", 0.5f, "easeType", iTween.EaseType.easeInOutCubic));
				yield return new WaitForSeconds(1.0f);
				// Blinks six times, with off gaps shrinking through 0.5, 0.4, 0.3, 0.2, 0.1 and 0
				// seconds, and then leaves the light on.
				for (int i=0; i<6; i++) {
					Success_Object[0].Obj[1].SetActive(true);
					Snd_Blink.Play();
					yield return new WaitForSeconds(0.2f);
					Success_Object[0].Obj[1].SetActive(false);
					yield return new WaitForSeconds(0.5f - (i * 0.1f));
				}
				yield return new WaitForSeconds(0.5f);
				Success_Object[0].Obj[1].SetActive(true);
				Dialog_Complete.SetActive(true);
			}
		}
		
		yield return new WaitForSeconds(0.5f);
		if (gameCount < 7) {
			// ActiveGuide receives successIndex through oncompleteparams once the panel tween
			// ends.
			iTween.MoveTo(UI_Panal, iTween.Hash("position", Pos_UIOrigin, "time", 0.3f, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "ActiveGuide", "oncompletetarget", gameObject, "oncompleteparams",successIndex));
			Snd_Appear.Play();
			timerStart();
		}
		
		curTarget = null;
		detectTarget = null;
	}

	private void ActiveGuide(int successIndex)
	{
		if (successIndex == 0) {
			GuideLine[1].SetActive(true);
			GuideLine[2].SetActive(true);
		}else if (successIndex == 1 || successIndex == 2) {
			if (gameAmount == 2) {
				GuideLine[3].SetActive(true);
				GuideLine[4].SetActive(true);
				gameAmount = 0;
			}
		}else if (successIndex == 3 || successIndex == 4) {
			if (gameAmount == 2) {
				GuideLine[5].SetActive(true);
				GuideLine[6].SetActive(true);
				gameAmount = 0;
			}
		}
	}

	private void CheckReaction(int step)
	{
		Dialog_Checker.SetActive(true);
		Eff_Check[step].SetActive(true);
		Snd_Check.Play();
		// Only the x scale is tweened, and easeOutBack overshoots slightly before it settles at 1.
		iTween.ScaleTo(Obj_Checker[step], iTween.Hash("x", 1,"time", 0.4f, "easeType", iTween.EaseType.easeOutBack));
	}

	private void returnOriginPos(string curTargetName)
	{
		Snd_TouchFail.Play();
		iTween.Stop(curTarget);
		iTween.ScaleTo(curTarget, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f));
		// The home position comes from Origin_touchObj at the part's nameByIndex slot.
		iTween.MoveTo(curTarget, iTween.Hash("position", Origin_touchObj[nameByIndex(curTarget.name)], "time", 0.5f));
		iTween.MoveTo(UI_Panal, iTween.Hash("position", Pos_UIOrigin, "time", 0.3f, "easeType", iTween.EaseType.easeInOutCubic, "oncomplete", "UI_EndAction", "oncompletetarget", gameObject));
		Snd_Appear.Play();
		// Makes Update ignore touches until UI_EndAction's delayed reset.
		isReturn = true;

	}

	private GameObject GetTouchObject(Vector3 position)
	{
		RaycastHit hit = new RaycastHit();
		GameObject returnVal = null;
		Ray ray = UICam.ScreenPointToRay(position);
		if (Physics.Raycast(ray.origin, ray.direction * 10.0f, out hit)) {
			if (hit.collider.gameObject.tag.Equals("TouchAble")) {
				returnVal = hit.collider.gameObject;
			}
		}
		return returnVal;
	}

	private void Drag(GameObject detectTarget)
	{
		if (detectTarget != null) {
			if (curTarget.name.Split('_')[0].Equals(detectTarget.name.Split('_')[0])) {
				// isDetected makes the pulse start only on the frame the part first reaches a
				// matching zone, not on every frame it stays there.
				if (!isDetected) {
					isDetected = true;
					isBulk = true;
					// Ping-pongs between the current scale and 0.1 larger, with BulkAction as the
					// onstart callback.
					iTween.ScaleTo(curTarget, iTween.Hash("scale", new Vector3(curTarget.transform.localScale.x + 0.1f, curTarget.transform.localScale.y + 0.1f, curTarget.transform.localScale.z + 0.1f), "time", 0.3f, "loopType", iTween.LoopType.pingPong,"onstart", "BulkAction", "onstarttarget", gameObject));
				}
			} else {
				// Moving over a non-matching zone stops the pulse and returns the part to scale 1.
				if (isDetected) {
					isDetected = false;
					iTween.Stop(curTarget);
					iTween.ScaleTo(curTarget, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f));
				}
			}
		} else {
			if (isDetected) {
				isDetected = false;
				Debug.Log("release");
				iTween.Stop(curTarget);
				iTween.ScaleTo(curTarget, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.3f));
			}
		}		
	}

	/// <summary>
	/// Toggles isBulk on each call, so the sound plays on every other call, starting with the first
	/// because Drag sets isBulk to true.
	/// </summary>
	void BulkAction()
	{
		if (isBulk) {
			isBulk = false;
			Snd_Bulk.Play();
		} else {
			isBulk = true;
		}
	}

	private IEnumerator DragObject()
	{
		Vector3 originPos = curTarget.transform.position;
		Vector3 scrSpace = UICam.WorldToScreenPoint(curTarget.transform.position);
		// offset keeps the grabbed point under the pointer instead of snapping the part's centre
		// to it, and scrSpace.z keeps the conversion at the part's depth from UICam.
		Vector3 offset = curTarget.transform.position - UICam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z));
		while (isTouch) {
			Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y,scrSpace.z);
			curTarget.transform.position = UICam.ScreenToWorldPoint(curScreenSpace) + offset;
			
			// The part's screen position becomes the origin of the GameCam ray in CheckArea.
			Vector3 gameAreaPos = UICam.WorldToScreenPoint(curTarget.transform.position);
			
			detectTarget = CheckArea(gameAreaPos);
			Drag(detectTarget);
			yield return 0;
		}
	}
	
	private int nameByIndex(string name)
	{
		if (name.Equals("Head")) {
			return 0;
		} else if (name.Equals("Leg_L")) {
			return 1;
		} else if (name.Equals("Leg_R")) {
			return 2;
		} else if (name.Equals("Arm_L")) {
			return 3;
		} else if (name.Equals("Arm_R")) {
			return 4;
		} else if (name.Equals("Hand_L")) {
			return 5;
		} else if (name.Equals("Hand_R")) {
			return 6;
		}
		
		// Any unmatched name maps to 0, the same as "Head".
		return 0;
	}

	private GameObject CheckArea(Vector3 position)
	{
		RaycastHit hit = new RaycastHit();
		GameObject returnVal = null;
		Ray ray = GameCam.ScreenPointToRay(position);
		
		Debug.DrawRay(ray.origin, ray.direction * 10);
		if (Physics.Raycast(ray.origin, ray.direction * 10.0f, out hit)) {
			// A hit counts only if the second '_' segment of its name is "CheckArea", so every
			// collider this ray can reach needs a name with at least two segments.
			if (hit.collider.gameObject.name.Split('_')[1].Equals("CheckArea")) {
				returnVal = hit.collider.gameObject;
			} else {
				returnVal = null;
			}
		}
		return returnVal;
	}


}
