/*
 * Runs a two-phase letter-matching round as a state machine driven by sceneType. A click on a
 * tagged letter flies it to a start point, and then the camera and the letter move on to a second
 * point. A click on the matching collision box then sends the letter into the bag, and the camera
 * returns for the next round until ten letters are cleared. Dialogs are GameObjects in DialogData,
 * indexed by SCENE_TYPE, and iTween completion callbacks and coroutines chain the steps through
 * the shared selectIndex and SuccessCount.
 */
using UnityEngine;
using System.Collections;

public class GameController_e104_w4_2 : MonoBehaviour {
	/// <summary>
	/// Seconds without a new dialog or a letter click before FixedUpdate re-runs ActiveDialog for
	/// the current sceneType as a reminder.
	/// </summary>
	private const float NEXT_WAITTIME = 10.0f;
	/// <summary>
	/// Number of cleared letters that ends the game; equal to the ten entries of AlphabetType.
	/// </summary>
	private const int MAX_COUNT = 10;
	/// <summary>
	/// The values' numbers are used as indexes into cameraMovePoint and letterMovePoint.
	/// </summary>
	public enum MOVE_TYPE {
		Start,
		Move1,
		Move2
	};
	/// <summary>
	/// Each value's number indexes DialogData, so that array must follow this order. Find and
	/// Success run in the same five-group order as the pairs of AlphabetType.
	/// </summary>
	public enum SCENE_TYPE {
		Start01 = 0,
		Start02,
		Start03,
		Find01,
		Find02,
		Find03,
		Find04,
		Find05,
		Success01,
		Success02,
		Success03,
		Success04,
		Success05,
		Fail01,
		Fail02,
		Wait,
		Wait2,
		GameEnd,
		TheEnd,
		Non
	};
	public GameObject[] DialogData;

	public GameObject GameCarema;
	public GameObject EffHandTouch;
	public GameObject EffHandTouch2;
	public GameObject effectClear;
	public Transform[] cameraMovePoint;
	public Transform[] letterMovePoint;
	public GameObject[] Letters;
	public GameObject[] Letters_InBag;
	public GameObject[] Alphabet;
	public GameObject[] Somethings;
	public Vector3 Fly_EndPoint;
	public GameObject LetterBag;
	public Vector3 LetterBag_ClearPoint;

	public GameObject effectTouch;
	public GameObject effectTouch2;
	public GameObject effectObjectClear;
	public GameObject effectDimWall;
	public GameObject effectTouchWait;
	public GameObject effectPickup;

	public AudioSource sndTouchStart;
	public AudioSource sndObjectMove;
	public AudioSource sndObjectMove2;
	public AudioSource sndObjectOK;
	public AudioSource sndObjectAppear;			
	public AudioSource sndTouchFail;
	public AudioSource sndObjectClear;
	public AudioSource sndFallen;
	public AudioSource sndFly;
	public AudioSource sndFlySong;

	public SCENE_TYPE sceneType = SCENE_TYPE.Non;

	private readonly Vector3 scaleMoveObject = new Vector3(1.2f, 1.2f, 1.2f);
	private readonly Vector3 scaleSelectObject = new Vector3(1.5f, 1.5f, 1.5f);
	private readonly Vector3 scaleClearObject = new Vector3(0.639f, 0.639f, 0.639f);
	
	/// <summary>
	/// Per-letter flag, parallel to Letters, so that idle shaking skips letters already in the bag.
	/// </summary>
	private bool[] isClearLetters;
	/// <summary>
	/// Names come in pairs, so index i belongs to group i/2: L and L2 are group 0, and P and P2 are
	/// group 4. Letters must follow this same order.
	/// </summary>
	private string[] AlphabetType = new string[] {"L", "L2", "M", "M2", "N", "N2", "O", "O2", "P", "P2"};
	/// <summary>
	/// Index into AlphabetType and Letters of the letter in play; every later step of the round
	/// reads it.
	/// </summary>
	private int selectIndex = -1;
	/// <summary>
	/// isInputUser enables clicks for the letter phase, and isInputUser2 enables clicks for the
	/// box-matching phase.
	/// </summary>
	public bool isInputUser = false;
	public bool isInputUser2 = false;
	public float waitTime;
	private bool isStart_WaitTime = false;
	private RaycastHit hit;
	/// <summary>
	/// False means a Start dialog has been issued and Update may advance once that dialog is
	/// inactive. Update sets it back to true so each advance happens only once.
	/// </summary>
	private bool isActiveStart = false;
	private int SuccessCount;

	private void Start () {
		isInputUser = isInputUser2 = false;				
		// Set before ActiveDialog, which clears it again so that Update reacts to the Start01
		// dialog.
		isActiveStart = true;
		isStart_WaitTime = true;
		SuccessCount = 0;
				
		isClearLetters = new bool[Letters.Length];
		for (int i=0; i < isClearLetters.Length; ++i) {
			isClearLetters[i] = false;
		}
		
		GameCarema.transform.position = cameraMovePoint[0].position;
		ActiveDialog(SCENE_TYPE.Start01);
	}
	
	private void Update () {
		// After the game ends, no state changes or input are handled and the idle timer stays off.
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
			isStart_WaitTime = false;
			return;
		}
		
		switch (sceneType)
		{
		case SCENE_TYPE.Start01:
			// Once the dialog is closed, this opens letter input and switches to Wait, so the idle
			// reminder shakes every uncleared letter. It also shows the hand hint.
			if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
				isInputUser = true;				
				isActiveStart = true;				
				sceneType = SCENE_TYPE.Wait;				
				StartCoroutine(ActiveEffHand_Touch(0.01f));
				sndTouchStart.Play();
			}
			break;

		case SCENE_TYPE.Start02:
			// Start02 only leads on to Start03; sceneType holds Wait2 until ActiveDialog sets
			// Start03.
			if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {				
				isActiveStart = true;
				sceneType = SCENE_TYPE.Wait2; 
				ActiveDialog(SCENE_TYPE.Start03);
			}
			break;

		case SCENE_TYPE.Start03:
			// Opens box input. The hand hint appears only in the first round, while the waiting
			// effect appears in every round.
			if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
				isInputUser2 = true;
				isActiveStart = true;
				sceneType = SCENE_TYPE.Wait2; 
				
				if (SuccessCount == 0) {
					StartCoroutine(ActiveEffHand_Touch2(0.1f));
				}
				
				effectTouchWait.SetActive(true);
			}
			break;
		}
		
		if (isInputUser) {
			CheckInput();
		}
		if (isInputUser2) {
			CheckInput2();
		}
	}

	void FixedUpdate()
	{
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
			isStart_WaitTime = false;
			return;
		}

		// The count runs only while ActiveDialog has armed it, and each ActiveDialog call resets
		// it. In Wait or Wait2, reaching 10 s shakes the letters and shows the prompt again.
		if (isStart_WaitTime) {
			waitTime += Time.fixedDeltaTime;
			if (waitTime >= NEXT_WAITTIME) {
				ActiveDialog(sceneType);
				waitTime = 0;
			}
		}
	}

	private void CheckInput()
	{
		// Any hit hides the hand hint, even while paused; with timeScale at zero the click is then
		// ignored.
		if(Input.GetMouseButtonDown(0)) {			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hit)) {
				DeActiveEffHand_Touch();
				
				if (Time.timeScale == 0) {
					return;	
				}
				
				Debug.Log("CheckInput :: Ray hit object=" + hit.transform.gameObject);
				// Only TargetPoint objects count, and their split names choose the action.
				if (hit.transform.gameObject.CompareTag("TargetPoint")) {
					ActiveTouchObject(hit.point, hit.transform.gameObject.name);
				}
			}
		}
	}

	private void CheckInput2()
	{
		if(Input.GetMouseButtonDown(0)) {			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hit)) {
				DeActiveEffHand_Touch2();
				
				if (Time.timeScale == 0) {
					return;	
				}
				
				Debug.Log("CheckInput2 :: Ray hit object=" + hit.transform.gameObject);
				// The matching phase reacts only to CollisionBox objects.
				if (hit.transform.gameObject.CompareTag("CollisionBox")) {
					ActiveClearObject(hit.point, hit.transform.gameObject.name);
				}
			}
		}
	}
	
	private void ActiveTouchObject(Vector3 hitPos, string hitName)
	{
		ResetWaitTime();
		// Names follow kind_id, such as letter_M2 or apple_1, and the letter and apple cases read
		// words[1].
		string[] words = hitName.Split('_');				
		switch(words[0])
		{
		case "letter":
			isInputUser = false;
			// Example: letter_M2 matches AlphabetType[3], so selectIndex becomes 3.
			selectIndex = -1;
			for (int i=0; i < AlphabetType.Length; ++i) {
				if (words[1].Equals(AlphabetType[i])) {
					Debug.Log ("ActiveTouchObject Same Index=" + i);
					selectIndex = i;
					
					break;
				}
			}
			if (selectIndex == -1) {
				Debug.Log ("Nothing  same Alphabet");
			} else {
				// Turning off the collider keeps raycasts from picking the chosen letter again
				// while it moves.
				Letters[selectIndex].GetComponent<BoxCollider>().enabled = false;
				GameObject touchEff = Instantiate(effectTouch, Letters[selectIndex].transform.position, effectTouch.transform.rotation) as GameObject;
				touchEff.SetActive(true);

				StartCoroutine(MoveObject(1.0f));
			}
			break;
		case "apple":
			// The number after apple indexes Somethings; that object drops 3 units and
			// CompleteFallen hides it.
			if (words[1] != null && words[1] != string.Empty) {
				int index = int.Parse(words[1]);

				sndTouchFail.Play();
				// Random.Range with ints excludes its upper bound, so the +1 lets Fail02 be
				// picked.
				ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Fail01, (int)SCENE_TYPE.Fail02+1));
				
				iTween.MoveTo(Somethings[index], iTween.Hash("y", Somethings[index].transform.position.y - 3.0f, "time", 0.5f, 
		                                               	"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInBack, "oncomplete", "CompleteFallen", "oncompleteparams", index, "oncompletetarget", gameObject));
			}
			break;
		case "npc":
			sndTouchFail.Play();
			ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Fail01, (int)SCENE_TYPE.Fail02+1));
			
			// Somethings[0] retreats 4 units along z, and then CompleteFlown hides it.
			iTween.MoveTo(Somethings[0], iTween.Hash("z", Somethings[0].transform.position.z - 4.0f, "time", 1.5f, 
		                                               	"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInBack, "oncomplete", "CompleteFlown", "oncompletetarget", gameObject));
			Somethings[0].GetComponent<ActorChar>().LoopAction(5, false);

			sndFly.Play();
			break;
		}
	}
	
	/// <summary>
	/// iTween oncomplete target for the fall; index arrives through oncompleteparams.
	/// </summary>
	private void CompleteFallen(int index)
	{
		Somethings[index].SetActive(false);
		sndFallen.Play();
	}
	
	private void CompleteFlown()
	{
		Somethings[0].SetActive(false);
		sndFlySong.Play();
	}
	
	/// <summary>
	/// Flies the selected letter to the Start point with its trail shown, and CompleteMoveObject
	/// continues the chain.
	/// </summary>
	private IEnumerator MoveObject(float delay) {
		yield return new WaitForSeconds(delay);

		iTween.RotateTo(Letters[selectIndex], letterMovePoint[(int)MOVE_TYPE.Start].rotation.eulerAngles, 0.5f);
		iTween.MoveTo(Letters[selectIndex], iTween.Hash("position", letterMovePoint[(int)MOVE_TYPE.Start].position, "time", 0.8f, 
		                                               	"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "CompleteMoveObject", "oncompletetarget", gameObject));
		Letters[selectIndex].transform.FindChild("eff_startrail").gameObject.SetActive(true);

		sndObjectMove.Play();
	}
	
	private void CompleteMoveObject()
	{
		Letters[selectIndex].transform.FindChild("eff_startrail").gameObject.SetActive(false);
		
		// Each pair of letters shares one Find dialog: selectIndex 3 gives Find01 + 3/2 = Find02.
		ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Find01 + selectIndex/2));
		
		// true requests the forward move to Move1 with dimming, after which CompleteMoveCamera
		// runs the Start02/Start03 prompts.
		StartCoroutine(MoveCamera(1.0f, (int)MOVE_TYPE.Move1, true));

	}
	
	/// <summary>
	/// Moves the camera to cameraMovePoint[type]. With isDimWall set, the letter goes along to the
	/// matching letterMovePoint and grows; without it, the camera simply returns and dimming is
	/// switched off. The flag is passed on to CompleteMoveCamera.
	/// </summary>
	private IEnumerator MoveCamera(float delay, int type, bool isDimWall) {
		yield return new WaitForSeconds(delay);

		sndObjectOK.Play();
		effectDimWall.SetActive(isDimWall);
		
		if (isDimWall) {
			iTween.MoveTo(GameCarema, iTween.Hash("position", cameraMovePoint[type].position, "time", 1.5f, 
			                                               	"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInBack, "oncomplete", "CompleteMoveCamera", "oncompleteparams", isDimWall, "oncompletetarget", gameObject));

			Letters[selectIndex].transform.GetChild(0).gameObject.SetActive(true);
			iTween.ScaleTo(Letters[selectIndex], scaleMoveObject, 1.0f);
			iTween.RotateTo(Letters[selectIndex], letterMovePoint[type].rotation.eulerAngles, 1.0f);
			iTween.MoveTo(Letters[selectIndex], iTween.Hash("position", letterMovePoint[type].position, "time", 1.2f, 
         	   		"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInBack));
			
			sndObjectMove2.Play();
		} else {
			iTween.MoveTo(GameCarema, iTween.Hash("position", cameraMovePoint[type].position, "time", 1.0f, 
			                                               	"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInBack, "oncomplete", "CompleteMoveCamera", "oncompleteparams", isDimWall, "oncompletetarget", gameObject));
		}		
	}
	
	/// <summary>
	/// isSecondStart is the isDimWall passed through iTween. After the forward move, the first
	/// round gets Start02 and then Start03, while later rounds go straight to Start03. After the
	/// return move, Start01 shows no dialog once a letter is cleared, so Update finds its dialog
	/// inactive and reopens letter input at once.
	/// </summary>
	private void CompleteMoveCamera(bool isSecondStart)
	{
		if (isSecondStart) {
			Letters[selectIndex].transform.FindChild("eff_startrail").gameObject.SetActive(false);
			
			if (SuccessCount == 0) {
				ActiveDialog(SCENE_TYPE.Start02);
			} else {
				ActiveDialog(SCENE_TYPE.Start03);
			}
		} else {
			ActiveDialog(SCENE_TYPE.Start01);
		}
	}

	/// <summary>
	/// Box names are matched whole against the even entries L, M, N, O and P. Success needs the
	/// box's group i/2 to equal selectIndex/2, so box M (i=2) accepts selectIndex 2 or 3.
	/// </summary>
	private void ActiveClearObject(Vector3 hitPos, string hitName)
	{		
		string[] words = hitName.Split('_');			
		int index = -1;
		for (int i=0; i < AlphabetType.Length; i+=2) {
			if (hitName.Equals(AlphabetType[i])) {
				Debug.Log ("ActiveTouchObject Same Index=" + i);
				if (selectIndex/2 == i/2) {
					isInputUser2 = false;
					effectTouchWait.SetActive(false);

					GameObject touchEff = Instantiate(effectTouch2, Alphabet[selectIndex/2].transform.position, effectTouch2.transform.rotation) as GameObject;
					touchEff.SetActive(true);
					
					// Enum arithmetic: Success01 plus the letter's group picks the matching
					// Success dialog.
					ActiveDialog((SCENE_TYPE)(SCENE_TYPE.Success01 + selectIndex/2));
					
					StartCoroutine(MoveObject2(1.0f));
				}
				else {
					sndTouchFail.Play();					
					ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Fail01, (int)SCENE_TYPE.Fail02+1));
					
					// A wrong box shakes only the selected letter and blocks box input for 2 s,
					// until AcitveTouchWait re-enables it.
					ShakeObject(true);

					isInputUser2 = false;
					effectTouchWait.SetActive(false);
					
					StartCoroutine(AcitveTouchWait(2.0f));
				}
				break;
			}
		}
	}

	private IEnumerator AcitveTouchWait(float delay) {
		yield return new WaitForSeconds(delay);

		isInputUser2 = true;
		effectTouchWait.SetActive(true);
	}

	/// <summary>
	/// Flies the letter to its slot in Letters_InBag while shrinking it to scaleClearObject. It
	/// spawns two pickup effects near the slot 0.6 s and 0.9 s after the flight starts, and
	/// CompleteClearObject runs when the flight ends.
	/// </summary>
	private IEnumerator MoveObject2(float delay) {
		yield return new WaitForSeconds(delay);
		
		sndObjectMove.Play();			

		iTween.RotateTo(Letters[selectIndex], Letters_InBag[selectIndex].transform.rotation.eulerAngles, 0.5f);
		iTween.ScaleTo(Letters[selectIndex], scaleClearObject, 0.5f);
		iTween.MoveTo(Letters[selectIndex], iTween.Hash("position", Letters_InBag[selectIndex].transform.position, "time", 0.8f, 
		                                               	"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "CompleteClearObject", "oncompletetarget", gameObject));
		Letters[selectIndex].transform.FindChild("eff_startrail").gameObject.SetActive(true);

		yield return new WaitForSeconds(0.6f);
		Vector3 posPickup = Letters_InBag[selectIndex].transform.position;
		posPickup.z -= 0.054f;
		GameObject goPickup1 = Instantiate(effectPickup, posPickup, effectPickup.transform.rotation) as GameObject;
		goPickup1.SetActive(true);

		yield return new WaitForSeconds(0.3f);
		GameObject goPickup2 = Instantiate(effectPickup, posPickup, effectPickup.transform.rotation) as GameObject;
		goPickup2.SetActive(true);
	}
	
	private IEnumerator ActivePickupEffect(float delay) {
		yield return new WaitForSeconds(delay);

	}

	private IEnumerator GotoHomeObject(float delay) {
		yield return new WaitForSeconds(delay);
		
		iTween.RotateTo(Letters[selectIndex], Letters_InBag[selectIndex].transform.rotation.eulerAngles, 1.0f);
		iTween.ScaleTo(Letters[selectIndex], scaleClearObject, 1.0f);
		iTween.MoveTo(Letters[selectIndex], iTween.Hash("position", Letters_InBag[selectIndex].transform.position, "time", 1.5f, 
		                                               	"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "CompleteClearObject", "oncompletetarget", gameObject));
		Letters[selectIndex].transform.FindChild("eff_startrail").gameObject.SetActive(true);
	}

	/// <summary>
	/// Ends a match by reparenting the letter under LetterBag, so it travels with the bag at game
	/// end. Below ten successes the camera returns to the Start point without dimming; at ten,
	/// GameEnd follows after 1 s.
	/// </summary>
	private void CompleteClearObject()
	{
		Letters[selectIndex].transform.FindChild("eff_startrail").gameObject.SetActive(false);
		
		Letters[selectIndex].transform.parent = LetterBag.transform;
		
		GameObject clearEff = Instantiate(effectObjectClear, Letters[selectIndex].transform.position, effectObjectClear.transform.rotation) as GameObject;
		clearEff.SetActive(true);

		sndObjectClear.Play();
		SuccessCount++;
		isClearLetters[selectIndex] = true;
		
		if (SuccessCount < MAX_COUNT) {
			StartCoroutine(MoveCamera(1.0f, (int)MOVE_TYPE.Start, false));
		} else {
			ActiveDialog(SCENE_TYPE.GameEnd, 1.0f);
		}
	}

	/// <summary>
	/// true shakes only the selected letter, and false shakes every letter not yet cleared.
	/// ActionStart is sent by name, and a missing receiver is ignored.
	/// </summary>
	private void ShakeObject(bool isOne)
	{
		if (isOne) {
			Letters[selectIndex].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		} else {
			for (int i=0; i < Letters.Length; ++i) {
				if (!isClearLetters[i]) {
					Letters[i].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	/// <summary>
	/// Called on each letter-phase click so the idle reminder restarts its 10 s count.
	/// </summary>
	public void ResetWaitTime ()
	{
		waitTime = 0;
	}

	private IEnumerator ActiveEffHand_Touch(float delay) {
		yield return new WaitForSeconds(delay);
		
		Debug.Log("EffHandTouch Enable");
		EffHandTouch.SetActive(true);
	}
	
	public void DeActiveEffHand_Touch()
	{
		if (EffHandTouch.activeSelf) {
			Debug.Log("EffHandTouch Disable");
			EffHandTouch.SetActive(false);
		}
	}
	
	private IEnumerator ActiveEffHand_Touch2(float delay) {
		yield return new WaitForSeconds(delay);
		
		Debug.Log("EffHandTouch2 Enable");
		EffHandTouch2.SetActive(true);
	}
	
	public void DeActiveEffHand_Touch2()
	{
		if (EffHandTouch2.activeSelf) {
			Debug.Log("EffHandTouch2 Disable");
			EffHandTouch2.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the clear effect and then, 1.5 s later, the TheEnd dialog; it is started by the
	/// GameEnd case.
	/// </summary>
	private IEnumerator ActiveClear(float delay) {
		yield return new WaitForSeconds(delay);
		
		effectClear.SetActive(true);
		ActiveDialog(SCENE_TYPE.TheEnd, 1.5f);

	}

	
	/// <summary>
	/// Delayed form: a coroutine waits delayTime seconds and then calls the immediate overload.
	/// </summary>
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime) {
		yield return new WaitForSeconds(delayTime);
		
		ActiveDialog(type);
	}

	/// <summary>
	/// Shows the dialog for type and performs that scene's side effects. The idle timer is stopped
	/// and cleared first and rearmed at the end, so every call restarts the 10 s count. Only the
	/// Start cases and GameEnd change sceneType, so other dialogs leave the flow state as it is.
	/// </summary>
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type=" +  type);
		isStart_WaitTime = false;
		waitTime = 0f;

		switch(type)
		{
		case SCENE_TYPE.Start01:
			// Start dialogs are shown only before the first success. Later rounds still set the
			// state, so Update advances without waiting.
			if (SuccessCount == 0) {
				DialogData[(int) type].SetActive(true);
			}
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Start02:
			if (SuccessCount == 0) {
				DialogData[(int) type].SetActive(true);
			}
			isActiveStart = false;
			sceneType = type;

			break;
		case SCENE_TYPE.Start03:
			sndObjectAppear.Play();

			// Punches the selected letter through selectIndex, so Start03 requires a chosen
			// letter.
			iTween.PunchScale(Letters[selectIndex], iTween.Hash("amount", scaleSelectObject, "delay", 0.3f, "time", 1.1f));
			
			if (SuccessCount == 0) {
				DialogData[(int) type].SetActive(true);
			}
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Find01:
		case SCENE_TYPE.Find02:
		case SCENE_TYPE.Find03:
		case SCENE_TYPE.Find04:
		case SCENE_TYPE.Find05:
			DialogData[(int) type].SetActive(true);
			break;
			
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
		case SCENE_TYPE.Success04:
		case SCENE_TYPE.Success05:
			DialogData[(int) type].SetActive(true);
			break;

		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
			DialogData[(int) type].SetActive(true);
			break;
			
		case SCENE_TYPE.Wait:
			// Wait re-prompts the letter phase by shaking all uncleared letters, while Wait2
			// re-prompts the box phase by shaking only the selected letter.
			ShakeObject(false);
			DialogData[(int) type].SetActive(true);
			break;
		case SCENE_TYPE.Wait2:
			ShakeObject(true);
			DialogData[(int) type].SetActive(true);
			break;
		case SCENE_TYPE.GameEnd:
			// Setting GameEnd stops Update and FixedUpdate, and the bag, which holds every cleared
			// letter as a child, moves to LetterBag_ClearPoint.
			sceneType = type;
			iTween.MoveTo(LetterBag , iTween.Hash("position", LetterBag_ClearPoint, "time", 1.0f, 
		                        "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInBack));			
			StartCoroutine(ActiveClear(1.5f));
			Debug.Log ("Game End~~~~~~~~~~~~~~~");
			break;
		case SCENE_TYPE.TheEnd:
			DialogData[(int) type].SetActive(true);
			break;
		case SCENE_TYPE.Non:
			break;
		}
		isStart_WaitTime = true;
	}
}
