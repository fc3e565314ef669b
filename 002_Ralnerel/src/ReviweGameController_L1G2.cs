/*
 * Runs a four-phase race between Pritevio with Boots and a rabbit. Phases 0 to 2 play round types
 * 0, 1 and 2 in shuffled order, and phase 3 is a final race. Each frame, TouchGame moves the
 * actors, turns mouse releases into boosts (or, in round type 2, jumps) and runs position checks
 * that stop or end the round. Speeds and one-shot flags are shared across these methods and reset
 * by touchGame_init at each phase start. Coroutines change speeds after delays and call
 * touchGame_Restart, which advances PhaseCounter.
 */
using UnityEngine;
using System.Collections;
public class ReviweGameController_L1G2 : MonoBehaviour {
	public Camera UICamera;
	public float speed = 3f;
	public float RabbitSpeed = 3.3f;
	public float camSpeed = 3f;
	public GameObject Actor_Pritevio;
	public GameObject Actor_Boots;
	public GameObject Actor_Rabbit;
	public GameObject Actor_Camera;
	public GameObject Action_Camera;
	public GameObject Run_Pritevio;
	public GameObject Run_Boots;
	public GameObject Run_Rabbit;
	public GameObject Stop_Pritevio;
	public GameObject Stop_Boots;
	public GameObject Stop_Rabbit;
	public GameObject Jump_Rabbit;
	public GameObject Dialog_WatchOut;
	public GameObject Dialog_Ending;
	public GameObject[] Action_Objects;
	public GameObject[] Dialog_Objects;
	public Transform Pos_ResetCamera;
	public Transform Pos_OriginPritevioPos;
	public Transform Pos_OriginBootsPos;
	public Transform Pos_OriginRabitPos;
	public Transform Pos_CameraMoveTrigger;
	public Transform EndPos;
	public Transform NonClickPos;
	public Transform Pos_FirstStop;
	public Transform Pos_Nonclick_1;
	public Transform Pos_SecondStop;
	public Transform Pos_Nonclick_2;
	/// <summary>
	/// Seconds since the last boosting tap. TouchGame and TouchGame_checker each add deltaTime in
	/// the same frame, so the 0.5 threshold is reached after about 0.25 s of real time.
	/// </summary>
	public float sTime;
	bool startOn;
	bool isSamePos;
	bool isTouchReleased, isTouchEnable, isRabbitActionEnd, isPritevioActionEnd, isCameraMoveable, isReset, isFinish;
	bool JumpGame_firstGameOn, JumpGame_SecondGameOn, JumpGame_firstStop, JumpGame_secondStop, JumpGame_FirstRabbitAction, JumpGame_SecondRabbitAction;
	bool isFirstRun = true;
	bool rabbit_StopTrigger;
    /// <summary>
    /// Current phase, 0 to 3. randIndex has three entries, so reading randIndex[PhaseCounter] at 3
    /// would throw; the reads in TouchGame and its end checks test PhaseCounter first.
    /// </summary>
    int PhaseCounter;
    /// <summary>
    /// Round types in play order, also used to index Action_Objects. Type 2 is the jump round;
    /// types 0 and 1 pick a dialog and sound in WhatsOutAction.
    /// </summary>
    int[] randIndex;
    public Transform Eff_FinishLine;
	public Transform Obj_FinishLine;
	public GameObject Eff_GuideHand;
	public float endingDelay;
	public AudioSource Snd_jump;
	public AudioSource Snd_Crab;
	public AudioSource Snd_bird;
	public AudioSource Snd_end;
	public AudioSource Snd_roll;
	public AudioSource Snd_Stop;
    public float jumpSoundDelay;
    public GameObject eff_star_blast;
    public ParticleEmitter Eff_finish_fx;
    public ParticleEmitter Eff_Sand;

	// Use this for initialization
	void Start () {
        // Each round type appears exactly once, so the jump round is played once per game.
        randIndex = new int[] { 0,1,2 };

        RandomSorting(randIndex);

        Debug.Log(PhaseCounter);
        Debug.Log("RandomIndex " + randIndex[PhaseCounter]);
        touchGame_init();
		
	}

    /// <summary>
    /// In-place Fisher–Yates shuffle; the integer Range excludes a. Example on {0,1,2} with draws
    /// 0, 1, 0: a=3 swaps slots 2 and 0 to give {2,1,0}, a=2 swaps slot 1 with itself, and a=1 is
    /// always a self-swap.
    /// </summary>
    public void RandomSorting(int[] ary)
    {
        for(int a = ary.Length; a>0; a--)
        {
            int b = UnityEngine.Random.Range(0, a);

            int c = ary[a - 1];

            ary[a - 1] = ary[b];
            ary[b] = c;
        }
        
    }
	
	// Update is called once per frame
	void Update () {
        // The camera only starts following after a reset, once Pritevio passes the trigger point.
        if (Pos_CameraMoveTrigger.position.x <= Actor_Pritevio.transform.position.x && !isCameraMoveable && isReset)
        {
            Debug.Log("cameraMove");
            isCameraMoveable = true;
        }
        TouchGame();

	}
	
	void TouchGame()
	{
        if (!startOn)
        {
            return;
        }
        isFirstRun = false;

        // Stops elsewhere work by setting these speeds to 0, since this Translate runs on every
        // frame while startOn is set.
        Actor_Pritevio.transform.Translate(new Vector3(speed, 0, 0) * Time.deltaTime);
		Actor_Boots.transform.Translate(new Vector3(speed, 0, 0) * Time.deltaTime);
		if(isCameraMoveable){
        	Actor_Camera.transform.Translate(new Vector3(camSpeed, 0, 0) * Time.deltaTime);
		}
        Actor_Rabbit.transform.Translate(new Vector3(RabbitSpeed, 0, 0) * Time.deltaTime);

		

		// Past the finish line the actors keep running, but taps and every check below are
		// skipped.
		if(isFinish){
			return;
		}

        if (Input.GetMouseButtonUp(0))
        {
            if (!isFirstRun)
            {
                // Depth 1 places the star one unit in front of the UI camera, under the tap point.
                Vector3 mPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1);
                Vector3 sPos = UICamera.ScreenToWorldPoint(mPos);
                GameObject eff_blast = Instantiate(eff_star_blast, sPos, eff_star_blast.transform.rotation) as GameObject;
                eff_blast.SetActive(true);
            }
        }

        // Signed gap: positive while the rabbit is ahead of Pritevio, negative once Pritevio has passed
        // it.
        float _RabbitDistance = Vector3.Distance(Actor_Pritevio.transform.position, Actor_Rabbit.transform.position);
        if(Actor_Pritevio.transform.position.x > Actor_Rabbit.transform.position.x)
        {
         _RabbitDistance *= -1f;
        }
        
        
        if (Input.GetMouseButtonUp(0)) { 
			if(isTouchEnable){
				if(PhaseCounter != 3){
					if(randIndex[PhaseCounter] == 2){

						// In the jump round a tap does nothing until Pritevio reaches a stop. The
						// tap at the first stop plays the start jump; the tap at the second stop
						// plays the end jump and the round's exit.
						if(JumpGame_firstStop == true && JumpGame_secondStop == false)
				        {
                            Debug.Log("First stop !! click");
                            Run_Pritevio.SetActive(true);
                            Run_Boots.SetActive(true);

                            iTween.MoveTo(Actor_Pritevio, iTween.Hash("name", "PritevioStart", "path", iTweenPath.GetPath("PritevioStart"), "time", 1.3f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none));
                            iTween.MoveTo(Actor_Boots, iTween.Hash("name", "BootsStart", "path", iTweenPath.GetPath("BootsStart"), "time", 1.3f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none));
                            // The camera move ends 0.5 + 0.8 = 1.3 s after the tap, together with
                            // the 1.3 s jump paths. Its oncomplete calls restartRun, so running
                            // resumes as the jump lands.
                            iTween.MoveBy(Actor_Camera, iTween.Hash("x", 2.256564f, "time", 0.8f, "delay", 0.5f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none, "oncomplete", "restartRun", "oncompletetarget", gameObject));
                            Eff_GuideHand.SetActive(false);
                            // Clearing touch here allows only one tap per stop; the next stop sets
                            // it again.
                            isTouchEnable = false;
                            StartCoroutine(delayAfterJumpSound());

                        }
                        else if (JumpGame_firstStop == true && JumpGame_secondStop == true)
                        {
                            Debug.Log("Second stop !! click");
                            Run_Pritevio.SetActive(true);
                            Run_Boots.SetActive(true);
                            
                            iTween.MoveTo(Actor_Pritevio, iTween.Hash("name", "PritevioEnd", "path", iTweenPath.GetPath("PritevioEnd"), "time", 1.3f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none));
                            iTween.MoveTo(Actor_Boots, iTween.Hash("name", "BootsEnd", "path", iTweenPath.GetPath("BootsEnd"), "time", 1.3f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none));
                            Eff_GuideHand.SetActive(false);
                            isTouchEnable = false;
                            StartCoroutine(TouchGame_PritevioEnding());
                            StartCoroutine(delayAfterJumpSound());
                        }
						
					}else{
						// Boost: speed 3 becomes 3.8, then 4.6, and then the test fails;
						// RabbitSpeed falls from 3.3 to 2.5 and 1.7 in step. Resetting sTime and
						// setting isTouchReleased opens the window after which
						// TouchGame_notTouchAction slows Pritevio again.
						if(speed < 4)
						{
                            speed += 0.8f;
                            RabbitSpeed -= 0.8f;
                        }
						sTime = 0;
						isTouchReleased = true;
                        // Sand puffs spawn 0.2 above Boots and above Pritevio as separate copies
                        // of Eff_Sand.
                        GameObject eff = Instantiate(Eff_Sand.gameObject, new Vector3(Actor_Boots.transform.position.x, Actor_Boots.transform.position.y + 0.2f, Actor_Boots.transform.position.z), Eff_Sand.transform.rotation) as GameObject;
                        eff.SetActive(true);
                        GameObject eff2 = Instantiate(Eff_Sand.gameObject, new Vector3(Actor_Pritevio.transform.position.x, Actor_Pritevio.transform.position.y + 0.2f, Actor_Pritevio.transform.position.z), Eff_Sand.transform.rotation) as GameObject;
                        eff2.SetActive(true);
                    }
				}else{
					if(speed < 4)
					{
						speed += 0.8f;
                        RabbitSpeed -= 0.8f;
                        if(PhaseCounter != 3){
							camSpeed += 0.8f;
						}
						
					}
					if(PhaseCounter != 3){
							camSpeed = 4f;
						}
					sTime = 0;
					isTouchReleased = true;

                    GameObject eff = Instantiate(Eff_Sand.gameObject, new Vector3(Actor_Boots.transform.position.x, Actor_Boots.transform.position.y + 0.2f, Actor_Boots.transform.position.z), Eff_Sand.transform.rotation) as GameObject;
                    eff.SetActive(true);
                    GameObject eff2 = Instantiate(Eff_Sand.gameObject, new Vector3(Actor_Pritevio.transform.position.x, Actor_Pritevio.transform.position.y + 0.2f, Actor_Pritevio.transform.position.z), Eff_Sand.transform.rotation) as GameObject;
                    eff2.SetActive(true);
                }
				
			}

		}//mouseup

		

		if(isTouchReleased){
			sTime += Time.deltaTime;

			TouchGame_checker();
		}
        


       
        // The rabbit is at least 1.15 ahead of Pritevio. Speeds are evened out to 3, unless a
        // boost is still running or the rabbit's end action has begun.
        if (_RabbitDistance >= 1.15f) {
               
                if(PhaseCounter == 3 && !isTouchReleased){
					if(!isRabbitActionEnd)
                {
                    speed = 3f;
                    RabbitSpeed = 3f;
                }
				}else{
					if(PhaseCounter == 3){
					// With a boost running in phase 3, this leaves TouchGame for the frame and
					// skips the finish-race checks below.
					return;
				}
				
					if(randIndex[PhaseCounter] == 2)
					{
						
						
						
						// This fires at most once. After the rabbit's first jump it resumes at
						// speed 3 and waitStopRabbit halts it 2 s later. restartRun also sets the
						// flag, which blocks this branch from then on.
						if(rabbit_StopTrigger == false){
							if(JumpGame_FirstRabbitAction == true){
								rabbit_StopTrigger = true;
								RabbitSpeed = 3f;
								StartCoroutine("waitStopRabbit");
							}else if(JumpGame_SecondRabbitAction == true){
								rabbit_StopTrigger = true;
								camSpeed = 2;
								StartCoroutine("waitStopRabbit");
							}else{
								camSpeed = 3f;
							}
						}
					}
					else
					{
						if(!isRabbitActionEnd&& !isTouchReleased){
						speed = 3f;
						RabbitSpeed = 3f;
						}
					}
				}
                
            }//radius
        else if (_RabbitDistance <= -1.55f){
            
					// Pritevio is at least 1.55 ahead of the rabbit. Phase 3 and types 0 and 1
					// even the speeds to 3, while the jump round speeds the rabbit to 4 so it
					// catches up.
					if(PhaseCounter== 3)
					{
						if(!isRabbitActionEnd){
						speed = 3f;
						RabbitSpeed = 3f;
						}
					}else{
						if(randIndex[PhaseCounter] == 2)
						{
							RabbitSpeed = 4f;
						}
						else
						{
							if(!isRabbitActionEnd){
							speed = 3f;
							RabbitSpeed = 3f;
							}
						}
					}
					
					// This runs even without a recent tap, so sTime keeps growing. Once sTime is
					// past 0.5, the slow speeds from TouchGame_notTouchAction replace the ones
					// just set.
					TouchGame_checker();
		  }
		// Finish race: touch disabling and end checks run every frame until Pritevio crosses the
		// finish line.
		if(PhaseCounter == 3){
			
			TouchGame_TouchDisable();
			TouchGame_RabbitEnd();
			TouchGame_PritevioEnd();
			if(Obj_FinishLine == null)
			{
				return;
			}
			// Checked only in phase 3, and only once because of isFinish.
			if(Actor_Pritevio.transform.position.x > Obj_FinishLine.position.x && !isFinish){
				isFinish = true;
                // Scatters the live particles with a random force and gives new ones zero
                // lifetime. autodestruct then removes the emitter once no particles remain.
                Eff_finish_fx.gameObject.GetComponent<ParticleAnimator>().rndForce = new Vector3(5f, 5f, 5f);
                Eff_finish_fx.gameObject.GetComponent<ParticleAnimator>().autodestruct = true;
                Eff_finish_fx.minEnergy = 0;
                Eff_finish_fx.maxEnergy = 0;
            }
		}else{
			if(randIndex[PhaseCounter] == 2){
				 TouchGame_PritevioJump();
			}else{
				TouchGame_TouchDisable();
				TouchGame_RabbitEnd();
				TouchGame_PritevioEnd();
			}
		}
        
    }

	/// <summary>
	/// Started by name, so the StopAllCoroutines in restartRun cancels it if the 2 s have not yet
	/// passed.
	/// </summary>
	IEnumerator waitStopRabbit(){
		yield return new WaitForSeconds(2f);
		
		RabbitSpeed = 0;
	}

    IEnumerator delayAfterJumpSound()
    {   
        yield return new WaitForSeconds(jumpSoundDelay);
        Snd_jump.Play();
    }
    


    /// <summary>
    /// Called by iTween when the camera move after the first jump tap completes. It resumes the run
    /// at 3.2 with the rabbit slowed to 1.8. StopAllCoroutines also drops any jump sound or rabbit
    /// stop still waiting.
    /// </summary>
    void restartRun()
    {
        speed = 3.2f;
        camSpeed = 3.2f;
        RabbitSpeed = 1.8f;
        sTime = 0;
        rabbit_StopTrigger = true;
        StopAllCoroutines();
    }

    /// <summary>
    /// Jump round progression by x position: a no-click zone, first stop, second no-click zone,
    /// then second stop for Pritevio and for the rabbit.
    /// </summary>
    void TouchGame_PritevioJump()
    {
	    // Entering the first no-click zone turns touch off once, so taps before the first stop do
	    // nothing.
	    if(Actor_Pritevio.transform.position.x > Pos_Nonclick_1.position.x || Actor_Rabbit.transform.position.x > Pos_Nonclick_1.position.x)
        {
            if (isTouchEnable == true && JumpGame_firstGameOn == false)
            {
				isTouchEnable = false;
                JumpGame_firstGameOn = true;
            }
        }

        // The flag keeps this from firing again on later frames; speed 0 holds Pritevio until the tap.
        if (Actor_Pritevio.transform.position.x > Pos_FirstStop.position.x && JumpGame_firstStop == false)
        {
			JumpGame_firstStop = true;
            isTouchEnable = true;
            speed = 0;
            camSpeed = 0;
            Snd_Stop.Play();
            Stop_Pritevio.SetActive(true);
            Stop_Boots.SetActive(true);
            Eff_GuideHand.SetActive(true);
			Snd_Stop.Play();
        }
        // The rabbit jumps on its own when it reaches the stop, independent of taps. RabbitSpeed 0
        // keeps Translate from adding to the path motion.
        if (Actor_Rabbit.transform.position.x > Pos_FirstStop.position.x && JumpGame_FirstRabbitAction == false)
        {
            JumpGame_FirstRabbitAction = true;
            RabbitSpeed = 0;
            
            iTween.MoveTo(Actor_Rabbit, iTween.Hash("name", "RabbitStart", "path", iTweenPath.GetPath("RabbitStart"), "time", 1.3f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none));
            StartCoroutine(delayAfterJumpSound());
        }
		
		if(Actor_Pritevio.transform.position.x > Pos_Nonclick_2.position.x || Actor_Rabbit.transform.position.x > Pos_Nonclick_2.position.x)
        {
            if (isTouchEnable == true && JumpGame_SecondGameOn == false)
            {
                if (!isTouchEnable)
                {
                    isTouchEnable = true;
                }
                JumpGame_SecondGameOn = true;
            }
        }

        // Same as the first stop; the guide hand again shows where to tap.
        if (Actor_Pritevio.transform.position.x > Pos_SecondStop.position.x && JumpGame_secondStop == false)
        {
			JumpGame_secondStop = true;
            isTouchEnable = true;
            speed = 0;
            camSpeed = 0;
            Snd_Stop.Play();
            Stop_Pritevio.SetActive(true);
            Stop_Boots.SetActive(true);
            Eff_GuideHand.SetActive(true);
        }
        // The rabbit's second jump; TouchGame_RabbitEnding then moves it at speed 2 for 1 s before
        // stopping it.
        if (Actor_Rabbit.transform.position.x > Pos_SecondStop.position.x && JumpGame_SecondRabbitAction == false)
        {
            JumpGame_SecondRabbitAction = true;
            RabbitSpeed = 0;
            iTween.MoveTo(Actor_Rabbit, iTween.Hash("name", "RabbitEnd", "path", iTweenPath.GetPath("RabbitEnd"), "time", 1.3f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none));
            StartCoroutine(TouchGame_RabbitEnding());
            StartCoroutine(delayAfterJumpSound());
        }
    }

    IEnumerator TouchGame_RabbitEnding()
    {
        yield return new WaitForSeconds(1.2f);
        RabbitSpeed = 2;
        yield return new WaitForSeconds(1f);
        RabbitSpeed = 0;
    }

    /// <summary>
    /// Jump round exit, started by the second tap. At 1.2 s Pritevio runs at speed 2 for 1 s. Then
    /// all actors and the camera return to their start marks, and 1 s later the next phase begins.
    /// </summary>
    IEnumerator TouchGame_PritevioEnding()
    {
        yield return new WaitForSeconds(1.2f);
        speed = 2f;
        yield return new WaitForSeconds(1f);
        speed = 0;
        startOn = false;
        Stop_Run();
        Actor_Pritevio.transform.position = Pos_OriginPritevioPos.position;
		Actor_Boots.transform.position = Pos_OriginBootsPos.position;
		Actor_Rabbit.transform.position = Pos_OriginRabitPos.position;
		// The camera is reset by local position, the actors by world position.
		Actor_Camera.transform.localPosition = Pos_ResetCamera.localPosition;
		yield return new WaitForSeconds(1);
		touchGame_Restart();
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so Pritevio past NonClickPos disables touch regardless of
	/// isTouchEnable.
	/// </summary>
	void TouchGame_TouchDisable()
	{	if(Actor_Pritevio.transform.position.x > NonClickPos.position.x ||Actor_Rabbit.transform.position.x > NonClickPos.position.x && isTouchEnable){
				isTouchEnable = false;
				Eff_GuideHand.SetActive(false);
				// Once Pritevio is past NonClickPos the condition holds on every frame. In phase 3
				// these speeds are therefore reapplied each frame, replacing any boost.
				if(PhaseCounter == 3){
					speed = 3.5f;
					camSpeed = 3.5f;
					RabbitSpeed = 2.7f;
				}
			}
	}
    void TouchGame_RabbitEnd()
    {
	  if (Actor_Rabbit.transform.position.x > EndPos.position.x && isRabbitActionEnd == false)
       {
            isRabbitActionEnd = true;
			
			// Phase 3 and the jump round skip the end jump here. Testing PhaseCounter first keeps
			// randIndex[3] from being read.
			if(PhaseCounter == 3 || randIndex[PhaseCounter] == 2){
			}else{
				
				RabbitSpeed = 0;
                iTween.MoveTo(Actor_Rabbit, iTween.Hash("name", "Rabbit_EndJump", "path", iTweenPath.GetPath("RabbitEnd"), "time", 1.3f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.none));
                StartCoroutine(delayAfterJumpSound());
            }

            // In every round the rabbit moves at speed 2 from 1.2 s to 2.2 s after crossing
            // EndPos, then stops.
            StartCoroutine(TouchGame_RabbitEnding());
			
        }
    }
	
    void TouchGame_PritevioEnd()
    {
        if (Actor_Pritevio.transform.position.x > EndPos.position.x && isPritevioActionEnd == false)
        {
            isPritevioActionEnd = true;
			
			if(PhaseCounter == 3)
			{
				// Final race end: isReset false keeps Update from turning camera following back
				// on, and GameEnding runs after endingDelay.
				isCameraMoveable = false;
				camSpeed = 0;
				isReset = false;
                StartCoroutine(GameEnding());
				Snd_end.Play();
			}else
			{
				if(randIndex[PhaseCounter] == 2){
					isCameraMoveable = false;
					camSpeed = 0;
					
					EndingRun();
				}
				else
				{
					// Types 0 and 1: Pritevio and Boots stop at EndPos and the warning dialog is
					// shown.
					isCameraMoveable = false;
					Dialog_WatchOut.SetActive(true);
					Stop_Pritevio.SetActive(true);
					Stop_Boots.SetActive(true);
					Snd_Stop.Play();
					speed = 0;
					camSpeed = 0;
					Snd_Stop.Play();
				}
			}
			
        }
    }
    void TouchGame_checker()
    {
        sTime = sTime + Time.deltaTime;

        // When sTime reaches 0.5 the boost ends: TouchGame_notTouchAction sets slow speeds and
        // isTouchReleased is cleared.
        if (sTime >= 0.5f)
        {
            TouchGame_notTouchAction();
            isTouchReleased = false;
        }
    }
    /// <summary>
    /// With no taps, Pritevio drops to 1.5 and the rabbit rises to 4.6 in types 0 and 1 and in
    /// phase 3, so the rabbit pulls ahead. The jump round uses 3, 3 and 3.7 instead.
    /// </summary>
    void TouchGame_notTouchAction() {
		if(PhaseCounter != 3){
			if(randIndex[PhaseCounter] == 2)
			{
				speed = 3f;
				camSpeed = 3f;
				RabbitSpeed = 3.7f;
			}else{
				speed = 1.5f;
				RabbitSpeed = 4.6f;
			}
		}else{
			speed = 1.5f;
			RabbitSpeed = 4.6f;
		}

    }

    #region Game value set

    /// <summary>
    /// Starts the first phase. The jump round shows no guide hand here, because it shows one at
    /// each stop.
    /// </summary>
    void Start_Run()
    {
		
		Run_Pritevio.SetActive(true);
		Run_Boots.SetActive(true);
		Run_Rabbit.SetActive(true);

        startOn = true;
		isCameraMoveable = true;
		if(randIndex[PhaseCounter] != 2){
			Eff_GuideHand.SetActive(true);
		}
		
		
	}

    void touchGame_Restart()
    {
        // The finished round's object must be hidden before PhaseCounter is increased, since its
        // index is read from PhaseCounter.
        Action_Objects[randIndex[PhaseCounter]].SetActive(false);
        
        PhaseCounter++;
        
        touchGame_init();
		
		Run_Pritevio.SetActive(true);
		Run_Boots.SetActive(true);
		Run_Rabbit.SetActive(true);
        // This overrides the 3.3 set by touchGame_init. isReset lets Update resume camera
        // following once Pritevio passes the trigger.
        RabbitSpeed = 3.5f;
        startOn = true;
		isReset = true;
		if(PhaseCounter != 3){
				if(randIndex[PhaseCounter] != 2){
					Eff_GuideHand.SetActive(true);
				}
			}else{
				Eff_GuideHand.SetActive(true);
			}
		
		isTouchEnable = false;

        // Touch stays off for 1 s after each restart.
        StartCoroutine(delayAfterTouchEnable());
    }

    IEnumerator delayAfterTouchEnable()
    {
        yield return new WaitForSeconds(1f);
        isTouchEnable = true;
    }

	void Stop_Run()
	{
		Stop_Pritevio.SetActive(true);
		Stop_Boots.SetActive(true);
		Stop_Rabbit.SetActive(true);
        
    }
	void EndingRun()
	{
		Run_Pritevio.SetActive(true);
		Run_Boots.SetActive(true);
		// isReset false keeps Update from turning camera following back on while touchGame_End
		// runs.
		isReset = false;
		
		StartCoroutine(touchGame_End());
    }
	
    /// <summary>
    /// Non-jump round ending: Pritevio runs on for about 3 s, then everything resets and the next phase
    /// starts.
    /// </summary>
    IEnumerator touchGame_End()
    {
		isCameraMoveable = false;
		yield return new WaitForSeconds(0.2f);
		speed = 3f;
		
		yield return new WaitForSeconds(3f);
        // After 3.2 s in total, speeds return to their init values and the actors are reset, and
        // the next phase starts 1 s later.
        speed = 3f;
        camSpeed = 3f;
        RabbitSpeed = 3.3f;
        startOn = false;
        Stop_Run();
        Actor_Pritevio.transform.position = Pos_OriginPritevioPos.position;
        Actor_Boots.transform.position = Pos_OriginBootsPos.position;
        Actor_Rabbit.transform.position = Pos_OriginRabitPos.position;
        Actor_Camera.transform.localPosition = Pos_ResetCamera.localPosition;
        yield return new WaitForSeconds(1);
        touchGame_Restart();



    }
	
	/// <summary>
	/// Last step of the game: it freezes and resets the actors and shows the ending dialog. The
	/// camera is not reset and touchGame_Restart is not called.
	/// </summary>
	IEnumerator GameEnding(){
		yield return new WaitForSeconds(endingDelay);
		startOn = false;
        Stop_Run();
        Actor_Pritevio.transform.position = Pos_OriginPritevioPos.position;
        Actor_Boots.transform.position = Pos_OriginBootsPos.position;
        Actor_Rabbit.transform.position = Pos_OriginRabitPos.position;

        Dialog_Ending.SetActive(true);
    	
	}

    void touchGame_init()
    {
        startOn = false;
        isTouchReleased = false; isTouchEnable = true; isRabbitActionEnd = false; isPritevioActionEnd = false; isCameraMoveable = false;
        isReset = false;
        sTime = 0;
        speed = 3f;
        camSpeed = 3f;
        RabbitSpeed = 3.3f;

        // Phase 3 shows Action_Objects[3] and moves EndPos to x 35.6; other phases show the object
        // for their round type.
        if (PhaseCounter == 3)
        {
            Action_Objects[3].SetActive(true);
            EndPos.position = new Vector3(35.6f, EndPos.position.y, EndPos.position.z);
        }
        else
        {
            Action_Objects[randIndex[PhaseCounter]].SetActive(true);
        }
    }

    void WhatsOutAction()
    {
			// Types 0 and 1 get their dialog, with the crab sound for 0 and the bird sound for 1;
			// the jump round returns at once.
			if(randIndex[PhaseCounter] > 1){
				return;
			}
			Dialog_Objects[randIndex[PhaseCounter]].SetActive(true);
		if(randIndex[PhaseCounter] == 0){
			Snd_Crab.Play();
		}else if(randIndex[PhaseCounter] == 1){
			Snd_bird.Play();
		}
		
    }
    void TouchDisable()
    {
        isTouchEnable = false;
    }

    #endregion
}
