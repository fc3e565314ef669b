/*
 * Runs a four-rabbit find game. An intro coroutine picks one rabbit from indices 0–1 and one from
 * 2–3 to pop in and out of burrows, while the other two roam, and then hands play to touch input.
 * Update raycasts each tap, matches the hit object's name against the rabbits, and starts either
 * the roaming or the burrow success path; each path marks the rabbit found and plays a long
 * celebration in SuccessCheck. Every coroutine loops forever, polls a bool flag each frame and is
 * restarted by name, so setting the flag is what triggers a sequence. After the fourth find the
 * rabbits line up in discovery order and the end object appears, and an idle timer replays a hint
 * whenever the player stops tapping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ep142_C3_Game01ControllerReSetting : MonoBehaviour {

	public GameObject[] rabbitBabyPath;
	/// <summary>
	/// The four rabbits, indices 0–3. Taps are matched by comparing names with these objects, so
	/// each rabbit needs a distinct name.
	/// </summary>
	public GameObject[] rabbitBaby;
	public GameObject rabbitDady;
	public Animator dadyAni;
	public Animator[] babyAni;

	public GameObject effSunShine;
	public GameObject effhandTouch;
	public GameObject effStarStampMap;

	public GameObject[] successSound;
	public GameObject[] dadySuccessSound;
	public GameObject[] babySuccessSound;
	public GameObject[] waitSound;
	public GameObject startSound;

	public GameObject blackWall;
	public GameObject slideobject;
	public GameObject seeSawObject;
	public GameObject UiItemBack;
	public GameObject endObject;

	public GameObject[] pritevioTouchWaitEff;

	public Transform dadyViewPos;
	public Transform dadyOutPos;

	public Transform upSuccessPos;
	/// <summary>
	/// Burrow slots, indexed by burRan1/burRan2. Rabbits hide at babyBurrowPos, pop up to
	/// babyBurrowUpPos and, once found, fly to babyBurrowSuccessPos. Because burRan2 can reach 4,
	/// each of these arrays needs at least five entries.
	/// </summary>
	public Transform[] babyBurrowPos;
	public Transform[] babyBurrowUpPos;
	public Transform[] babyBurrowSuccessPos;
	public GameObject[] burrowObject;
	public GameObject minigame_shell_sind;
	public GameObject event_appear_001;
	public GameObject char_pritevio_jump_002;
	public GameObject ui_touchinduce_002;
	public GameObject map_star_new;

	public GameObject ui_gameFeedBack01;

	public GameObject[] eff_Startrail;
	public Transform centerBabyPos;
	public Transform centerBabyLefyPos;
	public Transform dadySuccessPos;

	/// <summary>
	/// The n-th rabbit found is sent to uiBabyPos[n] during its celebration, and to uiBabyEndPos[n]
	/// in the final line-up.
	/// </summary>
	public Transform[] uiBabyPos;
	public Transform[] uiActionPos;
	public Transform[] uiBabyEndPos;

	public GameObject[] starStampEff;

	/// <summary>
	/// Burrow rabbit of the first pair (0 or 1); randomSelect2 is the burrow rabbit of the second
	/// pair (2 or 3).
	/// </summary>
	private int randomSelect1;
	private int randomSelect2;
	/// <summary>
	/// The other rabbit of each pair, which roams instead of hiding. Together the four selections
	/// cover every index 0–3 exactly once.
	/// </summary>
	private int upSelect1;
	private int upSelect2;
    private int selectNum;
	private int burrowNum;
	/// <summary>
	/// Number of rabbits found so far, from 0 to 4. It is also the next free slot in tempSelect,
	/// which is how discovery order is kept.
	/// </summary>
	private int findCount;
	/// <summary>
	/// Burrow slot of each burrow rabbit. burRan1 is 0–2 and burRan2 is drawn above it, so the two
	/// rabbits never share a slot.
	/// </summary>
	private int burRan1;
	private int burRan2;
    /// <summary>
    /// Indices of found rabbits in the order they were found, read by EndMoveAction.
    /// </summary>
    private int[] tempSelect = new int[4];

	/// <summary>
	/// The flags below are one-shot triggers: the coroutine that polls a flag clears it before
	/// running its sequence.
	/// </summary>
	private bool startDelayBool;
	private bool rabbitRotateBool;
	private bool successDelayBool;
	/// <summary>
	/// Selects the burrow branch of SuccessCheck; successDelayBool selects the roaming branch and
	/// is checked first.
	/// </summary>
	private bool successBurrowBool;
	/// <summary>
	/// True from a find until its celebration ends, and blocks the idle hint in Update. It is also
	/// never cleared after the fourth find.
	/// </summary>
	private bool successDuringBool;
	/// <summary>
	/// Once set, AutoBurrow keeps cycling the burrow rabbits; nothing in this class clears it.
	/// </summary>
	private bool autoBurrowBool;
	/// <summary>
	/// Seconds of touch-enabled inactivity before the hand hint and wait sound replay.
	/// </summary>
	public float waitActionDelay;
	public float actionDuringTime;
	private bool bWaitAction;
	private bool bWaiting;

    /// <summary>
    /// Whether each rabbit has been found. It stops a rabbit from being counted twice and keeps
    /// found rabbits out of burrow moves.
    /// </summary>
    private bool[] isCheck = new bool[4];
	/// <summary>
	/// Time of the last idle-timer reset. At float.MaxValue the idle check in Update can never
	/// fire.
	/// </summary>
	private float checkTime = float.MaxValue;

    private Ray ray;
    private RaycastHit hit;
    private GameObject hitObj;
    public Camera cam;
	public bool isTouchEnable;

	/// <summary>
	/// Rotations of the two roaming rabbits, saved by RabbiActionRotateStop before it turns them to
	/// y = 180.
	/// </summary>
	private Quaternion[] OriginalRotate = new Quaternion[2];
	/// <summary>
	/// Dad's start position, captured in Start; he is returned here after each find.
	/// </summary>
	private Vector3 dadyOriginalPos;


	/// <summary>
	/// Restarts the idle timer that Update compares against waitActionDelay.
	/// </summary>
	void SetCheckTimeNow()
	{
		 
		checkTime = Time.time;

	}

	void SetCheckTimeMax()
	{
		 
		checkTime = float.MaxValue;

	}


	// Use this for initialization
	void Start () {

		SetCheckTimeNow ();

		for(int i = 0; i < 4; i++)
		{
			isCheck[i] = false;
		}

		dadyOriginalPos = rabbitDady.transform.position;
		// Arms the intro: TimeCheck sees this flag on its first poll and runs the opening sequence
		// once.
		startDelayBool = true;
		// Stopping by name before starting keeps a single instance running; every coroutine here
		// is started this way.
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}
	
	// Update is called once per frame
	void Update () {

		if (isTouchEnable) {
			
			// Fires once waitActionDelay seconds pass with touch enabled, no celebration running
			// and no tap. Because firing resets the timer, it repeats: with a delay of 5 it fires
			// 5 s and again 10 s after the last tap.
			if (Time.time > checkTime + waitActionDelay && !successDuringBool) {

				bWaitAction = true;
				SetCheckTimeNow ();
				StopCoroutine ("WaitCheck");
				StartCoroutine ("WaitCheck");

			}
		}else {
			// While touch is off the timer is held at the current time, so idle time only counts
			// while the player can act.
			SetCheckTimeNow ();
		}





        if (Input.GetMouseButtonDown(0) && isTouchEnable)
        {
			SetCheckTimeNow ();

			effhandTouch.SetActive (false);

			// A tap also restarts the idle timer and hides the hand hint before being turned into
			// a ray.
			ray = cam.ScreenPointToRay(Input.mousePosition);

            

            // Only colliders within 100 units are hit.
            if (Physics.Raycast(ray, out hit, 100))
            {
                hitObj = hit.transform.gameObject;

                for (int i = 0; i < 4; i++)
                {
					// Matching is by name, so the collider that was hit must carry the rabbit's
					// own name.
					if(rabbitBaby[i].name == hitObj.name)
					{
						selectNum = i;

						// A roaming rabbit is halted and turned before SuccessAction records it
						// and starts the celebration.
						if(upSelect1 == selectNum)
						{
							SuccessSound ();
							isTouchEnable = false;
							RabbitSelectStop ();
							SuccessAction (selectNum);
						}
						else if(upSelect2 == selectNum)
						{
							SuccessSound ();
							isTouchEnable = false;
							RabbitSelectStop ();
							SuccessAction (selectNum);
						}
						else if(randomSelect1 == selectNum)
						{
							SuccessSound ();
							isTouchEnable = false;
							SuccessActionBurrow (selectNum);
						}
						else if(randomSelect2 == selectNum)
						{
							SuccessSound ();
							isTouchEnable = false;
							SuccessActionBurrow (selectNum);
						}
					} 
                }

				// Three burrow objects are matched the same way, by name.
				for (int i = 0; i < 3; i++)
				{
					
					if(burrowObject[i].name == hitObj.name)
					{
						burrowNum = i;
					} 
				}
                    

            }
        }
	
	}

	void SuccessSound()
	{
		
		// Integer Random.Range excludes the upper bound, so this picks entry 0, 1 or 2.
		int i = Random.Range (0, 3);
		 
		successSound[i].SetActive (true);
	}

	//Index UI Action Move
	void UIActionFront()
	{
		UiItemBack.SetActive (true);

		// Slides the UI panel to uiActionPos[0] over 1 s.
		iTween.MoveTo (UiItemBack, iTween.Hash ("position", uiActionPos [0].position, "time", 1.0f, "easetype", iTween.EaseType.linear));
	}

	void UIActionBack()
	{
		// Deactivating first makes the feedback object activate again even if it is still on.
		ui_gameFeedBack01.SetActive(false);
		ui_gameFeedBack01.SetActive (true);

		// Parenting the rabbit to the panel makes it ride along as the panel slides to
		// uiActionPos[1]. Its collider is turned off so it cannot be tapped again.
		rabbitBaby [selectNum].transform.parent = UiItemBack.transform;
		rabbitBaby[selectNum].collider.enabled = false;

		iTween.MoveTo(UiItemBack, iTween.Hash("position", uiActionPos[1].position, "time", 1f, "easetype", iTween.EaseType.linear));
	}

	//Burrow Success
	void SuccessActionBurrow(int Index)
	{
		
		// Only ever called with selectNum, so Index and selectNum refer to the same rabbit here.
		if(!isCheck[Index])
		{
			successDuringBool = true;
			tempSelect[findCount] = Index;
			findCount++;
			isCheck [selectNum] = true;
			starStampEff [selectNum].SetActive (true);

			//토끼이동
			iTween.Stop (rabbitBaby [selectNum]);
			rabbitBaby [selectNum].collider.enabled = false;
			minigame_shell_sind.SetActive (true);

			int tempNum = 0;

			// Uses the slot the rabbit currently occupies. For example, randomSelect2 = 3 with
			// burRan2 = 4 sends it to babyBurrowSuccessPos[4].
			if(Index == randomSelect1)
			{
				tempNum = burRan1;
			} 
			else if(Index == randomSelect2)
			{
				tempNum = burRan2;
			}

			iTween.MoveTo (rabbitBaby [selectNum], iTween.Hash ("position", babyBurrowSuccessPos [tempNum].position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			rabbitDady.transform.position = dadyOriginalPos;

			successBurrowBool = true;
			StopCoroutine ("SuccessCheck");
			StartCoroutine ("SuccessCheck");
		}
	}

    /// <summary>
    /// Spins the rabbit one and a half turns (y to 540) while moving it to centerBabyPos over the
    /// same second. Only the roaming branch uses this.
    /// </summary>
    void SuccessMoveBabyRabbit()
    {
		iTween.Stop(rabbitBaby[selectNum]);
		rabbitBaby[selectNum].collider.enabled = false;
		iTween.RotateTo(rabbitBaby[selectNum], iTween.Hash("y", 540, "time", 1.0f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", centerBabyPos, "time", 1.0f, "easetype", iTween.EaseType.linear));
		rabbitDady.transform.position = dadyOriginalPos; 
    }
		
    //Success 기존 움직임
    void SuccessAction(int Index)
    {
		// Records the find here; the movement itself waits for SuccessCheck to pick up
		// successDelayBool.
		if (!isCheck [selectNum]) {
			
			successDuringBool = true;
			tempSelect[findCount] = Index;
			findCount++;
			isCheck [selectNum] = true;

			starStampEff [selectNum].SetActive (true);

			minigame_shell_sind.SetActive (true);

			successDelayBool = true;
			StopCoroutine ("SuccessCheck");
			StartCoroutine ("SuccessCheck");
		}
    }

    //Success 기존 움직임 -이동단계 분리
    void SuccessMoveRabbit()
    {
		iTween.Stop(rabbitBaby[selectNum]);
		iTween.Stop (rabbitDady);
  
		// Places baby and dad side by side for the shared celebration; both branches of
		// SuccessCheck call this.
		iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", centerBabyLefyPos, "time", 1.0f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (rabbitDady, iTween.Hash ("position", dadySuccessPos, "time", 1.0f, "easetype", iTween.EaseType.linear));
    }

    //Success 기존 움직임 - 제자리로 분리 - 뒷정리단계
    void SuccessFinallMove()
    {
		eff_Startrail [selectNum].SetActive (true);
		map_star_new.SetActive (true);

		iTween.Stop(rabbitBaby[selectNum]);
		iTween.Stop (rabbitDady);

		// findCount was already incremented when the rabbit was found, so the first find goes to
		// uiBabyPos[0] and the second to [1]. iTween accepts a Transform as the target position.
		iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", uiBabyPos[findCount - 1], "time", 1.0f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (rabbitDady, iTween.Hash ("position", dadyOriginalPos, "time", 1.0f, "easetype", iTween.EaseType.linear));
    }
		
			
	
	void RandomRabbitPos()
	{
		// randomSelect1 is 0 or 1 and randomSelect2 is 2 or 3; the other rabbit in each pair
		// becomes an upSelect. For example, 1 and 2 give upSelect1 = 0 and upSelect2 = 3.
		randomSelect1 = Random.Range (0, 2);
		randomSelect2 = Random.Range (2, 4);

		if (randomSelect1 == 0) {
			upSelect1 = 1;
		} else {
			upSelect1 = 0;
		}

		if (randomSelect2 == 2) {
			upSelect2 = 3;
		} else {
			upSelect2 = 2;
		}

		// Burrow rabbits are placed before the roaming pair is told to start moving.
		BurrowSetRabbit();
		rabbitAction();
	}
		
	void rabbitAction()
	{
		// DontRequireReceiver keeps SendMessage from raising an error if the rabbit has no
		// handler.
		rabbitBaby[upSelect1].SendMessage("AutoMoveStart", SendMessageOptions.DontRequireReceiver);
		rabbitBaby[upSelect2].SendMessage("AutoMoveStart", SendMessageOptions.DontRequireReceiver);
	}

	void reRabbitAciton()
	{
		// Only burrow rabbits not yet found are snapped back into their slots and set to loop
		// their jump.
		if(!isCheck[randomSelect1])
		{
			rabbitBaby[randomSelect1].transform.position = babyBurrowPos [burRan1].transform.position;
			rabbitBaby[randomSelect1].SendMessage("LoopJumpAction", SendMessageOptions.DontRequireReceiver);
		}

		if(!isCheck[randomSelect2])
		{
			rabbitBaby[randomSelect2].transform.position = babyBurrowPos [burRan2].transform.position;
			rabbitBaby[randomSelect2].SendMessage("LoopJumpAction", SendMessageOptions.DontRequireReceiver);
		}
	}

	void BurrowAutoAction()
	{
		autoBurrowBool = true;
		StopCoroutine ("AutoBurrow");
		StartCoroutine ("AutoBurrow");
	}

	void BurrowSetRabbit()
	{
		// burRan1 is 0–2 and burRan2 is drawn from burRan1 + 1 up to 4, so the slots always
		// differ. For example, burRan1 = 2 leaves 3 or 4 for burRan2.
		burRan1 = Random.Range (0, 3);
		burRan2 = Random.Range (burRan1 + 1, 5);

		// Found rabbits are skipped so one that is celebrating or sitting in the UI is not pulled
		// back. The tween is stopped first so a running move cannot override the teleport.
		if (!isCheck [randomSelect1]) {
			iTween.Stop(rabbitBaby[randomSelect1]);
			rabbitBaby [randomSelect1].transform.position = babyBurrowPos [burRan1].transform.position;
		}

		if (!isCheck [randomSelect2]) {
			iTween.Stop(rabbitBaby[randomSelect2]);
			rabbitBaby [randomSelect2].transform.position = babyBurrowPos [burRan2].transform.position;
		}

	}

	void BurrowViewRabbit()
	{
		// Pops unfound burrow rabbits up from their slots over 0.5 s; BurrowViewUnderRabbit sends
		// them back down.
		if(!isCheck[randomSelect1])
			iTween.MoveTo (rabbitBaby[randomSelect1], iTween.Hash("position", babyBurrowUpPos[burRan1].transform.position , "time", 0.5f, "easetype", iTween.EaseType.linear));
		if(!isCheck[randomSelect2])
			iTween.MoveTo (rabbitBaby[randomSelect2], iTween.Hash("position", babyBurrowUpPos[burRan2].transform.position , "time", 0.5f, "easetype", iTween.EaseType.linear));

	}

	void BurrowViewUnderRabbit()
	{
		if(!isCheck[randomSelect1])
			iTween.MoveTo (rabbitBaby[randomSelect1], iTween.Hash("position", babyBurrowPos[burRan1].transform.position , "time", 0.5f, "easetype", iTween.EaseType.linear));
		if(!isCheck[randomSelect2])
			iTween.MoveTo (rabbitBaby[randomSelect2], iTween.Hash("position", babyBurrowPos[burRan2].transform.position , "time", 0.5f, "easetype", iTween.EaseType.linear));
	}

	void RabbitBurrowRabbitActionStop()
	{
		if(!isCheck[randomSelect1])
			rabbitBaby [randomSelect1].SendMessage ("AutoStop", SendMessageOptions.DontRequireReceiver);

		if(!isCheck[randomSelect2])
			rabbitBaby [randomSelect2].SendMessage ("AutoStop", SendMessageOptions.DontRequireReceiver);

	}

	void RabbitActionStop()
	{
		
		// Stops all four rabbits, then RotateCheck turns the roaming pair after 0.5 s and
		// re-enables touch 0.5 s later.
		for(int i = 0; i < 4; i++)
		{
			rabbitBaby [i].SendMessage ("AutoStop", SendMessageOptions.DontRequireReceiver);
		}

		rabbitRotateBool = true;
		StopCoroutine ("RotateCheck");
		StartCoroutine ("RotateCheck");
	}

	void RabbitSelectStop()
	{
		
		rabbitBaby [selectNum].SendMessage ("AutoStop", SendMessageOptions.DontRequireReceiver);	
		iTween.Stop(rabbitBaby[selectNum]);
		iTween.RotateTo (rabbitBaby [selectNum], iTween.Hash ("y", 180, "time", 0.2f, "easeType", iTween.EaseType.linear));
	}

	void RabbiActionRotateStop()
	{
		iTween.Stop(rabbitBaby[upSelect1]);
		iTween.Stop(rabbitBaby[upSelect2]);

		OriginalRotate [0] = rabbitBaby [upSelect1].transform.rotation;
		OriginalRotate [1] = rabbitBaby [upSelect2].transform.rotation;

		iTween.RotateTo (rabbitBaby [upSelect1], iTween.Hash ("y", 180, "time", 0.2f, "easeType", iTween.EaseType.linear));
		iTween.RotateTo (rabbitBaby [upSelect2], iTween.Hash ("y", 180, "time", 0.2f, "easeType", iTween.EaseType.linear));

	}

	void DadyIDle()
	{
		// Clearing Action returns dad's animator to idle; DadyMove sets Action, clears LoopAction
		// and selects ActionType 7.
		dadyAni.SetBool ("Action", false); 
	}

	void DadyMove()
	{
		dadyAni.SetBool ("Action", true);
		dadyAni.SetBool ("LoopAction", false);
		dadyAni.SetFloat ("ActionType", 7.0f);
	}

	void WaitSoundFX()
	{
		// Picks wait sound 0 or 1.
		int i = Random.Range (0, 2);
		waitSound [i].SetActive (true);
	}

	void DaDySuccessSoundFx()
	{
		int i = Random.Range (0, 2);
		dadySuccessSound [i].SetActive (true);
	}

	void BabySuccessSoundFx()
	{
		// Indexed by rabbit, so each rabbit plays its own clip.
		babySuccessSound [selectNum].SetActive (true);
	}

    void EndMoveAction()
    {
		// Reached only after four finds, when tempSelect is full; the i-th rabbit found goes to
		// uiBabyEndPos[i].
		for (int i = 0; i < 4; i++)
		{
			iTween.MoveTo(rabbitBaby[tempSelect[i]], iTween.Hash("position", uiBabyEndPos[i], "time", 0.3f, "easetype", iTween.EaseType.linear));
		}
    }

	void EndAction()
	{
		endObject.SetActive (true);
	}

	/// <summary>
	/// Intro, run once per startDelayBool. Touch is turned off and rabbits are picked at random,
	/// then dad walks in to dadyViewPos while burrow rabbits pop up and down three times with
	/// reshuffled slots. Dad then leaves to dadyOutPos, and about 10.5 s after the flag was seen
	/// touch turns on and AutoBurrow takes over.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while (true)
		{
			if(startDelayBool)
			{
				isTouchEnable = false;
				startDelayBool = false;

				yield return new WaitForSeconds (1.0f);

				RandomRabbitPos ();
				blackWall.SetActive (true);
				DadyMove();

				iTween.RotateTo (rabbitDady, iTween.Hash ("y", -90, "time", 0.2f, "easeType", iTween.EaseType.linear));
				iTween.MoveTo(rabbitDady, iTween.Hash("position", dadyViewPos, "time", 1.0f, "easetype", iTween.EaseType.linear));
				yield return new WaitForSeconds (1.2f);
				yield return new WaitForSeconds (0.2f);

				BurrowSetRabbit ();
				BurrowViewRabbit ();

				iTween.RotateTo (rabbitDady, iTween.Hash ("y", 0, "time", 0.3f, "easeType", iTween.EaseType.linear));
				yield return new WaitForSeconds (0.5f);

				iTween.Stop (rabbitDady);
				DadyIDle();

				yield return new WaitForSeconds (0.8f);
				BurrowViewUnderRabbit ();

				startSound.SetActive(true);

				yield return new WaitForSeconds (1.2f);
				yield return new WaitForSeconds (0.2f);

				BurrowSetRabbit ();
				BurrowViewRabbit ();

				yield return new WaitForSeconds (1.3f);

				BurrowViewUnderRabbit ();

				DadyMove();
				iTween.RotateTo (rabbitDady, iTween.Hash ("y", -90, "time", 0.2f, "easeType", iTween.EaseType.linear));
				iTween.MoveTo(rabbitDady, iTween.Hash("position", dadyOutPos, "time", 1.0f, "easetype", iTween.EaseType.linear));
				event_appear_001.SetActive (true);
				yield return new WaitForSeconds (1.2f);

				event_appear_001.SetActive (false);
				yield return new WaitForSeconds (0.2f);
				BurrowSetRabbit ();
				BurrowViewRabbit ();

				// The jump effect shows only while a roaming rabbit is still unfound.
				if(!isCheck[upSelect1] || !isCheck[upSelect2])
				{ 
					char_pritevio_jump_002.SetActive (true);
				}
				blackWall.SetActive (false);

				yield return new WaitForSeconds (1.3f);

				BurrowViewUnderRabbit ();
				char_pritevio_jump_002.SetActive (false);
				yield return new WaitForSeconds (1.2f);
				yield return new WaitForSeconds (0.2f);

				isTouchEnable = true;
				//Start 첫 호출 자동 확인 호출
				BurrowAutoAction ();
				effhandTouch.SetActive (true);
			}

			yield return null;
		}
	}

    /// <summary>
    /// Roaming branch waits total 10 s and burrow branch 10.1 s. Each then either shows the end
    /// screen or pauses 1 s more before touch returns.
    /// </summary>
    IEnumerator SuccessCheck()
    {
        while (true)
        {
            if (successDelayBool)
            {
                successDelayBool = false;

                yield return new WaitForSeconds(0.5f);

                // The roaming rabbit rises to upSuccessPos, then spins toward the centre.
                iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", upSuccessPos, "time", 0.4f, "easetype", iTween.EaseType.linear));

                yield return new WaitForSeconds(0.5f);

                SuccessMoveBabyRabbit();

				yield return new WaitForSeconds(1.0f);

				minigame_shell_sind.SetActive (false);

				blackWall.SetActive (true);
				effSunShine.SetActive (true);
				ui_touchinduce_002.SetActive (true);

				yield return new WaitForSeconds (1.0f);

				ui_touchinduce_002.SetActive (false);

				effSunShine.SetActive (false);
				iTween.RotateTo (rabbitDady, iTween.Hash ("y", -90, "time", 0.2f, "easeType", iTween.EaseType.linear));

				SuccessMoveRabbit();

				yield return new WaitForSeconds (1.0f);

				iTween.RotateTo (rabbitDady, iTween.Hash ("y", -45, "time", 0.3f, "easeType", iTween.EaseType.linear));
				iTween.Stop (rabbitBaby [selectNum]);
				iTween.RotateTo (rabbitBaby [selectNum], iTween.Hash ("y", 225, "time", 0.3f, "easeType", iTween.EaseType.linear));

				yield return new WaitForSeconds (0.5f);

				DaDySuccessSoundFx ();

				yield return new WaitForSeconds (1.0f);

				BabySuccessSoundFx ();

				yield return new WaitForSeconds (1.0f);
				iTween.RotateTo (rabbitBaby [selectNum], iTween.Hash ("y", 180, "time", 0.3f, "easeType", iTween.EaseType.linear));

				yield return new WaitForSeconds (0.5f);
				UIActionFront ();
				SuccessFinallMove ();

				yield return new WaitForSeconds (2.0f);

				UIActionBack ();

				yield return new WaitForSeconds (1.0f);

				blackWall.SetActive (false);
				eff_Startrail [selectNum].SetActive (false);
				map_star_new.SetActive (false);

				// On the fourth find touch stays off, and the rabbits line up in discovery order
				// 0.8 s before the end object appears.
				if (findCount == 4) {

					isTouchEnable = false;
					blackWall.SetActive (true);
					EndMoveAction ();

					yield return new WaitForSeconds (0.8f);

					EndAction ();

				} else {
					
					yield return new WaitForSeconds (1.0f);
					// Clearing this flag reopens the idle hint check in Update.
					successDuringBool = false;
					isTouchEnable = true;
					effhandTouch.SetActive (true);
				}
            }

			else if (successBurrowBool)
			{
				successBurrowBool = false;

				yield return new WaitForSeconds(0.5f);

				// The burrow rabbit was already moved to its success spot, so it goes straight to
				// centerBabyPos; the rest mirrors the roaming branch with slightly different
				// pauses.
				iTween.MoveTo(rabbitBaby[selectNum], iTween.Hash("position", centerBabyPos, "time", 0.5f, "easetype", iTween.EaseType.linear));

				yield return new WaitForSeconds(0.5f);

				minigame_shell_sind.SetActive (false);

				blackWall.SetActive (true);
				effSunShine.SetActive (true);
				ui_touchinduce_002.SetActive (true);

				yield return new WaitForSeconds (1.0f);

				ui_touchinduce_002.SetActive (false);

				effSunShine.SetActive (false);
				iTween.RotateTo (rabbitDady, iTween.Hash ("y", -90, "time", 0.2f, "easeType", iTween.EaseType.linear));

				SuccessMoveRabbit();

				yield return new WaitForSeconds (1.0f);

				iTween.RotateTo (rabbitDady, iTween.Hash ("y", -45, "time", 0.3f, "easeType", iTween.EaseType.linear));
				iTween.Stop (rabbitBaby [selectNum]);
				iTween.RotateTo (rabbitBaby [selectNum], iTween.Hash ("y", 225, "time", 0.3f, "easeType", iTween.EaseType.linear));

				yield return new WaitForSeconds (0.5f);
				yield return new WaitForSeconds (0.5f);
				DaDySuccessSoundFx ();

				yield return new WaitForSeconds (1.0f);

				BabySuccessSoundFx ();

				yield return new WaitForSeconds (1.0f);
				iTween.RotateTo (rabbitBaby [selectNum], iTween.Hash ("y", 180, "time", 0.3f, "easeType", iTween.EaseType.linear));

				yield return new WaitForSeconds (0.5f);
				UIActionFront ();
				SuccessFinallMove ();

				yield return new WaitForSeconds (2.0f);

				UIActionBack ();

				yield return new WaitForSeconds (1.1f);

				yield return new WaitForSeconds (0.5f);

				blackWall.SetActive (false);
				eff_Startrail [selectNum].SetActive (false);
				map_star_new.SetActive (false);

				if (findCount == 4) {

					isTouchEnable = false;
					blackWall.SetActive (true);
					EndMoveAction ();

					yield return new WaitForSeconds (0.8f);

					EndAction ();

				} else {
					
					yield return new WaitForSeconds (1.0f);
					isTouchEnable = true;
					effhandTouch.SetActive (true);
					successDuringBool = false;
				}
				}

			yield return null;
		}
	}

	/// <summary>
	/// Each pass reshuffles slots and pops unfound burrow rabbits up for 1.5 s and down for 0.5 s,
	/// twice, so a pass takes 4 s. The next pass starts one frame later.
	/// </summary>
	IEnumerator AutoBurrow()
	{
		while (true)
		{
			if(autoBurrowBool)
			{
				BurrowSetRabbit();
				BurrowViewRabbit();

				if(!isCheck[upSelect1] || !isCheck[upSelect2])
				{
					// Turning it off and then on activates the jump effect again even if it is
					// still active.
					char_pritevio_jump_002.SetActive(false);
					char_pritevio_jump_002.SetActive (true);
				}
				yield return new WaitForSeconds (1.5f);
				BurrowViewUnderRabbit();
				yield return new WaitForSeconds (0.5f);
				BurrowSetRabbit();
				BurrowViewRabbit();

				yield return new WaitForSeconds (1.5f);
				if(!isCheck[upSelect1] || !isCheck[upSelect2])
				{
					char_pritevio_jump_002.SetActive(false);
					char_pritevio_jump_002.SetActive (true);
				}
				BurrowViewUnderRabbit();
				yield return new WaitForSeconds(0.5f);
			}

			yield return null;
		}
	}
	 
	IEnumerator RotateCheck()
	{
		while (true)
		{
			if(rabbitRotateBool)
			{
				
				rabbitRotateBool = false;
				// Waits 0.5 s after RabbitActionStop, turns the roaming pair to face 180, then
				// re-enables touch 0.5 s later.
				yield return new WaitForSeconds (0.5f);

				RabbiActionRotateStop ();

				yield return new WaitForSeconds (0.5f);

				isTouchEnable = true;
				effhandTouch.SetActive (true);
			}

			yield return null;
		}
	}

	IEnumerator WaitCheck()
	{
		while (true)
		{
			// Handles one idle hint per flag: shows the hand, plays a wait sound and restarts the
			// idle timer.
			if(bWaitAction)
			{
				 
				bWaitAction = false;

					effhandTouch.SetActive(true);
					WaitSoundFX();

					SetCheckTimeNow ();
			}

			yield return null;
		}
	}
}
