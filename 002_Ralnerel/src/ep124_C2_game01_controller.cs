/*
 * Runs a four-phase touch game. The player first picks one of three styles from a guide board,
 * then in the pocket, stud and deco phases must touch the piece that belongs to that style. Update
 * turns mouse clicks into raycast hits and uses gameCount to send them to a phase handler. The
 * handler decides success or failure and raises one of the b...Delay flags. TimeCheck is restarted
 * after each flag and plays the timed sequence for the first raised flag, which ends by
 * re-enabling touch or starting the next phase. Update also raises bWaitAction when touch has been
 * enabled but idle longer than waitActionDelay, so a reminder plays.
 */
using UnityEngine;
using System.Collections;

public class ep124_C2_game01_controller : MonoBehaviour {

	public GameObject guideSound;
	/// <summary>
	/// Indexed by selectVestStyle-1 in the idle reminder, so it needs one entry per style.
	/// </summary>
	public GameObject[] red_vest00;
	public GameObject guideEndSound;

	public GameObject[] gameSound;
	public GameObject[] gameEndSound;

	public GameObject bubbleDown;
	public GameObject button_Start1;

	public GameObject sandcastleSelect;
	public GameObject speechBubble01;

	public GameObject ui_TouchActive;
	public GameObject uiTouch_001;

	public GameObject eventdrawingSound;

	public GameObject[] guideTouchWaitEff;
	public GameObject[] pocketSelectTouchWaitEff;
	public GameObject[] selectTouchWaitEff;
	public GameObject[] studSelectTouchWaitEff;


	/// <summary>
	/// In guideGameOb, pocketGameOb, studGameOb and deconGameOb, entry 0 is the board that is shown
	/// and moved, and entries 1 to 3 are the touchable choices; touches are matched by GameObject
	/// name, and the pulse loops touch exactly entries 1 to 3.
	/// </summary>
	public GameObject[] guideGameOb;
	public GameObject[] deconGameOb;
	public GameObject[] pocketGameOb;
	public GameObject[] studGameOb;
	/// <summary>
	/// Clone of the chosen guide choice made in EffectGuideGameStop; tweened by SelectActionMove
	/// and destroyed in EndVestMoveAction.
	/// </summary>
	private GameObject tempSelectOb;
	public Transform gameRightEndPos;
	public Transform gameRightPos;
	public Transform gameDownPos;
	public Transform gameUpPos;


	/// <summary>
	/// For each style, entries 0, 1 and 2 are the pieces checked and revealed in the pocket, stud
	/// and deco phases (index gameCount-1 while gameCount is 1, 2, 3), and entry 3 is hidden for
	/// unchosen styles and moved to vestMovePos for the chosen one.
	/// </summary>
	public GameObject[] vestStyle01;
	public GameObject[] vestStyle02;
	public GameObject[] vestStyle03;

	/// <summary>
	/// Appear effects: 1 is used by the stud phase and 2 by the deco phase; the pocket phase uses 0
	/// for styles 1 and 3 and 3 for style 2.
	/// </summary>
	public GameObject[] eff_fx_Appear;

	/// <summary>
	/// Phase markers shown by positionEffectCreate at gameCount-1 and hidden by EffectDestory with
	/// a fixed index per phase.
	/// </summary>
	public GameObject[] ui_Position;
	public GameObject[] guideSelectEff;
	public Transform vestMovePos;
	public GameObject squareExample;
	public Transform examplePos;
	public Transform examplePos01;
	/// <summary>
	/// RandomFailSound picks entry 0 or 1, so at least two entries are needed.
	/// </summary>
	public GameObject[] failSound;
	public GameObject waitSound;
	public GameObject endAction;
	public GameObject effSunShine;
	public GameObject failSoundUi;

	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	private Plane objPlane;
	private GameObject target;
	private float distance;
	/// <summary>
	/// Per-choice mark for the current phase, indexed by selectCount (0 to 2). It is set once that
	/// choice was touched wrongly, which suppresses repeat fail sounds and hides its hint; the
	/// Reset...TouchWaitEff methods clear it.
	/// </summary>
	private bool[] selectBool = new bool[3];
	/// <summary>
	/// Local scales saved by each ...PingPong method before the looping ScaleBy starts, and
	/// restored when the loop is stopped; all phases share it, so each stop must follow its own
	/// phase's PingPong.
	/// </summary>
	private Vector3[] originalScale = new Vector3[3];



	public Camera cam;
	
	public bool isTouchEnable;
	public bool isTouchMove;
	private bool bGameStartDelay;
	private bool bSelectGuideDelay;

	private bool bPocketStartDelay;
	private bool bPocketFailDelay;
	private bool bPocketSuccessDelay;

	private bool bStudStartDelay;
	private bool bStudFailDelay;
	private bool bStudSuccessDelay;

	private bool bDecoStartDelay;
	private bool bDecoFailDelay;
	private bool bDecoSuccessDelay;

	/// <summary>
	/// Phase index: 0 is guide choice, 1 pocket, 2 stud, 3 deco, and 4 follows the last success;
	/// Update dispatches touches on it and each successful selection raises it by one.
	/// </summary>
	private int gameCount;
	
	/// <summary>
	/// Chosen style, 1 to 3, or 0 before any choice; also saved to PlayerPrefs.
	/// </summary>
	private int selectVestStyle;
	/// <summary>
	/// Zero-based slot of the choice touched in phases 1 to 3, i.e. the matched array index minus
	/// one.
	/// </summary>
	private int selectCount;


	public float waitActionDelay;
	/// <summary>
	/// Start of the current idle interval; starting at float.MaxValue means no reminder can fire
	/// before Update first sets it to the current time.
	/// </summary>
	private float checkTime = float.MaxValue;
	private bool bWaitAction;

	private void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	private void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}

	// Use this for initialization
	void Start () {
		
		for(int i=0; i<selectBool.Length; i++)
		{
			selectBool[i] = false;
		}
		// Starts the intro; TimeCheck picks this flag up on its first pass.
		bGameStartDelay = true;

		isTouchEnable = false;
		// Stopping first keeps a single TimeCheck loop running. The same stop-then-start pair
		// follows every flag change, and it also abandons any sequence still waiting, so the new
		// flag is handled at once.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	
	}

	// Update is called once per frame
	void Update () {

		if (isTouchEnable) 
		{
			// With waitActionDelay 5 and checkTime 10, a frame at 15.1 raises bWaitAction and
			// restarts the interval at 15.1, so the reminder repeats every 5 seconds while the
			// player does nothing.
			if (Time.time > checkTime + waitActionDelay) {
				bWaitAction = true;
				SetCheckTimeNow ();
				
				StopCoroutine ("TimeCheck");
				StartCoroutine ("TimeCheck");
			}
		} else {
			// While touches are blocked the interval keeps restarting, so idle time counts only
			// from when touch was enabled.
			SetCheckTimeNow();
		}

		if (Input.GetMouseButtonDown(0) && isTouchEnable) {

			ray = cam.ScreenPointToRay(Input.mousePosition);
			// Only colliders within 100 units of the camera count.
			if (Physics.Raycast(ray, out hit, 100)) 
			{
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
				switch(gameCount)
				{
				case 0:
					// Loops start at 1 because entry 0 is the board, not a choice.
					for(int i = 1; i <guideGameOb.Length; i++)
					{
						if(hitObj.name == guideGameOb[i].name)
						{
							Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
							uiTouch_001.SetActive(true);
							// Must be set before the next calls: EffectGuideGameStop clones the
							// chosen object by this index and GameGuideSelectAction indexes
							// guideSelectEff with selectVestStyle-1.
							selectVestStyle = i;
							
							EffectGuideGameStop();
							GuideTouchWaitEff(false);
							GameGuideSelectAction();
							
							
							// Touch stays off until TimeCheck finishes the follow-up sequence and
							// enables it again.
							isTouchEnable = false;
							PlayerPrefs.SetInt("ep124_c2_select", selectVestStyle);
							Debug.Log("ep124_c2_selelct : " + PlayerPrefs.GetInt("ep124_c2_select"));
						}
					}
					break;
				case 1: 
					
					for(int i = 1; i <pocketGameOb.Length; i++)
					{
						if(hitObj.name == pocketGameOb[i].name)
						{
							Debug.Log("pocketGameOb[i].name  " + pocketGameOb[i].name + "i" + i);
								isTouchEnable = false;
								// For example, touching pocketGameOb[2] gives selectCount 1, the
								// selectBool and hint slot of that choice.
								selectCount = i-1;
							PocketSelectAction();
						}
					}
					break;
				case 2: 
					for(int i = 1; i <studGameOb.Length; i++)
					{
						if(hitObj.name == studGameOb[i].name)
						{
							Debug.Log("studGameOb[i].name " + studGameOb[i].name);
						
							isTouchEnable = false;
							selectCount = i-1;
							StudSelectAction();
						}
					}
					break;
				case 3: 
					for(int i = 1; i <deconGameOb.Length; i++)
					{
						if(hitObj.name == deconGameOb[i].name)
						{
							Debug.Log("deconGameOb[i].name " + deconGameOb[i].name);
							isTouchEnable = false;
							selectCount = i-1;
							DecoSelectAction();
						}
					}
					break;
				
				}
			}
		}
	}

	/// <summary>
	/// Checks a deco-phase touch. The chosen style picks the vestStyle array, and gameCount-1 (2
	/// here) picks the expected piece, which is compared by name with the hit object. A match
	/// reveals the piece, clears the hints and advances the phase; anything else goes to
	/// DecoSelectFail.
	/// </summary>
	void DecoSelectAction()
	{
		switch(selectVestStyle-1)
		{
		case 0:
			if(vestStyle01[gameCount-1].name == hitObj.name)
			{
				Debug.Log("success success 01");
				vestStyle01[gameCount-1].SetActive(true);
				eff_fx_Appear[2].SetActive(true);
				ResetSelectTouchWaitEff();
				DecoGamePingPongStop();
			}
			else{
				DecoSelectFail();
			}
			break;
		case 1:
			if(vestStyle02[gameCount-1].name == hitObj.name)
			{
				Debug.Log("success success 02");
				vestStyle02[gameCount-1].SetActive(true);
				eff_fx_Appear[2].SetActive(true);
				ResetSelectTouchWaitEff();
				DecoGamePingPongStop();
			}
			else{
				DecoSelectFail();
			}
			break;
		case 2:
			if(vestStyle03[gameCount-1].name == hitObj.name)
			{
				Debug.Log("success success 03");
				vestStyle03[gameCount-1].SetActive(true);
				eff_fx_Appear[2].SetActive(true);
				ResetSelectTouchWaitEff();
				DecoGamePingPongStop();
			}
			else{
				DecoSelectFail();
			}
			break;
		}
	}

	/// <summary>
	/// Same check for the stud phase, where gameCount-1 is 1 and appear effect 1 is shown.
	/// </summary>
	void StudSelectAction()
	{
		switch(selectVestStyle-1)
		{
		case 0:
			if(vestStyle01[gameCount-1].name == hitObj.name)
			{
				Debug.Log("success success 01");
				vestStyle01[gameCount-1].SetActive(true);
				eff_fx_Appear[1].SetActive(true);
				StudResetSelectTouchWaitEff();
				StudGamePingPongStop();
			}
			else{
				StudSelectFail();
			}
			break;
		case 1:
			if(vestStyle02[gameCount-1].name == hitObj.name)
			{
				Debug.Log("success success 02");
				vestStyle02[gameCount-1].SetActive(true);
				eff_fx_Appear[1].SetActive(true);
				StudResetSelectTouchWaitEff();
				StudGamePingPongStop();
			}
			else{
			StudSelectFail();
		}
			break;
		case 2:
			if(vestStyle03[gameCount-1].name == hitObj.name)
			{
				Debug.Log("success success 03");
				vestStyle03[gameCount-1].SetActive(true);
				eff_fx_Appear[1].SetActive(true);
				StudResetSelectTouchWaitEff();
				StudGamePingPongStop();
			}
			else{
				StudSelectFail();
			}
			break;
		}
	}

	/// <summary>
	/// Same check for the pocket phase, where gameCount-1 is 0; the appear effect index depends on
	/// the style.
	/// </summary>
	void PocketSelectAction()
	{
		switch(selectVestStyle-1)
		{
		case 0:
			if(vestStyle01[gameCount-1].name == hitObj.name)
			{
				Debug.Log("success success 01");
				vestStyle01[gameCount-1].SetActive(true);
				eff_fx_Appear[0].SetActive(true);
				ResetPocketSelectTouchWaitEff();
				PocketGamePingPongStop();
			}else{
				PocketSelectFail();
			}
			break;
		case 1:
			if(vestStyle02[gameCount-1].name == hitObj.name)
			{
				Debug.Log("success success 02");
				vestStyle02[gameCount-1].SetActive(true);
				eff_fx_Appear[3].SetActive(true);
				ResetPocketSelectTouchWaitEff();
				PocketGamePingPongStop();
			}
			else{
				PocketSelectFail();
			}
			break;
		case 2:
			if(vestStyle03[gameCount-1].name == hitObj.name)
			{
				Debug.Log("success success 03");
				vestStyle03[gameCount-1].SetActive(true);
				eff_fx_Appear[0].SetActive(true);
				ResetPocketSelectTouchWaitEff();
				PocketGamePingPongStop();
			}
			else{
				PocketSelectFail();
			}
			break;
		}
		
	}

	/// <summary>
	/// The fail sound and the OnEnable message to the touched choice happen only on the first wrong
	/// touch of that choice in this phase. Every wrong touch still raises bPocketFailDelay, and
	/// TimeCheck re-enables touch about 1.5 seconds later.
	/// </summary>
	void PocketSelectFail()
	{
		if(!selectBool[selectCount])
		{
			RandomFailSound();
			selectBool[selectCount] = true;
			pocketGameOb[selectCount+1].SendMessage("OnEnable");
		}
		bPocketFailDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	/// <summary>
	/// Stud counterpart of PocketSelectFail, with the same once-per-choice sound and message.
	/// </summary>
	void StudSelectFail()
	{
		if(!selectBool[selectCount])
		{
			RandomFailSound();
			selectBool[selectCount] = true;
			studGameOb[selectCount+1].SendMessage("OnEnable");
		}
		bStudFailDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	/// <summary>
	/// Deco counterpart of PocketSelectFail.
	/// </summary>
	void DecoSelectFail()
	{
		if(!selectBool[selectCount])
		{
			RandomFailSound();
			selectBool[selectCount] = true;
			deconGameOb[selectCount+1].SendMessage("OnEnable");
		}
		bDecoFailDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	/// <summary>
	/// Moves the guide board up and flies the clone to examplePos. iTween takes the target
	/// Transform's scale: examplePos01 for style 1, examplePos otherwise.
	/// </summary>
	void SelectActionMove()
	{
		iTween.MoveTo(guideGameOb[0], iTween.Hash("position", gameUpPos, "time" , 0.6F));
		if (selectVestStyle == 1)
			iTween.ScaleTo(tempSelectOb, iTween.Hash("scale",examplePos01, "time" , 1f, "easeType", iTween.EaseType.linear));
		else
			iTween.ScaleTo(tempSelectOb, iTween.Hash("scale",examplePos, "time" , 1f, "easeType", iTween.EaseType.linear));
		
		iTween.MoveTo(tempSelectOb, iTween.Hash("position", examplePos, "time" , 1.1F));
		
		eventdrawingSound.SetActive(true);
	}

	/// <summary>
	/// Hides entry 3 of the two styles not chosen, then moves gameCount from 0 to 1 so the next
	/// touches go to the pocket phase, and queues the transition sequence in TimeCheck.
	/// </summary>
	void GameGuideSelectAction()
	{

		guideSelectEff[selectVestStyle-1].SetActive(true);
		
		switch(selectVestStyle)
		{
		case 1:
			vestStyle02[3].SetActive(false);
			vestStyle03[3].SetActive(false);
			break;
		case 2:
			vestStyle01[3].SetActive(false);
			vestStyle03[3].SetActive(false);
			break;
		case 3:
			vestStyle01[3].SetActive(false);
			vestStyle02[3].SetActive(false);
			break;
			
		}
		
		bSelectGuideDelay = true;
		
		gameCount++;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void GuideGameStart()
	{
		guideGameOb[0].SetActive(true);
		
		iTween.MoveTo(guideGameOb[0], iTween.Hash("position", gameDownPos, "time" , 1.1F));	
	}

	/// <summary>
	/// Saves the three choices' scales, then starts an endless 1.05x pingpong scale on them as a
	/// prompt.
	/// </summary>
	void EffectGuideGamePingPong()
	{
		for(int i=1; i<4; i++)
		{
			originalScale[i-1] = guideGameOb[i].transform.localScale;
			iTween.ScaleBy(guideGameOb[i], iTween.Hash("x",1.05f, "y", 1.05f, "z", 1.05f, "Time",0.35f, "LoopType", "PingPong"));
		}
	}

	/// <summary>
	/// Stops the pulse and restores the saved scales. The intro calls it with selectVestStyle 0,
	/// where it only resets. After the choice it also clones the chosen object in place, shrinking
	/// it to 0.01 and turning it to (90, 180, 0) in 0.1 seconds so SelectActionMove can grow it.
	/// </summary>
	void EffectGuideGameStop()
	{

		for(int i=1; i<4; i++)
		{
			iTween.Stop(guideGameOb[i]);
			guideGameOb[i].transform.localScale = originalScale[i-1];
		}

		if(selectVestStyle != 0)
		{
		GameObject enterVestOb = Instantiate(guideGameOb[selectVestStyle], guideGameOb[selectVestStyle].transform.position,
			                                     Quaternion.identity) as GameObject;
		enterVestOb.SetActive(true);

		tempSelectOb = enterVestOb;

		iTween.ScaleTo(tempSelectOb, iTween.Hash("x",0.01, "y", 0.01, "z", 0.01, "time" , 0.1f,
				                             "easeType", iTween.EaseType.linear));

		iTween.RotateTo(tempSelectOb, iTween.Hash("x",90, "y", 180, "z", 0, "time" , 0.1f,
			                                          "easetype", iTween.EaseType.linear));
		}


			
	}


	/// <summary>
	/// Shows or hides every guide hint effect and the touch prompt together.
	/// </summary>
	void GuideTouchWaitEff(bool trueAndfalse)
	{
		for(int i=0; i<guideTouchWaitEff.Length; i++)
		{
			guideTouchWaitEff[i].SetActive(trueAndfalse);
		}

		ui_TouchActive.SetActive(trueAndfalse);


	}

	void StudGameStart()
	{
		studGameOb[0].SetActive(true);
		bStudStartDelay = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void StudGamePingPong()
	{
		for(int i=1; i<4; i++)
		{
			originalScale[i-1] = studGameOb[i].transform.localScale;
			iTween.ScaleBy(studGameOb[i], iTween.Hash("x",1.05f, "y", 1.05f, "z", 1.05f, "Time",0.3f, "LoopType", "PingPong"));
		}
	}

	/// <summary>
	/// Runs on a stud success: slides the board to gameRightEndPos, moves gameCount from 2 to 3 and
	/// queues the success sequence.
	/// </summary>
	void StudGamePingPongStop()
	{
		
		iTween.MoveTo(studGameOb[0], iTween.Hash("position", gameRightEndPos, "time" , 1.1F));
		
		gameCount++;
		
		bStudSuccessDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void PocketGameStart()
	{
		pocketGameOb[0].SetActive(true);
		bubbleDown.SetActive(true);
		bPocketStartDelay = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void PocketGamePingPong()
	{
		for(int i=1; i<4; i++)
		{
			originalScale[i-1] = pocketGameOb[i].transform.localScale;
			iTween.ScaleBy(pocketGameOb[i], iTween.Hash("x",1.05f, "y", 1.05f, "z", 1.05f, "Time",0.3f, "LoopType", "PingPong"));
		}
	}

	/// <summary>
	/// Shows the hint on each choice not yet marked wrong; the effect array must be no longer than
	/// selectBool, which has 3 entries.
	/// </summary>
	void PocketSelectTouchWaitEff()
	{
		for(int i=0; i<pocketSelectTouchWaitEff.Length; i++)
		{
			if(!selectBool[i])
			{
				pocketSelectTouchWaitEff[i].SetActive(true);
			}
			else
			{
				pocketSelectTouchWaitEff[i].SetActive(false);
			}
		}
		
	}

	/// <summary>
	/// Clears the wrong marks and hides every hint, so the next phase starts with all choices
	/// fresh.
	/// </summary>
	void ResetPocketSelectTouchWaitEff()
	{
		for(int i=0; i<pocketSelectTouchWaitEff.Length; i++)
		{
			selectBool[i] = false;
			pocketSelectTouchWaitEff[i].SetActive(false);
			
		}
		
	}

	void StudSelectTouchWaitEff()
	{
		for(int i=0; i<studSelectTouchWaitEff.Length; i++)
		{
			if(!selectBool[i])
			{
				studSelectTouchWaitEff[i].SetActive(true);
			}
			else
			{
				studSelectTouchWaitEff[i].SetActive(false);
			}
		}
		
	}
	
	void StudResetSelectTouchWaitEff()
	{
		for(int i=0; i<studSelectTouchWaitEff.Length; i++)
		{
			selectBool[i] = false;
			studSelectTouchWaitEff[i].SetActive(false);
			
		}
		
	}

	void SelectTouchWaitEff()
	{
		for(int i=0; i<selectTouchWaitEff.Length; i++)
		{
			if(!selectBool[i])
			{
				selectTouchWaitEff[i].SetActive(true);
			}
			else
			{
				selectTouchWaitEff[i].SetActive(false);
			}
		}
		
	}
	
	void ResetSelectTouchWaitEff()
	{
		for(int i=0; i<selectTouchWaitEff.Length; i++)
		{
			selectBool[i] = false;
			selectTouchWaitEff[i].SetActive(false);
			
		}
	
	}

	/// <summary>
	/// Runs on a pocket success: slides the board away, moves gameCount from 1 to 2 and queues the
	/// success sequence.
	/// </summary>
	void PocketGamePingPongStop()
	{
		
		iTween.MoveTo(pocketGameOb[0], iTween.Hash("position", gameRightEndPos, "time" , 1.1F));
				
		gameCount++;
		
		bPocketSuccessDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void DecoGameStart()
	{
		Debug.Log("DecoGameStart DecoGameStart");
		deconGameOb[0].SetActive(true);
		bDecoStartDelay = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void DecoGamePingPong()
	{
		for(int i=1; i<4; i++)
		{
			originalScale[i-1] = deconGameOb[i].transform.localScale;
			iTween.ScaleBy(deconGameOb[i], iTween.Hash("x",1.05f, "y", 1.05f, "z", 1.05f, "Time",0.3f, "LoopType", "PingPong"));
		}
	}

	/// <summary>
	/// Runs on a deco success; gameCount becomes 4, which no case in Update matches, so later
	/// touches are ignored.
	/// </summary>
	void DecoGamePingPongStop()
	{
		
		iTween.MoveTo(deconGameOb[0], iTween.Hash("position", gameRightEndPos, "time" , 1.1F));
		
		gameCount++;
		
		bDecoSuccessDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void EndAction()
	{
		Debug.Log("EndAction EndAction");
		endAction.SetActive(true);
	}

	/// <summary>
	/// Clears the example and the guide board, sends the chosen style's entry 3 to vestMovePos and
	/// destroys the clone made from the guide choice.
	/// </summary>
	void EndVestMoveAction()
	{
		squareExample.SetActive(false);
		guideGameOb[0].SetActive(false);
		switch(selectVestStyle)
		{
		case 1:
			iTween.MoveTo(vestStyle01[3], iTween.Hash("position", vestMovePos, "time" , 1.1F));
			break;
		case 2:
			iTween.MoveTo(vestStyle02[3], iTween.Hash("position", vestMovePos, "time" , 1.1F));
			break;
		case 3:
			iTween.MoveTo(vestStyle03[3], iTween.Hash("position", vestMovePos, "time" , 1.1F));
			break;
		}
		Destroy(tempSelectOb);
	}



	/// <summary>
	/// Called with gameCount 1, 2 and 3, so it lights ui_Position 0, 1 and 2 in turn.
	/// </summary>
	void positionEffectCreate()
	{
		Debug.Log("positionEffectCreate gameCount :: " + gameCount);
		ui_Position[gameCount-1].SetActive(true);
	}
	void EffectDestory(int uiIndex)
	{
		ui_Position[uiIndex].SetActive(false);
	}

	void RandomFailSound()
	{
		// Integer Random.Range excludes the upper bound, so this yields 0 or 1.
		int soundIndex = Random.Range(0,2);
		failSound[soundIndex].SetActive(true);
	}
	
	void WaitAction()
	{
	}


	
	/// <summary>
	/// Checks the flags in a fixed priority, and each pass handles only the first raised one. That
	/// flag is cleared before its first wait, so a restart mid-sequence never replays it. Most
	/// branches end by enabling touch. The guide, pocket success and stud success branches instead
	/// call the next phase's start method, which raises the next flag and restarts this coroutine.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while (true) 
		{
			if(bGameStartDelay)
			{
				bGameStartDelay = false;
				yield return new WaitForSeconds(1.2f);

				guideSound.SetActive(true);
				yield return new WaitForSeconds(2f);

				GuideGameStart();
				sandcastleSelect.SetActive(true);
				
				yield return new WaitForSeconds(0.5f);
				
				sandcastleSelect.SetActive(false);
				
				EffectGuideGamePingPong();
				speechBubble01.SetActive(true);
				yield return new WaitForSeconds(1.9f);
				
				EffectGuideGameStop();
				speechBubble01.SetActive(false);
				GuideTouchWaitEff(true);

				// Touch opens only after the intro; the idle interval counts from here.
				isTouchEnable = true;
			}
			else if(bSelectGuideDelay)
			{
				bSelectGuideDelay = false;
				
				yield return new WaitForSeconds(0.5f);
				uiTouch_001.SetActive(false);
				yield return new WaitForSeconds(0.5f);
				
				SelectActionMove();
				
				yield return new WaitForSeconds(1f);
				
				squareExample.SetActive(true);
				yield return new WaitForSeconds(1.1f);
				
				eventdrawingSound.SetActive(false);
				
				gameSound[0].SetActive(true);
				
				positionEffectCreate();
				
				yield return new WaitForSeconds(1.1f);
				
				PocketGameStart();
				
			}
			else if(bPocketStartDelay)
			{
				bPocketStartDelay = false;
				
				yield return new WaitForSeconds(0.5f);
				
				PocketGamePingPong();
				
				yield return new WaitForSeconds(1.2f);
				
				// Ends the pulse after 1.2 seconds, restoring the scales saved by
				// PocketGamePingPong.
				for(int i=1; i<4; i++)
				{
					iTween.Stop(pocketGameOb[i]);
					pocketGameOb[i].transform.localScale = originalScale[i-1];
				}
				PocketSelectTouchWaitEff();
				isTouchEnable = true;
			}
			else if(bPocketFailDelay)
			{
				bPocketFailDelay = false;
				yield return new WaitForSeconds(0.5f);
				failSoundUi.SetActive(true);
				// Refreshes hints so the wrongly touched choice loses its effect.
				PocketSelectTouchWaitEff();
				yield return new WaitForSeconds(1f);
				failSoundUi.SetActive(false);
				
				isTouchEnable = true;
			}
			else if(bPocketSuccessDelay)
			{
				bPocketSuccessDelay = false;
				
				EffectDestory(0);
				sandcastleSelect.SetActive(true);
				
				yield return new WaitForSeconds(0.6f);
				
				sandcastleSelect.SetActive(false);
				
				gameEndSound[0].SetActive(true);
				yield return new WaitForSeconds(2.6f);
				
				gameSound[1].SetActive(true);
				positionEffectCreate();
				yield return new WaitForSeconds(1.2f);
				
				StudGameStart();
			}
			else if(bStudStartDelay)
			{
				bStudStartDelay = false;
				sandcastleSelect.SetActive(true);
				
				yield return new WaitForSeconds(0.5f);
				
				sandcastleSelect.SetActive(false);
				
				StudGamePingPong();
				
				yield return new WaitForSeconds(1.2f);
				
				for(int i=1; i<4; i++)
				{
					iTween.Stop(studGameOb[i]);
					studGameOb[i].transform.localScale = originalScale[i-1];
				}
				// Clears any marks before showing this phase's hints.
				StudResetSelectTouchWaitEff();
				StudSelectTouchWaitEff();
				isTouchEnable = true;
			}
			else if(bStudFailDelay)
			{
				bStudFailDelay = false;
				yield return new WaitForSeconds(0.5f);
				failSoundUi.SetActive(true);
				StudSelectTouchWaitEff();
				yield return new WaitForSeconds(1f);
				failSoundUi.SetActive(false);
				
				isTouchEnable = true;
			}
			else if(bStudSuccessDelay)
			{
				bStudSuccessDelay = false;
				
				EffectDestory(1);
				
				yield return new WaitForSeconds(0.6f);
				
				gameEndSound[1].SetActive(true);
				yield return new WaitForSeconds(2.6f);
				
				gameSound[2].SetActive(true);
				positionEffectCreate();
				yield return new WaitForSeconds(1.2f);
				
				DecoGameStart();

			}
			else if(bDecoStartDelay)
			{
				bDecoStartDelay = false;
				sandcastleSelect.SetActive(true);

				yield return new WaitForSeconds(0.6f);

				sandcastleSelect.SetActive(false);

				DecoGamePingPong();

				yield return new WaitForSeconds(1.2f);
				
				for(int i=1; i<4; i++)
				{
					iTween.Stop(deconGameOb[i]);
					deconGameOb[i].transform.localScale = originalScale[i-1];
				}
				ResetSelectTouchWaitEff();
				SelectTouchWaitEff();
				isTouchEnable = true;
			}
			else if(bDecoFailDelay)
			{
				bDecoFailDelay = false;
				yield return new WaitForSeconds(0.5f);
				failSoundUi.SetActive(true);
				SelectTouchWaitEff();
				yield return new WaitForSeconds(1f);
				failSoundUi.SetActive(false);
				
				isTouchEnable = true;
			}
			else if(bDecoSuccessDelay)
			{
				bDecoSuccessDelay = false;
				
				EffectDestory(2);
				yield return new WaitForSeconds(1);
				
				gameEndSound[2].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				// The final sequence ends by enabling endAction and does not re-enable touch.
				EndVestMoveAction();
				yield return new WaitForSeconds(0.5f);
				effSunShine.SetActive(true);
				yield return new WaitForSeconds(1.6f);
				EndAction();
			}
			else if(bWaitAction)
			{
				bWaitAction = false;
				yield return new WaitForSeconds(0.5f);
				waitSound.SetActive(true);
				// Skipped before a style is chosen, when selectVestStyle-1 would be -1.
				if(gameCount != 0)
				{
					red_vest00[selectVestStyle-1].SendMessage("OnEnable");
				}
				isTouchEnable = true;
				
			}
			// Waits one frame when no flag is raised, so the loop polls once per frame.
			yield return null;
		}
	}

}
