/*
 * Runs a tap-the-target mini game as a state machine over dialog objects in DialogData, indexed by
 * SCENE_TYPE ordinal. Update moves to the next scene once the current dialog object has been
 * deactivated elsewhere, and it polls clicks through CheckInput and CheckInput2. ActiveDialog
 * opens a dialog, sets sceneType and clears isActiveStart so that Update acts once per dialog.
 * Each round picks an unused bubble index, asks for 4, 5 or 6 taps, then asks the player to pick
 * the matching box. FixedUpdate shows a hint dialog after 10 idle seconds in a question scene, and
 * after three rounds the game ends.
 */
using UnityEngine;
using System.Collections;

public class GameController_e107_w2_game2 : MonoBehaviour
{
	/// <summary>
	/// Ordinals double as DialogData indices: Start01=0, Question01_01..03=1..3,
	/// TouchCount01..06=4..9, Success01_01..03=10..12, SuccessCnt01..03=13..15, Start02=16,
	/// Question02_01..03=17..19, UI01..03=20..22, Success02_01..03=23..25, Fail01/Fail02=26/27,
	/// Wait01/Wait02=28/29, GameEnd=30, so reordering members changes which dialog opens.
	/// </summary>
	public enum SCENE_TYPE { Start01, Question01_01, Question01_02, Question01_03,
							TouchCount01, TouchCount02, TouchCount03, TouchCount04, TouchCount05, TouchCount06,
							Success01_01, Success01_02, Success01_03, SuccessCnt01, SuccessCnt02, SuccessCnt03,
							Start02, Question02_01, Question02_02, Question02_03,
							UI01, UI02, UI03,
							Success02_01, Success02_02, Success02_03,
							Fail01, Fail02, Wait01, Wait02,
							GameEnd, TheEnd, Non};


	/// <summary>
	/// Seconds of fixed-step time spent idle in a question scene before the Wait01 or Wait02 hint
	/// opens.
	/// </summary>
	private const float NEXT_WAITTIME = 10f;
	/// <summary>
	/// Number of completed rounds (Success02 scenes) that ends the game.
	/// </summary>
	private const int SUCCESS_MAX = 3;
	private const float SCALE_RATE = 1.1f;
	private const int MAX_COUNT = 3;

	public GameController_e107_w2_game2.SCENE_TYPE sceneType = GameController_e107_w2_game2.SCENE_TYPE.Non;
	public GameObject[] DialogData;
	public Camera GameCarema;
	public GameObject EffHandTouch, EffWaitTouch;
	public GameObject[] effNumbers, boubleBoxes, effWaitTouch_BoubleBoxes;

	private float waitTime;
	/// <summary>
	/// isInputUser lets CheckInput count taps on TargetPoint objects; isInputUser2 lets CheckInput2
	/// judge which box was picked.
	/// </summary>
	private bool isStart_WaitTime, isInputUser, isInputUser2;
	private int SuccessCount;
	/// <summary>
	/// False while the current dialog is open and still waiting for Update to react to its closing;
	/// set true once Update has reacted, so each closed dialog triggers one transition only.
	/// </summary>
	private bool isActiveStart;
	private RaycastHit hit, hit2;
	/// <summary>
	/// Taps needed per bubble index: index 0 needs 4, 1 needs 5, 2 needs 6.
	/// </summary>
	private int[] boubleCounts = new int[] {4, 5, 6};
	private int boubleTouchCount, boubleIndex;
	/// <summary>
	/// Marks indices already used by a round, so SetBoubleCount never repeats one.
	/// </summary>
	private bool[] isActiveBoubles = new bool[3];

	void Start ()
	{
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		SuccessCount = 0;
		boubleIndex = 0;
		boubleTouchCount = 0;
		isInputUser2 = false;

		// Picks the first round's index before Question01_xx is chosen from it.
		SetBoubleCount();
		ActiveDialog(GameController_e107_w2_game2.SCENE_TYPE.Start01, 0.1f);
	}

	void Update ()
	{
		// TheEnd also skips the input checks below, so clicks are ignored after the game ends.
		if(sceneType == GameController_e107_w2_game2.SCENE_TYPE.GameEnd || sceneType == GameController_e107_w2_game2.SCENE_TYPE.TheEnd){
			isStart_WaitTime = false;
			return;
		}

		switch(sceneType){
		case GameController_e107_w2_game2.SCENE_TYPE.Start01:
			// Same pattern in every case: ActiveDialog set isActiveStart false, and the step fires
			// once the dialog object has been deactivated.
			if(!isActiveStart)
				if(!DialogData[(int)sceneType].activeSelf) {
					isActiveStart = true;
					ActiveDialog((GameController_e107_w2_game2.SCENE_TYPE)((int)GameController_e107_w2_game2.SCENE_TYPE.Question01_01 + boubleIndex), 0.1f);
				}
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.Question01_01:
		case GameController_e107_w2_game2.SCENE_TYPE.Question01_02:
		case GameController_e107_w2_game2.SCENE_TYPE.Question01_03:
			if(!isActiveStart)
				if(!DialogData[(int)sceneType].activeSelf) {
					isActiveStart = true;
					isInputUser = true;
				}
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount01:
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount02:
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount03:
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount04:
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount05:
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount06:
			if(!isActiveStart)
				if(!DialogData[(int)sceneType].activeSelf) {
					isActiveStart = true;
					boubleTouchCount++;

					// Example: boubleIndex 1 needs 5; after TouchCount05 closes the count reaches
					// 5 and Success01_02 opens, else the scene returns to the question.
					if(boubleTouchCount == boubleCounts[boubleIndex]){
						isInputUser = false;
						DeActiveEffWait_Touch();
						DeActiveEffHand_Touch();
						ActiveDialog((GameController_e107_w2_game2.SCENE_TYPE)((int)GameController_e107_w2_game2.SCENE_TYPE.Success01_01 + boubleIndex), 0.1f);
					}else{
						// Sets the scene without reopening the question dialog; isActiveStart
						// stays true, so the question case does nothing and taps keep counting.
						sceneType = (GameController_e107_w2_game2.SCENE_TYPE)((int)GameController_e107_w2_game2.SCENE_TYPE.Question01_01 + boubleIndex);
					}
				}
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.Success01_01:
		case GameController_e107_w2_game2.SCENE_TYPE.Success01_02:
		case GameController_e107_w2_game2.SCENE_TYPE.Success01_03:
			if(!isActiveStart)
				if(!DialogData[(int)sceneType].activeSelf) {
					isActiveStart = true;
					ActiveDialog(GameController_e107_w2_game2.SCENE_TYPE.Start02, 0.1f);
				}
			break;

		case GameController_e107_w2_game2.SCENE_TYPE.Start02:
			if(!isActiveStart)
				if(!DialogData[(int)sceneType].activeSelf) {
					isActiveStart = true;
					ActiveDialog((GameController_e107_w2_game2.SCENE_TYPE)((int)GameController_e107_w2_game2.SCENE_TYPE.Question02_01 + boubleIndex), 0.1f);
				}
			break;

		case GameController_e107_w2_game2.SCENE_TYPE.Question02_01:
		case GameController_e107_w2_game2.SCENE_TYPE.Question02_02:
		case GameController_e107_w2_game2.SCENE_TYPE.Question02_03:
			if(!isActiveStart)
				if(!DialogData[(int)sceneType].activeSelf) {
					isActiveStart = true;
					// Boxes disabled by wrong picks in an earlier round become clickable again.
					for (int i = 0; i < boubleBoxes.Length; i++) {
						if(!boubleBoxes[i].GetComponent<BoxCollider>().enabled)
							boubleBoxes[i].GetComponent<BoxCollider>().enabled = true;
					}
					isInputUser2 = true;
				}
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.Success02_01:
		case GameController_e107_w2_game2.SCENE_TYPE.Success02_02:
		case GameController_e107_w2_game2.SCENE_TYPE.Success02_03:
			if(!isActiveStart)
				if(!DialogData[(int)sceneType].activeSelf) {
					isActiveStart = true;
					// Example: the third Success02 dialog to close brings SuccessCount to 3 and
					// opens GameEnd.
					if(++SuccessCount == SUCCESS_MAX){
						ActiveDialog(GameController_e107_w2_game2.SCENE_TYPE.GameEnd, 0.1f);
					}else{
						SetBoubleCount();
						// Later rounds start at Question01 and skip Start01, after a 1 second
						// delay.
						ActiveDialog((GameController_e107_w2_game2.SCENE_TYPE)((int)GameController_e107_w2_game2.SCENE_TYPE.Question01_01 + boubleIndex), 1f);
					}
				}
			break;
		}

		// Both checks run after the state step, each gated by its own flag.
		CheckInput();
		CheckInput2();
	}

	void FixedUpdate()
	{
		if(sceneType == GameController_e107_w2_game2.SCENE_TYPE.GameEnd || sceneType == GameController_e107_w2_game2.SCENE_TYPE.TheEnd){
			isStart_WaitTime = false;
			return;
		}


		// Only question scenes react to the timeout; in any other scene the timer simply restarts.
		if(isStart_WaitTime){
			waitTime += Time.fixedDeltaTime;
			if(waitTime >= NEXT_WAITTIME){
				switch(sceneType){
				case GameController_e107_w2_game2.SCENE_TYPE.Question01_01:
				case GameController_e107_w2_game2.SCENE_TYPE.Question01_02:
				case GameController_e107_w2_game2.SCENE_TYPE.Question01_03:
					ActiveDialog(GameController_e107_w2_game2.SCENE_TYPE.Wait01);
					break;
				case GameController_e107_w2_game2.SCENE_TYPE.Question02_01:
				case GameController_e107_w2_game2.SCENE_TYPE.Question02_02:
				case GameController_e107_w2_game2.SCENE_TYPE.Question02_03:
					ActiveDialog(GameController_e107_w2_game2.SCENE_TYPE.Wait02);
					break;
				}
				// Restarts counting so the hint can open again after another 10 seconds.
				waitTime = 0;
			}
		}

	}
	

	void CheckInput(){
		if(!isInputUser) return;

		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = GameCarema.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hit))
			{
				// Clicks are ignored while time is paused.
				if(Time.timeScale == 0){
					return;
				}
				if(hit.transform.gameObject.CompareTag("TargetPoint")){
					// Dialog chosen by taps so far: with two counted, TouchCount03 opens.
					ActiveDialog((GameController_e107_w2_game2.SCENE_TYPE)((int)GameController_e107_w2_game2.SCENE_TYPE.TouchCount01 + boubleTouchCount));
				}
				else
				{
				}
			}
		}
	}

	void CheckInput2(){
		if(!isInputUser2) return;
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = GameCarema.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit))
			{
				if(Time.timeScale == 0){
					return;
				}
				if(hit.transform.gameObject.CompareTag("TargetPoint")){
					for (int i = 0; i < boubleBoxes.Length; i++) {
						if(hit.transform.gameObject == boubleBoxes[i]){
							// The right box is the one whose array position equals the round's
							// bubble index.
							if(i == boubleIndex){
								isInputUser2 = false;
								ActiveDialog((GameController_e107_w2_game2.SCENE_TYPE)((int)GameController_e107_w2_game2.SCENE_TYPE.Success02_01 + i));
							}else{
								// A wrong box plays its action, stops taking clicks and hides its
								// hint effect, and the scene stays on the question.
								boubleBoxes[i].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
								boubleBoxes[i].GetComponent<BoxCollider>().enabled = false;
								effWaitTouch_BoubleBoxes[i].SetActive(false);
								// The integer Random.Range excludes its maximum, so the +1 lets
								// Fail02 be chosen as well as Fail01.
								ActiveDialog((GameController_e107_w2_game2.SCENE_TYPE)Random.Range((int)GameController_e107_w2_game2.SCENE_TYPE.Fail01, (int)GameController_e107_w2_game2.SCENE_TYPE.Fail02+1));
							}

							break;
						}
					}
				}
				else
				{

				}
			}
		}
	}

	void SetBoubleCount(){
		boubleIndex = 0;
		boubleTouchCount = 0;
		bool found = false;
		// Redraws until an index not yet marked in isActiveBoubles comes up; three rounds use each
		// of the three indices once.
		do {
			boubleIndex = Random.Range(0, 3);
			if(!isActiveBoubles[boubleIndex]) found = true;
		} while(!found);

		isActiveBoubles[boubleIndex] = true;
	}

	void ResetWaitTime(){
		waitTime = 0;
	}

	/// <summary>
	/// Shows both touch effects after the delay, skipping any effect left unassigned.
	/// </summary>
	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log("EffHandTouch Enable");
		if(EffHandTouch != null)
			EffHandTouch.SetActive(true);
		if(EffWaitTouch != null)
			EffWaitTouch.SetActive(true);
	}

	/// <summary>
	/// Disables the effect only if one is assigned and active.
	/// </summary>
	public void DeActiveEffHand_Touch()
	{
		if(EffHandTouch != null){
			if(EffHandTouch.activeSelf)
			{
				Debug.Log("EffHandTouch Disable");
				EffHandTouch.SetActive(false);
			}
		}
	}
	public void DeActiveEffWait_Touch()
	{
		if(EffWaitTouch != null){
			if(EffWaitTouch.activeSelf)
			{
				Debug.Log("EffWaitTouch Disable");
				EffWaitTouch.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Delayed overload: the scene change happens after delayTime seconds through a coroutine, so
	/// sceneType is unchanged until then.
	/// </summary>
	void ActiveDialog(GameController_e107_w2_game2.SCENE_TYPE type, float delayTime){
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	IEnumerator ActiveWaitingDialog(GameController_e107_w2_game2.SCENE_TYPE type, float delayTime){
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}

	public void ActiveDialog(GameController_e107_w2_game2.SCENE_TYPE type){
		Debug.Log("ActiveDialog type="+type);

		// Opening any dialog resets the idle timer.
		isStart_WaitTime = false;
		waitTime = 0;

		switch(type){
		case GameController_e107_w2_game2.SCENE_TYPE.Start01:
		case GameController_e107_w2_game2.SCENE_TYPE.Start02:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.Question01_01:
		case GameController_e107_w2_game2.SCENE_TYPE.Question01_02:
		case GameController_e107_w2_game2.SCENE_TYPE.Question01_03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.Question02_01:
		case GameController_e107_w2_game2.SCENE_TYPE.Question02_02:
		case GameController_e107_w2_game2.SCENE_TYPE.Question02_03:
			DialogData[(int)type].SetActive(true);
			// Opens the matching UI0x dialog too, three slots later: Question02_01 (17) also opens
			// UI01 (20).
			DialogData[(int)type+3].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount01:
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount02:
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount03:
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount04:
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount05:
		case GameController_e107_w2_game2.SCENE_TYPE.TouchCount06:
			DialogData[(int)type].SetActive(true);
			// Shows a fresh copy of the number effect for the tap count so far; the template stays
			// in effNumbers.
			GameObject effNumbersClone = Instantiate(effNumbers[boubleTouchCount]) as GameObject;
			effNumbersClone.SetActive(true);

			isActiveStart = false;
			sceneType = type;
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.Success01_01:
		case GameController_e107_w2_game2.SCENE_TYPE.Success01_02:
		case GameController_e107_w2_game2.SCENE_TYPE.Success01_03:
			DialogData[(int)type].SetActive(true);
			// Opens the matching SuccessCnt0x dialog too, three slots later: Success01_01 (10)
			// also opens SuccessCnt01 (13).
			DialogData[(int)type+3].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.Success02_01:
		case GameController_e107_w2_game2.SCENE_TYPE.Success02_02:
		case GameController_e107_w2_game2.SCENE_TYPE.Success02_03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		// Fail and Wait dialogs leave sceneType and isActiveStart unchanged, so Update keeps
		// waiting on the question dialog's state.
		case GameController_e107_w2_game2.SCENE_TYPE.Fail01:
		case GameController_e107_w2_game2.SCENE_TYPE.Fail02:
			DialogData[(int)type].SetActive(true);
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.Wait01:
		case GameController_e107_w2_game2.SCENE_TYPE.Wait02:
			DialogData[(int)type].SetActive(true);
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.GameEnd:
			// The state becomes TheEnd rather than GameEnd, and Update and FixedUpdate then return
			// early.
			sceneType = GameController_e107_w2_game2.SCENE_TYPE.TheEnd;
			DialogData[(int)type].SetActive(true);
			
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.TheEnd:
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
		case GameController_e107_w2_game2.SCENE_TYPE.Non:
			break;
		}

		// The idle timer restarts after every dialog call; in end states FixedUpdate turns it back
		// off.
		isStart_WaitTime = true;
	}

}
