/*
 * Runs three rounds of a pick-the-tent game: each round places clones of six shapes under six
 * tents, spins the tents, hides npcObj behind the tent that holds the target shape, then waits for
 * a tap. TimeCheck plays the round's intro and enables touch. Update turns a tap into
 * SuccessAction or FailAction, which hand off to successCoroutine or failCoroutine. Each coroutine
 * loops forever and runs its sequence only when its flag (startDelay, failDelay, successDelay,
 * bWaitAction) was set just before it was restarted by name. gameCountIndex selects the round from
 * 0 to 2; a success either starts the next round through ReStartAction or, after round 2,
 * activates loadScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ep132_C1_GameController : MonoBehaviour {
	public GameObject[] shapeTent;
	public GameObject[] guideSound;
	public GameObject[] startSound;
	public GameObject[] successSound;
	public GameObject[] success2Sound;
	public GameObject[] failSound;
	public GameObject[] waitSound;
	public GameObject endSound;
	public Transform[] shapeTentPos;
	public Transform[] shapeBackPos;
	public GameObject[] shapeCircle;
	public GameObject[] shapeStar;
	public GameObject[] shapeSquare;
	public GameObject[] shapeTriangle;
	/// <summary>
	/// Indexed by gameCountIndex, like npcObj, guideSound, startSound, success2Sound and
	/// effStarEff, so each needs at least three entries.
	/// </summary>
	public GameObject[] correctObj;
	public Transform correctPos;
	public Transform correctOutPos;
	public GameObject[] npcObj;
	public GameObject cameraOutAction;
	public GameObject cameraInAction;
	public GameObject[] cameraAction;
	public GameObject[] effStarEff;

	public GameObject uiBackMenu;
	public GameObject endStarStampMap;
	public GameObject loadScene;
	public GameObject ui_effhand_touch;
	public Transform itemFrontPos;
	public Transform itemBackPos;
	public GameObject[] waterBallonColor;
	public GameObject[] effectWaterBallon;
	public Transform waterBallonStartPos;
	public GameObject event_appear_001;
	public GameObject char_swiper_move_001;
	public GameObject buble_Down;
	public GameObject ui_SpeechBubble01;
	public GameObject minigame_sandcastle_select;
	public GameObject char_pritevio_jump_001;
	public GameObject event_up_down;
	public GameObject minigameShell_find;
	public GameObject event_boxdrop_001;
	public GameObject newEpisode;
	public GameObject ui_GameFeedback05;

	/// <summary>
	/// Current round, 0 to 2; only ReStartAction increments it.
	/// </summary>
	private int gameCountIndex;
	private bool startDelay;
	private bool failDelay;
	private bool successDelay;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	public Camera cam;
	public bool isTouchEnable;
	/// <summary>
	/// Slot of the tapped clone; slot 0 always holds the target shape.
	/// </summary>
	private int selectNumber;
	private int waterColorIndex;
	/// <summary>
	/// Seconds without a tap, while touch is enabled, before the hint pulse in WaitCheck runs.
	/// </summary>
	public float waitActionDelay;
	private bool bWaitAction;
	private bool bWaiting;
	private int waitCount;

	/// <summary>
	/// Clones for the current round, indexed by slot. number[slot] is the tent each clone sits
	/// under, tempScale[slot] its starting scale, and isCheck[slot] records whether it was already
	/// tapped.
	/// </summary>
	private GameObject[] tempObj = new GameObject[6];
	private GameObject[] npcObjtemp = new GameObject[3];
	private bool[] isCheck = new bool[6];
	private int[] number = new int[6];
	private int[] selectNum = new int[6];
	private Vector3[] tempScale = new Vector3[6];


	/// <summary>
	/// Time the idle timer last restarted. Update keeps it at the current time while touch is
	/// disabled, so the hint delay only counts time spent waiting for a tap.
	/// </summary>
	float checkTime = float.MaxValue;

	void SetCheckTimeNow(){
		checkTime = Time.time;
	}
	void SetCheckTimeMax(){
		checkTime = float.MaxValue;
	}
	void Start () {
		shapTentBoxColiderCheck (false);
		startDelay = true;
		CheckSelectReset ();
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");

	}
	private void CheckSelectReset(){
		for (int i = 0; i < 6; i++) {
			isCheck [i] = false;
		}
	}
	/// <summary>
	/// Toggles the colliders on the first six tents, so shapeTent must have at least six entries.
	/// </summary>
	private void shapTentBoxColiderCheck(bool checkbool){
		for (int i = 0; i < 6; i++) {
			shapeTent [i].GetComponent<Collider> ().enabled = checkbool;
		}
	}

	private void PingpongAction(){
		ui_SpeechBubble01.SetActive (true);

		iTween.ScaleBy (correctObj [gameCountIndex],   iTween.Hash ("x", 1.1f, "y",  1.1f, "z", 1.1f,"Time", 0.4f,"LoopType","PingPong"));
	}
	private void PingPoinActionStop(){
		waitSoundFx (false);
		ui_SpeechBubble01.SetActive (false);
		iTween.Stop (correctObj [gameCountIndex]);
	}

	/// <summary>
	/// Hint pulse: repeatedly scales all six clones up by 1.1 and back, and plays one of the two
	/// wait sounds.
	/// </summary>
	private void PingPongActionWait(){
		ui_SpeechBubble01.SetActive (true);
		waitSoundFx (true);
		for(int i = 0 ; i<6; i++){
			iTween.ScaleBy (tempObj [i],   iTween.Hash ("x", 1.1f, "y",  1.1f, "z", 1.1f,"Time", 0.4f,"LoopType","PingPong"));
		}
	}
	/// <summary>
	/// Stops the pulse and restores each clone's recorded scale, because stopping the loop partway
	/// would leave the clone enlarged. Null slots are skipped, and this includes clones already
	/// destroyed, since Unity's == treats those as null.
	/// </summary>
	private void PingPongActionWaitStop(){
		ui_SpeechBubble01.SetActive (false);
		for (int i = 0; i < 6; i++) {
			if (tempObj [i] != null) {
				iTween.Stop (tempObj [i]);
				tempObj [i].transform.localScale = tempScale [i];
			}

		}
	}

	/// <summary>
	/// Does two jobs. It runs the idle timer, which starts WaitCheck and restarts itself once
	/// waitActionDelay seconds pass with touch enabled, and it handles taps.
	/// </summary>
	void Update () {
		if (isTouchEnable) {
			// With waitActionDelay 5 and checkTime 10, the hint starts on the first frame after
			// time 15.
			if (Time.time > checkTime + waitActionDelay) {
				bWaitAction = true;
				SetCheckTimeNow ();
				StopCoroutine ("WaitCheck");
				StartCoroutine ("WaitCheck");
			}
		} else {
			SetCheckTimeNow ();
		}
		if (Input.GetMouseButtonDown (0) && isTouchEnable) {
			ray = cam.ScreenPointToRay (Input.mousePosition);
			// Casts at most 100 units. The hit object is matched to a clone by name, not by
			// reference.
			if (Physics.Raycast (ray, out hit, 100.0f)) {
				ui_effhand_touch.SetActive (false);
				hitObj = hit.transform.gameObject;
				Debug.Log ("hitObj.name hitObj.name ::" + hitObj.name);
				PingPongActionWaitStop ();
				for (int i = 0; i < 6; i++) {
					if (tempObj [i].name == hitObj.name) {
						Debug.Log ("number[i].name ::" + number [i]);
						Debug.Log ("number[i].name ::" + i);
						selectNumber = i;
						// isCheck stops a slot from being judged twice. Touch stays off until
						// failCoroutine turns it back on or the next round's intro does.
						if (!isCheck [selectNumber]) {
							// Slot 0 is the target because every GameXSetting clones the target
							// shape into slot 0.
							if (selectNumber == 0) {
								SuccessAction ();
								isTouchEnable = false;
							} else {
								isTouchEnable = false;
								FailAction ();
							}

							isCheck [selectNumber] = true;
						}

					}
				}
			}
		}
	}

	/// <summary>
	/// Enables the tent colliders and picks one of four balloon colors (Random.Range(0, 4) gives 0
	/// to 3). The balloon flies to the tapped clone over 1 s, then successCoroutine restarts with
	/// its flag set.
	/// </summary>
	private void SuccessAction(){
		shapTentBoxColiderCheck (true);
		waterColorIndex = Random.Range (0, 4);
		waterBallonColor [waterColorIndex].SetActive (true);
		iTween.MoveTo (waterBallonColor [waterColorIndex], iTween.Hash ("position", tempObj [selectNumber].transform.position, "time", 1f));
		successDelay = true;
		StopCoroutine ("successCoroutine");
		StartCoroutine ("successCoroutine");
	}
	/// <summary>
	/// Makes the same throw as SuccessAction but restarts failCoroutine instead.
	/// </summary>
	private void FailAction(){
		shapTentBoxColiderCheck (true);
		waterColorIndex = Random.Range (0, 4);
		waterBallonColor [waterColorIndex].SetActive (true);
		iTween.MoveTo (waterBallonColor [waterColorIndex], iTween.Hash ("position", tempObj [selectNumber].transform.position, "time", 1f));
		failDelay = true;
		StopCoroutine ("failCoroutine");
		StartCoroutine ("failCoroutine");
	}

	private void ShapeTentReSetSendMessage(){
		for (int i = 0; i < 6; i++) {
			// DontRequireReceiver lets tents that have no CheckReturn method ignore the message.
			shapeTent [i].SendMessage ("CheckReturn", SendMessageOptions.DontRequireReceiver);
		}
	}
	private void ShapeTentRotation(){
		for (int i = 0; i < 6; i++) {
			// Spins each tent to y = 5400 degrees over 4 s, which is 15 full turns (5400 / 360).
			// The tents end facing as they started, and the parented clones turn with them.
			iTween.RotateTo (shapeTent [i],  iTween.Hash("x",0,"y",5400,"z",0,"time",4.0f,"delay",0, "looptype",iTween.LoopType.none ,"easetype",iTween.EaseType.linear));
		}
	}
	private void ShapeTentRoateReSet(){
		for (int i = 0; i < 6; i++) {
			shapeTent [i].transform.localRotation =  Quaternion.identity;
		}
	}


	private int getRandomNumber(){
		return Random.Range(0, 6);
	}

	private void MoveToNpcObj(){
		npcObj [gameCountIndex].SetActive (true); 
		iTween.MoveTo (npcObj [gameCountIndex], iTween.Hash ("position",correctPos.transform.position, "time",1f));
	}
	private void MoveToNpcObjOut(){
		npcObj [gameCountIndex].SetActive (true);
		iTween.MoveTo (npcObj [gameCountIndex], iTween.Hash ("position",correctOutPos.transform.position, "time",1f));

	}
	private void UiMoveFront(){
		correctObj [gameCountIndex].SetActive (true);
		uiBackMenu.SetActive (true);
		iTween.MoveTo (uiBackMenu, iTween.Hash ("position",itemFrontPos.transform.position, "time",1f));
	}
	private void UiMoveBack(){
		correctObj [gameCountIndex].SetActive (false);
		uiBackMenu.SetActive (false);
		uiBackMenu.transform.position = itemBackPos.transform.position;
	}

	/// <summary>
	/// Fills number with a permutation of 0 to 5, where number[slot] is the tent for that slot's
	/// clone, then lets the current round place its clones.
	/// </summary>
	private void RandomPos(){
		for(int i = 0 ; i<6 ; i++){
			number [i] = i;
		}

		// Each position swaps with a random one of all six positions, so number stays a
		// permutation. Example: [0,1,2,3,4,5] with r = 3 at i = 0 becomes [3,1,2,0,4,5].
		for (int i = 0; i < 6; i++)
		{
			int r = getRandomNumber();
			int tmp = number[r];
			number[r] = number[i];
			number[i] = tmp;
		}
		for (int i = 0; i < 6; i++)
		{
			Debug.Log ("number[i] number[i]" + number [i]);
		}


		// Only rounds 0 to 2 have a layout; any other gameCountIndex leaves tempObj unchanged.
		if(gameCountIndex==0){
			GameOneSetting (number);
		}else if(gameCountIndex==1){
			GameTwoSetting (number);
		}else if(gameCountIndex==2){
			GameThreeSetting (number);
		}
	}

	/// <summary>
	/// Round 2 layout. Each template is first moved onto its slot's tent position so the clone
	/// spawns there; shapeSquare[3] in slot 0 is the target.
	/// </summary>
	private void GameThreeSetting(int[] number){
		shapeSquare[3].transform.position = shapeTentPos [number[0]].position;
		objectShapeCreate (shapeSquare[3], 0  , number [0]);
		shapeTriangle[1].transform.position = shapeTentPos [number[1]].position;
		objectShapeCreate (shapeTriangle[1], 1  , number [1]);
		shapeTriangle[3].transform.position = shapeTentPos [number[2]].position;
		objectShapeCreate (shapeTriangle[3], 2  , number [2]);
		shapeCircle[2].transform.position = shapeTentPos [number[3]].position;
		objectShapeCreate (shapeCircle[2], 3  , number [3]);
		shapeStar[1].transform.position = shapeTentPos [number[4]].position;
		objectShapeCreate (shapeStar[1], 4  , number [4]);
		shapeSquare[2].transform.position = shapeTentPos [number[5]].position;
		objectShapeCreate (shapeSquare[2], 5  , number [5]);
		// Scales are recorded after cloning so PingPongActionWaitStop can restore them.
		for (int i = 0; i < 6; i++) {
			tempScale [i] = tempObj [i].transform.localScale;
		}
	}
	/// <summary>
	/// Round 1 layout, with shapeTriangle[2] in slot 0 as the target.
	/// </summary>
	private void GameTwoSetting(int[] number){
		shapeTriangle[2].transform.position = shapeTentPos [number[0]].position;
		objectShapeCreate (shapeTriangle[2], 0  , number [0]);
		shapeCircle[2].transform.position = shapeTentPos [number[1]].position;
		objectShapeCreate (shapeCircle[2], 1  , number [1]);
		shapeStar[1].transform.position = shapeTentPos [number[2]].position;
		objectShapeCreate (shapeStar[1], 2  , number [2]);
		shapeCircle[3].transform.position = shapeTentPos [number[3]].position;
		objectShapeCreate (shapeCircle[3], 3  , number [3]);
		shapeTriangle[3].transform.position = shapeTentPos [number[4]].position;
		objectShapeCreate (shapeTriangle[3], 4  , number [4]);
		shapeSquare[1].transform.position = shapeTentPos [number[5]].position;
		objectShapeCreate (shapeSquare[1], 5  , number [5]);
		for (int i = 0; i < 6; i++) {
			tempScale [i] = tempObj [i].transform.localScale;
		}
	}
	/// <summary>
	/// Round 0 layout, with shapeCircle[0] in slot 0 as the target.
	/// </summary>
	private void GameOneSetting(int[] number){
		shapeCircle[0].transform.position = shapeTentPos [number[0]].position;
		objectShapeCreate (shapeCircle[0], 0  , number [0]);
		shapeStar[0].transform.position = shapeTentPos [number[1]].position;
		objectShapeCreate (shapeStar[0], 1  , number [1]);
		shapeCircle[2].transform.position = shapeTentPos [number[2]].position;
		objectShapeCreate (shapeCircle[2], 2  , number [2]);
		shapeTriangle[3].transform.position = shapeTentPos [number[3]].position;
		objectShapeCreate (shapeTriangle[3], 3  , number [3]);
		shapeSquare[0].transform.position = shapeTentPos [number[4]].position;
		objectShapeCreate (shapeSquare[0], 4  , number [4]);
		shapeSquare[1].transform.position = shapeTentPos [number[5]].position;
		objectShapeCreate (shapeSquare[1], 5  , number [5]);
		for (int i = 0; i < 6; i++) {
			tempScale [i] = tempObj [i].transform.localScale;
		}
	}
	/// <summary>
	/// Clones objCopy at its current position and rotation, stores it in tempObj[objCount] and
	/// parents it to shapeTent[shapeTentCount]. Setting the parent keeps the world position, so the
	/// clone stays on its spot and follows the tent's spin.
	/// </summary>
	private void objectShapeCreate(GameObject objCopy , int objCount , int shapeTentCount){
		GameObject personObj = Instantiate(objCopy , objCopy.transform.position, objCopy.transform.localRotation) as GameObject;
		iTween.ScaleTo (personObj, iTween.Hash ("scale",objCopy.transform.localScale , "time", 0.01f));
		tempObj [objCount] = personObj;
		tempObj [objCount].transform.parent = shapeTent [shapeTentCount].transform;
		tempObj [objCount].SetActive (true);
	}

	private void tempObjAppear(){
		for(int i = 0 ; i<6 ; i++){
			tempObj [i].SetActive (true);
		}
	}
	private void tempObjOff(){
		for(int i = 0 ; i<6 ; i++){
			tempObj [i].SetActive (false);
		}
	}

	/// <summary>
	/// Destroys the round's clones. The slots keep the destroyed references until the next
	/// RandomPos overwrites them.
	/// </summary>
	private void tempObjDestory(){
		for(int i = 0 ; i<6 ; i++){
			Destroy (tempObj [i]);
		}
	}

	/// <summary>
	/// Places npcObj behind the tent that holds slot 0 and parents it there so it moves with that
	/// tent, then turns it to y = 180.
	/// </summary>
	private void npcShapeMove(){
		npcObj [gameCountIndex].transform.position = shapeBackPos[number[0]].position;
		npcObj [gameCountIndex].transform.parent = shapeTent [number [0]].transform;
		iTween.RotateTo (npcObj [gameCountIndex],  iTween.Hash("y",180,"time",0.1f,"easetype",iTween.EaseType.linear));
	}
	private void npcSuccessMove(){
		iTween.MoveTo (npcObj [gameCountIndex], iTween.Hash ("position", correctOutPos.transform.position, "time", 1f));
	}

	private void EndAction(){
	}


	/// <summary>
	/// Chooses index 0 or 1 at random on every call, both when turning a sound on and when turning
	/// it off.
	/// </summary>
	private void waitSoundFx(bool check){
		int soundCount = Random.Range (0, 2);
		waitSound [soundCount].SetActive (check);
	}
	/// <summary>
	/// Activates one of three fail sounds at random.
	/// </summary>
	private void failSoundFx(){
		int soundCount = Random.Range (0, 3);
		failSound [soundCount].SetActive (true);
	}

	/// <summary>
	/// Moves on to the next round and replays the intro. TimeCheck is stopped and restarted so the
	/// new instance sees startDelay.
	/// </summary>
	private void ReStartAction(){
		gameCountIndex++;
		CheckSelectReset ();
		shapTentBoxColiderCheck (false);
		startDelay = true;
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}

	/// <summary>
	/// Round intro, run once each time startDelay is set. It shuffles and places the clones, spins
	/// the tents, brings npcObj in and out with the guide and start sounds, and pulses the target
	/// for 1.5 s. It then hides npcObj behind the target tent and enables touch 18.5 s after the
	/// flag.
	/// </summary>
	IEnumerator  TimeCheck(){
		while (true) {
			if(startDelay){
				startDelay = false;
				yield return new WaitForSeconds (1.0f);
				RandomPos ();
				// The clones are hidden straight after placing and appear again 2 s into the spin.
				tempObjOff ();
				yield return new WaitForSeconds (0.5f);
				ShapeTentRotation ();
				event_up_down.SetActive (true);
				yield return new WaitForSeconds (2.0f);
				tempObjAppear ();
				yield return new WaitForSeconds (2.0f);
				event_up_down.SetActive (false);
				event_appear_001.SetActive (true);
				MoveToNpcObj ();
				yield return new WaitForSeconds (1.0f);
				event_appear_001.SetActive (false);
				guideSound [gameCountIndex].SetActive (true);
				yield return new WaitForSeconds (6.0f);
				char_swiper_move_001.SetActive (true);
				MoveToNpcObjOut ();
				yield return new WaitForSeconds (1.0f);
				startSound [gameCountIndex].SetActive (true);
				yield return new WaitForSeconds (1.0f); 
				char_swiper_move_001.SetActive (false);
				cameraOutAction.SetActive (true);	
				UiMoveFront ();
				PingpongAction ();
				yield return new WaitForSeconds (1.5f);
				PingPoinActionStop ();
				npcShapeMove ();
				buble_Down.SetActive (true);
				yield return new WaitForSeconds (1.0f);
				buble_Down.SetActive (false);
				yield return new WaitForSeconds (1.5f);
				isTouchEnable = true;
				ui_effhand_touch.SetActive (true);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Reaction to a wrong pick. It shows feedback, disables the tent colliders, returns the
	/// balloon to waterBallonStartPos and plays a random fail sound and splash, then re-enables
	/// touch 2.5 s later. The tapped slot stays marked in isCheck.
	/// </summary>
	IEnumerator failCoroutine(){
		while (true) {
			if(failDelay){
				failDelay = false;
				char_pritevio_jump_001.SetActive (true);
				yield return new WaitForSeconds (0.4f);
				ui_GameFeedback05.SetActive (true);
				yield return new WaitForSeconds (0.2f);
				shapTentBoxColiderCheck (false);
				char_pritevio_jump_001.SetActive (false);
				waterBallonColor [waterColorIndex].SetActive (false);
				event_up_down.SetActive (true);
				yield return new WaitForSeconds (0.5f);
				waterBallonColor [waterColorIndex].transform.localPosition = waterBallonStartPos.position;
				yield return new WaitForSeconds (0.4f);
				failSoundFx ();
				event_up_down.SetActive (false);
				effectWaterBallon [waterColorIndex].SetActive (true);
				event_boxdrop_001.SetActive (true);
				yield return new WaitForSeconds (1.0f);
				event_boxdrop_001.SetActive (false);
				effectWaterBallon [waterColorIndex].SetActive (false);
				ui_GameFeedback05.SetActive (false);
				isTouchEnable = true;
			}
			yield return null;
		}
	}
	/// <summary>
	/// Reaction to a correct pick. It hides the balloon, removes the target UI and the clones, and
	/// runs cameraAction[number[0]] for the target tent, so cameraAction needs six entries. It then
	/// plays the round's star effect and second success sound, sends npcObj out, resets tent
	/// rotations and sends CheckReturn to the tents.
	/// </summary>
	IEnumerator successCoroutine(){
		while (true) {
			if(successDelay){
				successDelay = false;
				yield return new WaitForSeconds (0.4f);
				ui_GameFeedback05.SetActive (true);
				yield return new WaitForSeconds (0.2f);
				shapTentBoxColiderCheck (false);
				waterBallonColor [waterColorIndex].SetActive (false);
				event_up_down.SetActive (true);
				yield return new WaitForSeconds (0.4f);
				waterBallonColor [waterColorIndex].transform.position = waterBallonStartPos.position;
				yield return new WaitForSeconds (0.5f);
				UiMoveBack ();
				tempObjDestory ();
				cameraAction [number [0]].SetActive (true);
				yield return new WaitForSeconds (0.5f);
				ui_GameFeedback05.SetActive (false);
				event_up_down.SetActive (false);
				minigameShell_find.SetActive (true);
				effStarEff [gameCountIndex].SetActive (true);
				yield return new WaitForSeconds (1.0f);
				success2Sound [gameCountIndex].SetActive (true);
				yield return new WaitForSeconds (5.0f);
				minigameShell_find.SetActive (false);
				npcSuccessMove ();
				char_swiper_move_001.SetActive (true);	
				yield return new WaitForSeconds (0.5f);
				char_swiper_move_001.SetActive (false);
				cameraInAction.SetActive (true);	
				ShapeTentRoateReSet ();
				ShapeTentReSetSendMessage ();
				yield return new WaitForSeconds (0.5f);
				// After round 2, loadScene is activated instead of starting another round.
				if(gameCountIndex ==2){
					loadScene.SetActive (true);
					yield return new WaitForSeconds (2.0f);
					newEpisode.SetActive (false);
				}else{
					ReStartAction ();
				}
				// This runs after ReStartAction returns and does not clash with the new intro,
				// which sets isTouchEnable to true only at its end.
				isTouchEnable = false;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Hint sequence. After 1 s it pulses every clone for 3 s, then restarts the idle timer so the
	/// next hint comes waitActionDelay seconds later.
	/// </summary>
	IEnumerator WaitCheck(){
		while (true) {
			if (bWaitAction) {
				bWaitAction = false;
				yield return new WaitForSeconds (1f);
				PingPongActionWait ();
				yield return new WaitForSeconds (3f);
				PingPongActionWaitStop ();
				SetCheckTimeNow ();
			}
			yield return null;
		}
	}
}
