/*
 * Runs a seven-round left-or-right guessing minigame: a ball rolls to a random side, the player
 * taps the matching arrow, Benny jumps to the tapped side, and each result is saved and shown as a
 * white or black ball marker. Start saves the original poses and launches TimeCheck, which plays a
 * timed tutorial once and later handles idle timeouts flagged by Update. Update raycasts taps
 * against the two arrows and raises one of four flags that the MoveToBall coroutine consumes.
 * SuccessAndFail records a round and drives SuccessMoveBall, which resets the scene and starts the
 * next round until gameCount reaches 7.
 */
using UnityEngine;
using System.Collections;

public class ep125_C1_gameController : MonoBehaviour
{
	private Vector3 failBallVector3 = new Vector3 (0f, 0f, 0f);

	/// <summary>
	/// Starting at float.MaxValue keeps the idle test in Update false, since Time.time never
	/// exceeds it; Update then resets it to the current time every frame while touch is closed, so
	/// idle time counts only from the moment input opens.
	/// </summary>
	private float checkTime = float.MaxValue;
	/// <summary>
	/// Seconds without a tap, while input is open, before Update flags an idle action for
	/// TimeCheck.
	/// </summary>
	public float waitActionDelay;
	private void SetCheckTimeNow ()
	{
		checkTime = Time.time;
	}
	
	private void SetCheckTimeMax ()
	{
		checkTime = float.MaxValue;
	}

	public GameObject benny;
	public GameObject waitBenny;
	public GameObject startScene;
	 Animator bennyAni;
	Animator waitBennyAni;
	
	public Transform bennyLeftPos;
	public Transform bennyRightPos;
	public Transform waitBennyFront;
	public Transform waitBennyBack;
	
	/// <summary>
	/// The tutorial in TimeCheck activates indexes 0 through 4 in order, so at least five entries
	/// are needed.
	/// </summary>
	public GameObject[] guideArray;

	public GameObject question;
	public GameObject leftTouchSound;
	public GameObject rightTouchSound;
	/// <summary>
	/// FailRandomSound picks index 0 or 1 and the idle timeout in TimeCheck plays index 2, so at
	/// least three entries are needed.
	/// </summary>
	public GameObject[] failSound;
	public GameObject[] waitSound;
	
	public GameObject leftEffectRed;
	public GameObject rightEffectBlue;
	
	public GameObject leftArrow;
	public GameObject rightArrow;
	
	public GameObject gameSoccerBall;
	public GameObject failBall;
	/// <summary>
	/// Index 0 is where the ball stops when a round starts on this side; index 1 is the farther
	/// point it rolls on to after a tap or a timeout.
	/// </summary>
	public GameObject[] leftPosArrary;
	public GameObject[] rightPosArrary;
	/// <summary>
	/// SuccessMoveBall indexes these three arrays with gameCount after it has been incremented, so
	/// rounds use slots 1 to 7 and each array needs at least eight entries.
	/// </summary>
	public GameObject[] gameBalckBall; //퍼즐이 끝나고 놓을 이펙트 오브젝트(검은공)
	public GameObject[] gameWhiteBall; //퍼즐이 끝나고 놓을 이펙트 오브젝트(하얀공)
	public GameObject[] gameEffStartrail; //퍼즐이 끝나고 놓을 이펙트 오브젝트(끌려올떄 꼬리)
	public GameObject eventSoccerBallSound;
	public GameObject endActionObj;
	public GameObject keepBallSound;
	
	 /// <summary>
	 /// Holds only the most recently created tutorial effect; EffectDestory destroys whatever this
	 /// references.
	 /// </summary>
	 GameObject tempEff;
	
	bool gameStartBool;
	
	/// <summary>
	/// When true, the next pass of TimeCheck plays the tutorial; Start sets it and TimeCheck clears
	/// it, so the tutorial plays once.
	/// </summary>
	bool gameStartDelay;
	
	/// <summary>
	/// One-shot requests for MoveToBall: the plain flags mean the tapped arrow matched the ball's
	/// side, the Fail flags mean it did not.
	/// </summary>
	bool leftMoveToBenny;
	bool rightMoveToBenny;
	bool leftFailMoveToBenny;
	bool rightFailMoveToBenny;
	/// <summary>
	/// 0 when the current ball went left, 1 when it went right; set by SoccerMoveStart and compared
	/// with the tapped arrow.
	/// </summary>
	int ranRightAndLeft;
	/// <summary>
	/// Saved in Start so the arrow pulses, which multiply the scale through ScaleBy, can be undone
	/// exactly when stopped.
	/// </summary>
	Vector3 originalScaleLeft;
	Vector3 originalScaleRight;
	Vector3 originalBallScale;
	Vector3 originalBallPos;
	Vector3 beenyOriginalPos;
	
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	
	public Camera cam;
	
	/// <summary>
	/// Gates both tap handling and the idle timer in Update; this class opens it only after the
	/// tutorial and after each round's setup.
	/// </summary>
	public bool isTouchEnable;
	public bool isTouchMove;
	public Transform ballSuccessPos;
	
	/// <summary>
	/// Signal from SuccessAndFail to SuccessMoveBall; the coroutine clears it at once so one call
	/// runs one result sequence.
	/// </summary>
	bool moveActionBool;
	/// <summary>
	/// 0 for a miss, any other value for a hit; read again by SuccessMoveBall after its one-second
	/// delay.
	/// </summary>
	int successAndFailIndex;
	
	/// <summary>
	/// Counts finished rounds; reaching 7 ends the game.
	/// </summary>
	int gameCount;
	
	public GameObject bubbleAppear01;
	
	public GameObject sppeechbubble01;
	
	public GameObject eventCleanMusicBox;
	public GameObject event_flashing;
	public GameObject gamefeedBack01;
	public GameObject minigame_sandcastle_pos;
	public GameObject ui_touch_03;
	public GameObject minigame_shee_find; //베니가 보는곳 이미지
	public GameObject char_boots_jumpfail_001; //패치 이펙트
	public GameObject sunShine; //성공시 이펙트 1
	public GameObject mapStarNew; //성공시 이펙트 2
	public GameObject ui_Failtouch01; //UI_실패 연출
	
	
	
	bool bWaitAction;
	bool bWaiting;
	/// <summary>
	/// Counts idle timeouts: the first only plays a reminder, the second times the round out and
	/// resets it; SuccessMoveBall also resets it each round.
	/// </summary>
	private int waitCount;
	
	/// <summary>
	/// Clones rightEffectBlue at that object's position, copies its scale and turns it to a fixed
	/// rotation with near-instant tweens; each clone replaces tempEff, so only the latest one can
	/// be removed by EffectDestory.
	/// </summary>
	private void RedEffectCreate ()
	{
		GameObject newEff;
		newEff = Instantiate (rightEffectBlue, rightEffectBlue.transform.position, Quaternion.identity) as GameObject;
		iTween.ScaleTo (newEff, iTween.Hash ("scale", rightEffectBlue.transform.localScale, "time", 0.01f));
		iTween.RotateTo (newEff, iTween.Hash ("x", 325.322, "y", 325.1559, "z", 2.580887, "time", 0.01f, "easetype", iTween.EaseType.linear));
		newEff.SetActive (true);
		tempEff = newEff;
		
	}
	
	private void EffectDestory ()
	{
		Destroy (tempEff);
	}
	
	/// <summary>
	/// Same as RedEffectCreate but clones leftEffectRed; TimeCheck destroys it four seconds later.
	/// </summary>
	private void BlueEffectCreate ()
	{
		GameObject newEff;
		newEff = Instantiate (leftEffectRed, leftEffectRed.transform.position, Quaternion.identity) as GameObject;
		iTween.ScaleTo (newEff, iTween.Hash ("scale", leftEffectRed.transform.localScale, "time", 0.01f));
		iTween.RotateTo (newEff, iTween.Hash ("x", 327.5027, "y", -25.96753, "z", 355.4263, "time", 0.01f, "easetype", iTween.EaseType.linear));
		newEff.SetActive (true);
		tempEff = newEff;
	}
	
	/// <summary>
	/// Starts a looping ping-pong pulse on the left arrow that runs until leftArrowEffectStop.
	/// </summary>
	void leftArrowEffect ()
	{
		iTween.ScaleBy (leftArrow, iTween.Hash ("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
	}
	
	/// <summary>
	/// Stopping leaves the arrow at whatever scale the pulse had reached, so the scale saved in
	/// Start is written back.
	/// </summary>
	void leftArrowEffectStop ()
	{
		
		iTween.Stop (leftArrow);
		leftArrow.transform.localScale = originalScaleLeft;
	}
	
	/// <summary>
	/// Pulses both arrows and shows the sandcastle hint, marking that input is about to open;
	/// PingPongStop undoes all three.
	/// </summary>
	void leftAndRightArrowPingPong ()
	{
		iTween.ScaleBy (leftArrow, iTween.Hash ("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.2f, "LoopType", "PingPong"));
		iTween.ScaleBy (rightArrow, iTween.Hash ("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.2f, "LoopType", "PingPong"));
		minigame_sandcastle_pos.SetActive (true);
	}
	
	void PingPongStop ()
	{
		
		iTween.Stop (leftArrow);
		iTween.Stop (rightArrow);
		leftArrow.transform.localScale = originalScaleLeft;
		rightArrow.transform.localScale = originalScaleRight;
		minigame_sandcastle_pos.SetActive (false);
	}
	
	void rightArrowEffect ()
	{
		iTween.ScaleBy (rightArrow, iTween.Hash ("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
	}
	
	void rightArrowEffectStop ()
	{
		
		iTween.Stop (rightArrow);
		rightArrow.transform.localScale = originalScaleRight;
		
	}
	
	// Use this for initialization
	void Start ()
	{
		// Touch stays closed until the tutorial in TimeCheck finishes.
		isTouchEnable = false;
		
		originalScaleLeft = leftArrow.transform.localScale;
		originalScaleRight = rightArrow.transform.localScale;
		
		
		originalBallScale = gameSoccerBall.transform.localScale;
		// SuccessMoveBall snaps the ball back to this pose after each round.
		originalBallPos = gameSoccerBall.transform.position;
		gameStartDelay = true;
		
		
		beenyOriginalPos = benny.transform.position;
		
		bennyAni = benny.GetComponent<Animator> ();
		waitBennyAni = waitBenny.GetComponent<Animator> ();
		
		// Coroutines are started and stopped by name string, so the name must match the method;
		// stopping first keeps a single TimeCheck loop running.
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
		
		
	}
	
    void WaitBennyAction() 
    {
        // Integer Random.Range excludes its upper bound, so i is 0 or 1.
        int i = Random.Range(0, 2);
        waitSound [i].SetActive(true);
	}

    /// <summary>
    /// Brings the waiting character forward over one second and sets its animator action for the
    /// timeout; TimeCheck moves it back three seconds later.
    /// </summary>
    void WaitFailBennyAction() 
    {
        iTween.MoveTo(waitBenny, waitBennyFront.transform.position, 1f);

        waitBennyAni.SetBool("Action", true);
        waitBennyAni.SetFloat("ActionType", 61);
 
    }

	void Update ()
	{
		if (isTouchEnable) {
			// Example: with waitActionDelay 5 and input opened at time 20, the first frame after
			// 25 without a tap flags bWaitAction; the restarted TimeCheck goes straight to its
			// idle branch because gameStartDelay is already false.
			if (Time.time > checkTime + waitActionDelay) {
				bWaitAction = true;
				
				SetCheckTimeNow ();
				
				StopCoroutine ("TimeCheck");
				StartCoroutine ("TimeCheck");
			}
		} else {
			// While input is closed the timer keeps resetting, so animation time never counts as
			// idle.
			SetCheckTimeNow ();
		}

		
		if (Input.GetMouseButtonDown (0) && isTouchEnable) {
							
			ray = cam.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit, 100)) {
				
				
				hitObj = hit.transform.gameObject;
				
			
				
				Debug.Log ("hitObj.name hitObj.name ::" + hitObj.name);
				
				
				// Runs for any collider hit within 100 units, even one that is not an arrow; in
				// that case touch stays open and the round goes on.
				PingPongStop ();
				ui_touch_03.SetActive (true);
				
				// Arrows are matched by GameObject name. Example: ball went left (0) and the left
				// arrow is tapped, a hit; tapping the right arrow instead is a miss.
				if (hitObj.name == leftArrow.name) {
					if (ranRightAndLeft == 0) {
						
						// Input closes before the reaction starts so a second tap cannot start
						// another sequence.
						isTouchEnable = false;
						LeftBennyAction ();
						leftTouchSound.SetActive (true);
						
					} else {
						
						isTouchEnable = false;
						LeftBennyFailAction ();
						ui_Failtouch01.SetActive (true);
					}
					
				} else if (hitObj.name == rightArrow.name) {
					if (ranRightAndLeft == 1) {
						
						isTouchEnable = false;
						RightBennyAction ();
						rightTouchSound.SetActive (true);
						
					} else {
						
						isTouchEnable = false;
						RightBennyFailAction ();
						ui_Failtouch01.SetActive (true);
					}
				} 
				
				
				
				
			}
		}
		
		
		
	}
	
	
	/// <summary>
	/// Each of these four methods only raises its flag and restarts MoveToBall, which reads the
	/// flags right away.
	/// </summary>
	void RightBennyFailAction ()
	{
		rightFailMoveToBenny = true;
		StopCoroutine ("MoveToBall");
		StartCoroutine ("MoveToBall");
	}
	
	void LeftBennyFailAction ()
	{
		leftFailMoveToBenny = true;
		StopCoroutine ("MoveToBall");
		StartCoroutine ("MoveToBall");
	}
	
	void RightBennyAction ()
	{
		rightMoveToBenny = true;
		StopCoroutine ("MoveToBall");
		StartCoroutine ("MoveToBall");
	}
	
	void LeftBennyAction ()
	{
		leftMoveToBenny = true;
		StopCoroutine ("MoveToBall");
		StartCoroutine ("MoveToBall");
	}
	
	/// <summary>
	/// Starts a round: hides the fail UI, picks the side, tells the ball through SendMessage
	/// without requiring a receiver, then rolls the ball there.
	/// </summary>
	void SoccerMoveStart ()
	{
		ui_Failtouch01.SetActive (false);
		ranRightAndLeft = Random.Range (0, 2);
	
		Debug.Log ("ranRightAndLeft ranRightAndLeft ::" + ranRightAndLeft);
		gameSoccerBall.SendMessage ("RightAndLeft", ranRightAndLeft, SendMessageOptions.DontRequireReceiver);
		if (ranRightAndLeft == 0) {
			LeftMoveBall ();
			
		} else if (ranRightAndLeft == 1) {
			RightMoveBall ();
		}
	}
	
	void LeftMoveBall ()
	{
		// Moves the ball to its near point in one second while a separate 15-second tween spins it
		// about x.
		iTween.MoveTo (gameSoccerBall, leftPosArrary [0].transform.position, 1f);
		
		iTween.RotateTo (gameSoccerBall, iTween.Hash ("x", -3360, "y", 0, "z", 0, "time", 15f, "delay", 0, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
		question.SetActive (true);
		gamefeedBack01.SetActive (true);
		
	}
	
	void RightMoveBall ()
	{
		iTween.MoveTo (gameSoccerBall, rightPosArrary [0].transform.position, 1f);
		
		iTween.RotateTo (gameSoccerBall, iTween.Hash ("x", -3360, "y", 0, "z", 0, "time", 15f, "delay", 0, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
		
		question.SetActive (true);
		gamefeedBack01.SetActive (true);
	}
	
	/// <summary>
	/// A miss snaps Benny back at once, while a hit plays the keep sound that SuccessMoveBall later
	/// turns off.
	/// </summary>
	void SuccessAndFail (int index)
	{
		gamefeedBack01.SetActive(false);
		isTouchEnable = false;
		ui_touch_03.SetActive(false);
		successAndFailIndex = index;
		if (successAndFailIndex == 0) {
		//Fail
			BeenyActionStopOrignalPos();
		} else {
		//Succ
			keepBallSound.SetActive (true);
		}

		// Incremented before saving, so the first round is stored under key ep125_C1_1 and the
		// seventh under ep125_C1_7.
		gameCount++;
		
		SaveBallFailAndSuccess (successAndFailIndex);
		
		Debug.Log ("SuccessAndFail gameCount :: " + gameCount);
		
		// The flag must be set before restarting SuccessMoveBall, because the coroutine checks it
		// on its first step.
		moveActionBool = true;
		
		StopCoroutine ("SuccessMoveBall");
		StartCoroutine ("SuccessMoveBall");
	}
	
	
	/// <summary>
	/// Stores the round result in PlayerPrefs under a key built from the round number, overwriting
	/// any earlier value for that key.
	/// </summary>
	void SaveBallFailAndSuccess (int successAndFail)
	{
		PlayerPrefs.SetInt ("ep125_C1_" + gameCount, successAndFail);
		Debug.Log ("GetInt ep125_C1_: " + gameCount + "::" + PlayerPrefs.GetInt ("ep125_C1_" + gameCount));
	}
	
	/// <summary>
	/// Deactivating this GameObject stops its Update and its coroutines, handing the scene over to
	/// endActionObj.
	/// </summary>
	void EndAction ()
	{
		Debug.Log ("EndAction EndAction EndAction");
		isTouchEnable = false;
		bennyAni.SetBool("Action", false);
		bennyAni.SetBool("LoopAction", false);
		endActionObj.SetActive (true);
		this.gameObject.SetActive (false);
	}
	
	void BeenyActionStopOrignalPos ()
	{
        // Snaps Benny back without a tween and returns the animator to its loop state.
        benny.transform.position = beenyOriginalPos;
        bennyAni.SetBool("NextLoopAction", false);
        bennyAni.SetBool("LoopAction", true);
        bennyAni.SetBool("Action", false);
        bennyAni.SetFloat("LoopActionType", 59);
	}
	
	void FailRandomSound ()
	{
		int i = Random.Range (0, 2);
		failSound [i].SetActive (true);
	}
	

	/// <summary>
	/// Loops for the object's lifetime, handling either the one-time tutorial or one idle action
	/// per pass, and yielding a frame between passes.
	/// </summary>
	IEnumerator TimeCheck() {
		while (true) {
			// Timeline: guides 0 to 4 appear after 2, 5, 4, 4 and 3 seconds, then 2 + 2 + 1 + 0.5
			// more seconds pass, about 23.5 seconds before touch opens.
			if (gameStartDelay) {
	    		
				// Cleared before the first yield so a restart of this coroutine never replays the
				// tutorial.
				gameStartDelay = false;
	    		yield return new WaitForSeconds(2f);
				
	    		guideArray[0].SetActive(true);
	    		yield return new WaitForSeconds(5f);
	    		
	    		guideArray[1].SetActive(true);        
	    		BlueEffectCreate();
				
				
				bubbleAppear01.SetActive(true);
				yield return new WaitForSeconds(4f);
				
				bubbleAppear01.SetActive(false);
				EffectDestory();
				
				guideArray[2].SetActive(true);
				leftArrowEffect();
				sppeechbubble01.SetActive(true);
	    		yield return new WaitForSeconds(4f);
	    		
	    		sppeechbubble01.SetActive(false);
				leftArrowEffectStop();
				
	    		RedEffectCreate();
				bubbleAppear01.SetActive(true);
				guideArray[3].SetActive(true); 
	    		yield return new WaitForSeconds(3f);
				
	    		bubbleAppear01.SetActive(false);
				
				guideArray[4].SetActive(true);
				
				
				rightArrowEffect();
				EffectDestory();
				
				sppeechbubble01.SetActive(true);
				yield return new WaitForSeconds(2f);
	    		
				sppeechbubble01.SetActive(false);
				rightArrowEffectStop();
	    		yield return new WaitForSeconds(2f);
	    		
				BeenyActionStopOrignalPos();
				SoccerMoveStart();
				yield return new WaitForSeconds(1f);
	
	    		
	    		leftAndRightArrowPingPong();

	    		yield return new WaitForSeconds(0.5f);
	    	
	    		// 게임을 시작한다.
	    		isTouchEnable = true;
			}
			else if (bWaitAction) {
				bWaitAction = false;
				
				// The first timeout only plays a reminder sound and keeps input open.
				if (waitCount == 0) {
					WaitBennyAction();
					
					waitCount ++;
				} else {
					// Second timeout: input closes and the ball rolls on to its far point over
					// five seconds, then the waiting character reacts and the fail UI shows for
					// two seconds.
					PingPongStop ();
					isTouchEnable = false;
				
					waitCount = 0;
					if (ranRightAndLeft == 0) {
						
						iTween.MoveTo (gameSoccerBall, leftPosArrary [1].transform.position, 5f);
						
					} else if (ranRightAndLeft == 1) {
						
						iTween.MoveTo (gameSoccerBall, rightPosArrary [1].transform.position, 5f);
					}
					yield return new WaitForSeconds (3f);
					
					WaitFailBennyAction();
			
					yield return new WaitForSeconds (1f);
					
					failSound [2].SetActive (true);
					ui_Failtouch01.SetActive (true);
			
			
					yield return new WaitForSeconds (2f);
					ui_Failtouch01.SetActive (false);
		
					iTween.MoveTo(waitBenny, waitBennyBack.transform.position, 1f);

					// Restarts the idle timer, but input stays closed here, so Update keeps
					// resetting it.
					SetCheckTimeNow ();	
				}
			}

			yield return null;
		}
        
    }
	/// <summary>
	/// Checks the four flags in fixed order each frame, so at most one sequence starts per pass.
	/// </summary>
	IEnumerator MoveToBall() {
		while (true) {
			// Hit on the left: the ball rolls to its far left point while Benny turns and slides
			// to bennyLeftPos, then the look-target image shows for one second.
			if (leftMoveToBenny) {
		    	
		    	leftMoveToBenny = false;
		    	iTween.MoveTo(gameSoccerBall, leftPosArrary[1].transform.position, 5f);
		    	
		    	iTween.RotateTo(benny, iTween.Hash("x", 355, "y", 145, "z", 32.5, "time", 0.5f, "easetype", iTween.EaseType.linear));
		    	yield return new WaitForSeconds(0.2f);
		    	
		    	iTween.MoveTo(benny, bennyLeftPos.transform.position, 0.5f);
		    	
		    	eventSoccerBallSound.SetActive(true);
		    	bennyAni.SetBool("NextLoopAction", true);
		    	bennyAni.SetBool("LoopAction", false);
		    	bennyAni.SetBool("Action", true);
		    	
		    	bennyAni.SetFloat("ActionType", 63);
				
				yield return new WaitForSeconds(1f);
				
				minigame_shee_find.SetActive (true);
				yield return new WaitForSeconds (1f);
				minigame_shee_find.SetActive (false);
				
				bennyAni.SetBool ("Action", true);
				bennyAni.SetFloat ("ActionType", 2);
				
			} else if (rightMoveToBenny) {
		    	rightMoveToBenny = false;
		    	
		    	iTween.MoveTo(gameSoccerBall, rightPosArrary[1].transform.position, 5f);
		    	iTween.RotateTo(benny, iTween.Hash("x", 355, "y", 174, "z", -36, "time", 0.5f, "easetype", iTween.EaseType.linear));
		    	
		    	yield return new WaitForSeconds(0.2f);
		    	
		    	eventSoccerBallSound.SetActive(true);
		    	iTween.MoveTo(benny, bennyRightPos.transform.position, 0.5f);
		    	
		    	bennyAni.SetBool("NextLoopAction", true);
		    	bennyAni.SetBool("LoopAction", false);
		    	bennyAni.SetBool("Action", true);
		    	
		    	bennyAni.SetFloat("ActionType", 62);
				
				yield return new WaitForSeconds(1f);
				
				minigame_shee_find.SetActive (true);
				yield return new WaitForSeconds (1f);
				minigame_shee_find.SetActive (false);
				
				bennyAni.SetBool ("Action", true);
				bennyAni.SetFloat ("ActionType", 2);

			} else if (leftFailMoveToBenny) {
		    	
		    	// Miss after tapping left: the ball went right, so it rolls to the far right point
		    	// while Benny jumps left.
		    	leftFailMoveToBenny = false;
		    	iTween.MoveTo(gameSoccerBall, rightPosArrary[1].transform.position, 5f);
		    	
		    	iTween.RotateTo(benny, iTween.Hash("x", 355, "y", 145, "z", 32.5, "time", 0.5f, "easetype", iTween.EaseType.linear));
		    	yield return new WaitForSeconds(0.2f);
		    	
		    	iTween.MoveTo(benny, bennyLeftPos.transform.position, 0.5f);
		    	
		    	bennyAni.SetBool("NextLoopAction", true);
		    	bennyAni.SetBool("LoopAction", false);
		    	bennyAni.SetBool("Action", true);
		    	
		    	bennyAni.SetFloat("ActionType", 63);
				
				
				yield return new WaitForSeconds(1f);
					
				char_boots_jumpfail_001.SetActive (true); // 패치 이펙트
				yield return new WaitForSeconds (1f);
				char_boots_jumpfail_001.SetActive (false);
		    	
		    	

			} else if (rightFailMoveToBenny) {
		    	
		    	rightFailMoveToBenny = false;
		    	
		    	
		    	iTween.MoveTo(gameSoccerBall, leftPosArrary[1].transform.position, 5f);
		    	iTween.RotateTo(benny, iTween.Hash("x", 355, "y", 174, "z", -36, "time", 0.5f, "easetype", iTween.EaseType.linear));
		    	
		    	yield return new WaitForSeconds(0.2f);
		    	
		    	iTween.MoveTo(benny, bennyRightPos.transform.position, 0.5f);
		    	
		    	bennyAni.SetBool("NextLoopAction", true);
				bennyAni.SetBool("LoopAction", false);
				bennyAni.SetBool("Action", true);
		    	
		    	bennyAni.SetFloat("ActionType", 62);
				
				
				yield return new WaitForSeconds(1f);
				
				char_boots_jumpfail_001.SetActive (true); // 패치 이펙트
				yield return new WaitForSeconds (1f);
				char_boots_jumpfail_001.SetActive (false);

		    	
		    }
		    
		      yield return null;
		 }   
	}
	
	
	  /// <summary>
	  /// Restarted by each SuccessAndFail call; plays the result sequence, prepares the next round,
	  /// and leaves its loop after the seventh round.
	  /// </summary>
	  IEnumerator SuccessMoveBall() {
	    while (true) {
	      if (moveActionBool) {
	    	moveActionBool = false;
	    	yield return new WaitForSeconds(1f);
	    	Debug.Log("successAndFailIndex successAndFailIndex::" + successAndFailIndex);
	    	
			
	    	if (successAndFailIndex == 1) {
	    		
	    		// Hit: the ball flies up, sparkles, then shrinks into this round's white slot
	    		// before the slot's own marker replaces it.
	    		iTween.MoveTo(gameSoccerBall, ballSuccessPos.transform.position, 3f);
	    		
	    		
	    		yield return new WaitForSeconds(1.5f);
				sunShine.SetActive (true); 
				mapStarNew.SetActive (true); 
	    		yield return new WaitForSeconds(1.5f);
				sunShine.SetActive (false); 
				mapStarNew.SetActive (false); 
	    		
	    		iTween.ScaleTo (gameSoccerBall,iTween.Hash ("scale", gameWhiteBall [gameCount].transform.localScale, "time", 2f));
	    		iTween.MoveTo(gameSoccerBall, gameWhiteBall[gameCount].transform.position, 3f);
	    		
	    		yield return new WaitForSeconds(1.5f);
	    		
	    		eventCleanMusicBox.SetActive (true);
	    		gameEffStartrail [gameCount].SetActive (true);
	    		yield return new WaitForSeconds(1.5f);
	    		gameEffStartrail [gameCount].SetActive (false);
	    		eventCleanMusicBox.SetActive (false);
	    		eventSoccerBallSound.SetActive(false);
	    		BeenyActionStopOrignalPos();
	    		// The 0.01-second tweens return the ball to its saved scale and position almost at
	    		// once, ready for the next roll.
	    		iTween.ScaleTo (gameSoccerBall,iTween.Hash ("scale", originalBallScale, "time", 0.01f));
	    		iTween.MoveTo(gameSoccerBall, originalBallPos, 0.01f);
	    		gameWhiteBall [gameCount].SetActive (true);
	    		yield return new WaitForSeconds(1.5f);
	    		keepBallSound.SetActive(false);
	    		
	    		
	    	}
	    	else {
	    		
	    		// Miss: stopping every tween on the ball halts its roll and spin, then this
	    		// round's black marker lights up.
	    		iTween.Stop (gameSoccerBall);
	    		failBall.SetActive (true);
	    		
	    		FailRandomSound();
	    		yield return new WaitForSeconds(2f);
	    		BeenyActionStopOrignalPos();
	    		
				iTween.MoveTo(gameSoccerBall, originalBallPos, 0.01f);
	    		
	    		
	    		gameBalckBall [gameCount].SetActive (true);
	    		gameEffStartrail [gameCount].SetActive (true);
				event_flashing.SetActive (true);
	    		yield return new WaitForSeconds(1.5f);
	    		gameEffStartrail [gameCount].SetActive (false);
	    		event_flashing.SetActive (false);
	    		
	    	}
			yield return new WaitForSeconds (0.5f);
			failBall.SetActive (false);
	    	yield return new WaitForSeconds(0.5f);
	    	waitCount = 0;
			
	    	BeenyActionStopOrignalPos();
	    	// The ball's collider is turned back on for the next round.
	    	gameSoccerBall.collider.enabled = true;
	    	
	    	//게임 카운트는 7까지
	    	if (gameCount == 7) {
	    		Debug.Log("EndAction EndAction");
	    		EndAction();
		    	break;
	    	}
	    	
	    	// Same round setup as the end of the tutorial; input reopens 1.5 seconds later.
	    	SoccerMoveStart();
	    
		    		
	    	yield return new WaitForSeconds(1f);
		    	
	    	leftAndRightArrowPingPong();
	    	      
	    	yield return new WaitForSeconds(0.5f);
		    	
	    	isTouchEnable = true;
	      }
	      yield return null;
	    }
	}


	
}
