/*
 * Runs a three-round matching mini game. In each round the player taps one of three 3D objects
 * through cam3D, which opens a UI panel for that pick. The player then taps items in that panel
 * through cam until one whose name matches a corObjGame entry is hit; three such picks finish a
 * round and three rounds end the scene. gameCount selects the round, selectNum the picked slot,
 * uiCount the open panel and selectCount the picks done, and the per-round arrays are indexed by
 * these. Update reads taps and runs the idle timer, while four endless coroutines each poll a flag
 * set just before they are restarted and then play a timed sequence that sets isTouchEnable or
 * isTouchEnable3D again at its end.
 */
using UnityEngine;
using System.Collections;

public class ep142_C2_GameController : MonoBehaviour {

	public GameObject[] guideSound;
	public GameObject[] startSound;
	public GameObject[] successSound;
	public GameObject[] failSound;
	public GameObject waitSound;
	public GameObject[] endSound;

	public GameObject uiItemView;
	public GameObject uiItemExample;
	public GameObject blackWall;

	public GameObject[] sampleHat;
	public GameObject[] sampleViewHat;

	public Transform UiFront; 
	public Transform UiBack;
	public Transform UIViewFront;	
	public Transform UIViewBack;

	public Transform hatBackView;

	public GameObject touchHandEff;
	public GameObject starStamp;
	public GameObject effMagicStar;
	public GameObject effOpenmusicbox;

	public GameObject loadScene;
    
	public GameObject[] hatPosView;

	public GameObject[] uiCircle01;
	public GameObject[] uiCircle02;
	public GameObject[] uiCircle03;
	
	public GameObject[] uiGame01;
	public GameObject[] uiGame02;
	public GameObject[] uiGame03;

	public GameObject[] uiGame01Object01;
	public GameObject[] uiGame01Object02;
	public GameObject[] uiGame01Object03;
	public GameObject[] fxAppearGame01;
	
	public GameObject[] uiGame02Object01;
	public GameObject[] uiGame02Object02;
	public GameObject[] uiGame02Object03;
	public GameObject[] fxAppearGame02;

	public GameObject[] uiGame03Object01;
	public GameObject[] uiGame03Object02;
	public GameObject[] uiGame03Object03;
	public GameObject[] fxAppearGame03;

	public GameObject[] pritevioTouchEff;    

	public GameObject[] corObjGame01;
	public GameObject[] corObjGame02;
	public GameObject[] corObjGame03;

	public GameObject[] unCorObjGame01;
	public GameObject[] unCorObjGame02;
	public GameObject[] unCorObjGame03;

	public GameObject bubleDown;

	public GameObject minigame_eyespy_yes;
	public GameObject minigame_sandcastle_select;
	public GameObject minigameShellFind;

	public GameObject ui_GameFeedBack01;
	public GameObject ui_TouchFail;
	public GameObject ui_touch_001;
	public GameObject ui_Failtouch_001;
	public GameObject ui_GameFeedBack03;

	public GameObject newEpisode;

    private bool startDelayBool;
	/// <summary>
	/// Set by ReStartAction so that TimeCheck plays the round intro; TimeCheck clears it before its
	/// first wait.
	/// </summary>
	private bool bStartBool;
	/// <summary>
	/// Set by UIupSelect so that UIActionCheck plays the panel opening sequence.
	/// </summary>
	private bool bUiStartBool;
	/// <summary>
	/// Lets Update test cam hits against the panel items; Select3DObject sets it once a 3D object
	/// is picked.
	/// </summary>
	private bool selectGameBool;

	/// <summary>
	/// Flag polled by SuccessCheck, set by SuccessAction.
	/// </summary>
	private bool successDelayBool;
	/// <summary>
	/// Flag polled by UIActionCheck for its short recovery after a wrong panel tap.
	/// </summary>
	private bool failDelayBool;
	private bool successFailBool;

	/// <summary>
	/// True while the 3D objects pulse, so UnCorObjPingPong does not stack tweens and
	/// UnCorObjPingPongStop restores scales only once.
	/// </summary>
	private bool unCorObjPingBool;

	/// <summary>
	/// Blocks repeated blackWall fail handling until TimeCheck finishes its 2 second recovery.
	/// </summary>
	private bool fail3dDelayBool;
	/// <summary>
	/// Flag polled by TimeCheck for the blackWall fail recovery.
	/// </summary>
	private bool fail3dCheckBool;

	/// <summary>
	/// The cam hit that matched no correct object, read by FailActionGame1, FailActionGame2 and
	/// FailActionGame3.
	/// </summary>
	private GameObject tempObject;

	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	public Camera cam;
	/// <summary>
	/// Input gate: Update ignores clicks and holds the idle timer at the current time while this is
	/// false.
	/// </summary>
	public bool isTouchEnable;

	private Ray ray3D;
	private RaycastHit hit3D;
	private GameObject hitObj3D;
	public Camera cam3D;
	/// <summary>
	/// True while the player may pick a 3D object; WaitCheck also reads it to choose which hint to
	/// show.
	/// </summary>
	public bool isTouchEnable3D;

	/// <summary>
	/// Seconds without a tap, while touch is enabled, before Update starts the WaitCheck hint.
	/// </summary>
	public float waitActionDelay;
	/// <summary>
	/// Start of the idle period. At float.MaxValue, the test Time.time &gt; checkTime +
	/// waitActionDelay in Update cannot pass.
	/// </summary>
	private float checkTime = float.MaxValue;
	/// <summary>
	/// Flag polled by WaitCheck, set by Update when the idle time runs out.
	/// </summary>
	private bool bWaitAction;
	/// <summary>
	/// True while the open panel's items pulse, so WaitActionPingPongStop restores their scales
	/// only once.
	/// </summary>
	private bool bWaiting;

	/// <summary>
	/// Marks which of the three circle guides PingPongUIGuide shows; set for the picked slot and
	/// cleared by PingPongUIGuideStop.
	/// </summary>
	private bool[] isCheckPosition = new bool[3];
	private Vector3[] circleVector3 = new Vector3[3];

	/// <summary>
	/// Per panel item, true once a wrong tap has popped it; this also keeps that slot's
	/// pritevioTouchEff hint hidden. Cleared after each success and by ReStartAction.
	/// </summary>
	private bool[] isCheckTouch = new bool[3];

	/// <summary>
	/// Slot of the current pick. Select3DObject sets it from the 3D object, and a correct panel tap
	/// overwrites it with the matching corObj index.
	/// </summary>
	private int selectNum;
	/// <summary>
	/// Scales of the open panel's three items, saved before their idle pulse so the stop can
	/// restore them.
	/// </summary>
	private Vector3[] uiScaleVecto3 = new Vector3[3];

	/// <summary>
	/// Current round, 0 to 2; it reaches 3 only after the last round.
	/// </summary>
	private int gameCount;
	/// <summary>
	/// Which of the round's three panels is open; UIupSelect sets it to the slot of the picked 3D
	/// object.
	/// </summary>
	private int uiCount;

	/// <summary>
	/// Correct picks made in the current round; at 3 the round ends.
	/// </summary>
	private int selectCount;

	/// <summary>
	/// Scale of the sample hat before its pulse, restored by PingPongActionStop.
	/// </summary>
	private Vector3 originalVector3;
	/// <summary>
	/// Scales of the round's three 3D objects, saved before their idle pulse.
	/// </summary>
	private Vector3[] unCorOcjVector3 = new Vector3[3];

	/// <summary>
	/// The last magic star clone, destroyed by SuccessCheck.
	/// </summary>
	private GameObject tempMagic;

	/// <summary>
	/// Spawns a copy of starStamp at the round-one circle of the current pick. The two variants
	/// below differ only in the circle array used, one per round.
	/// </summary>
	void starStampEff01()
	{
		GameObject clone = Instantiate(starStamp, uiCircle01[selectNum].transform.position, starStamp.transform.localRotation) as GameObject;
		clone.SetActive(true);		
	}

	void starStampEff02()
	{
		GameObject clone = Instantiate(starStamp, uiCircle02[selectNum].transform.position, starStamp.transform.localRotation) as GameObject;
		clone.SetActive(true);		
	}

	void starStampEff03()
	{
		GameObject clone = Instantiate(starStamp, uiCircle03[selectNum].transform.position, starStamp.transform.localRotation) as GameObject;
		clone.SetActive(true);		
	}


	/// <summary>
	/// Spawns effMagicStar at the tapped panel item and keeps it in tempMagic so SuccessCheck can
	/// destroy it.
	/// </summary>
	void magicStarEffFX()
	{
		GameObject clone = Instantiate(effMagicStar, hitObj.transform.position, effMagicStar.transform.localRotation) as GameObject;
		clone.SetActive(true);

		// Turning it off and then on fires its OnEnable again, so the touch feedback restarts even
		// if it is already active.
		ui_touch_001.SetActive(false);
		ui_touch_001.SetActive(true);

		tempMagic = clone;
	}

	/// <summary>
	/// Restarts the idle timer from the current time.
	/// </summary>
	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	/// <summary>
	/// Turns the idle hint off until checkTime is set again; Update sets it to the current time on
	/// any frame where touch is disabled.
	/// </summary>
	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}



	/// <summary>
	/// Slides this round's view hat to its hatPosView slot in 0.5 s; hatOutMove sends it to
	/// hatBackView instead.
	/// </summary>
	void hatViewMove()
	{
		iTween.MoveTo(sampleViewHat[gameCount], iTween.Hash("position", hatPosView[gameCount].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}

	void hatOutMove()
	{
		iTween.MoveTo(sampleViewHat[gameCount], iTween.Hash("position", hatBackView.transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}


	/// <summary>
	/// Shows the bubble and slides uiItemView to the front. UIGuideBlack02 reverses this but leaves
	/// uiItemView active.
	/// </summary>
	void UIGuideFront02()
	{
		
		bubleDown.SetActive(true);
		uiItemView.SetActive(true);
		iTween.MoveTo(uiItemView, iTween.Hash("position", UIViewFront.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}

	void UIGuideBlack02()
	{
		
		bubleDown.SetActive(false);
		iTween.MoveTo(uiItemView, iTween.Hash("position", UIViewBack.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}

	/// <summary>
	/// Shows the feedback object and slides the item example to UiFront; UIItemBack02 hides the
	/// feedback and slides it back.
	/// </summary>
	void UIItemFront02()
	{
		ui_GameFeedBack01.SetActive(true);
		uiItemExample.SetActive(true);
		iTween.MoveTo(uiItemExample, iTween.Hash("position", UiFront.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}

	void UIItemBack02()
	{
		ui_GameFeedBack01.SetActive(false);
		iTween.MoveTo(uiItemExample, iTween.Hash("position", UiBack.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
	}



	/// <summary>
	/// Shows panel uiCount of the current round. UIGameViewOff hides the same panel, so gameCount
	/// and uiCount must not change between the two calls.
	/// </summary>
	void UIGameView()
	{
		switch( gameCount)
		{
		case 0:
			uiGame01[uiCount].SetActive(true);
			break;
		case 1:
			uiGame02[uiCount].SetActive(true);
			break;
		case 2:
			uiGame03[uiCount].SetActive(true);
			break;
		}
	}


	void UIGameViewOff()
	{
		switch( gameCount)
		{
		case 0:
			uiGame01[uiCount].SetActive(false);
			break;
		case 1:
			uiGame02[uiCount].SetActive(false);
			break;
		case 2:
			uiGame03[uiCount].SetActive(false);
			break;
		}
	}


	/// <summary>
	/// Pulses sampleHat[index] by 5% up and back every 0.4 s until it is stopped. The scale is
	/// saved first because stopping a looping tween leaves the object at whatever scale the loop
	/// had reached.
	/// </summary>
	void PingPongAction(int index)
	{
		originalVector3 = sampleHat[index].transform.localScale;

		iTween.ScaleBy(sampleHat[index], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
		minigame_eyespy_yes.SetActive(true);
	}

	void PingPongActionStop(int index)
	{
		// Stops the loop and puts back the saved scale.
		iTween.Stop(sampleHat[index]);
		sampleHat[index].transform.localScale = originalVector3;
		minigame_eyespy_yes.SetActive(false);
	}



	/// <summary>
	/// Shows and pulses only the circles flagged in isCheckPosition, which Select3DObject sets for
	/// the picked slot.
	/// </summary>
	void PingPongUIGuide()
	{
		switch( gameCount)
		{
		case 0:
			for(int i = 0; i < 3; i++)
			{
				if(isCheckPosition[i])
				{
					uiCircle01[i].SetActive(true);
					iTween.ScaleBy(uiCircle01[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));	
				}
			}
			break;
		case 1:
			for(int i = 0; i < 3; i++)
			{
				if(isCheckPosition[i])
				{
					uiCircle02[i].SetActive(true);
					iTween.ScaleBy(uiCircle02[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
				}
			}
			break;
		case 2:
			for(int i = 0; i < 3; i++)
			{
				if(isCheckPosition[i])
				{
					uiCircle03[i].SetActive(true);
					iTween.ScaleBy(uiCircle03[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
				}
			}
			break;
		}
	}

	/// <summary>
	/// Stops and hides all three circles of the round and clears isCheckPosition, so the next pick
	/// starts with no circle flagged.
	/// </summary>
	void PingPongUIGuideStop()
	{
		switch( gameCount)
		{
		case 0:
			for(int i = 0; i < 3; i++)
			{
				iTween.Stop(uiCircle01[i]);
				uiCircle01[i].SetActive(false);
				isCheckPosition[i] = false;
			}
			break;
		case 1:
			for(int i = 0; i < 3; i++)
			{
				iTween.Stop(uiCircle02[i]);
				uiCircle02[i].SetActive(false);
				isCheckPosition[i] = false;
			}
			break;
		case 2:
			for(int i = 0; i < 3; i++)
			{
				iTween.Stop(uiCircle03[i]);
				uiCircle03[i].SetActive(false);
				isCheckPosition[i] = false;
			}
			break;
		}

	}


	void Start () 
	{
		// Starts the first round's intro through TimeCheck.
		ReStartAction();		
		unCorObjPingBool = false;			
	}

	/// <summary>
	/// Prepares a round: it clears the circle and tap flags, sets bStartBool and restarts
	/// TimeCheck. Starting a coroutine runs it up to its first yield, so the intro begins at once.
	/// SuccessCheck calls this again after gameCount advances.
	/// </summary>
	void ReStartAction()
	{
		for(int i = 0; i < 3; i++)
		{
			isCheckPosition[i] = false;
			isCheckTouch[i] = false;
		}
		
		bStartBool = true;		
		// Stopping by name ends any running TimeCheck, so only one instance polls the flags.
		StopCoroutine("TimeCheck");	
		StartCoroutine("TimeCheck");
	}

	// Update is called once per frame
	void Update () 
	{
		// While touch is enabled the idle timer runs; while it is disabled the timer is held at
		// the current time, so the full waitActionDelay counts from when touch returns. Example:
		// with waitActionDelay 5 and touch enabled at 10 s, an idle player gets the hint just
		// after 15 s.
		if(isTouchEnable)
		{
			if(Time.time > checkTime + waitActionDelay)
			{
				bWaitAction = true;
					
				// Resetting checkTime keeps this block from firing on every frame; WaitCheck
				// resets it again when its 3 s hint ends.
				SetCheckTimeNow();
				StopCoroutine("WaitCheck");	
				StartCoroutine("WaitCheck");
			}
		}
		else
		{
			SetCheckTimeNow();
		}

		// A click is handled only while touch is enabled. It restarts the idle timer, silences the
		// wait prompt and returns any pulsing 3D objects to their saved scale before either
		// raycast.
		if (Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			SetCheckTimeNow();
			waitSound.SetActive(false);

			UnCorObjPingPongStop();


			// Panel items are tested through cam, but only after a 3D pick has set selectGameBool;
			// rays stop at 100 units.
			ray = cam.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast( ray, out hit, 100 ) )
			{
				hitObj = hit.transform.gameObject;
									

				if(selectGameBool)
				{
					// Ends any idle pulse on the panel items so their scales are restored before
					// the tap is judged.
					WaitActionPingPongStop();

					switch( gameCount )
					{
					case 0:
						// The loop stops at the first correct object. A hit that matches none of
						// them runs FailActionGame1 once, on the last pass. It acts only on names
						// listed in the pop-up arrays at indices not marked correct.
						for(int i = 0; i < 3; i++)
						{
							if(corObjGame01[i].name == hitObj.name)
							{								
								// Index of the matching corObj, later read by CorObjUnCorObjView
								// and unCorObjView.
								selectNum = i;

								SuccessSoundFx();
								SuccessAction();

								// Touch stays off until SuccessCheck ends the success sequence.
								isTouchEnable = false;
								
								waitTouchEffOff();
								
								magicStarEffFX();
								break;
							}
							else if(i == 2)
							{	
								isTouchEnable = false;							
								// Kept for FailActionGame1, which compares it against the open
								// panel's items.
								tempObject = hitObj;
								FailActionGame1();
							}
						}
						break;

					case 1:
						// Same as round one, using corObjGame02 and FailActionGame2.
						for(int i = 0; i < 3; i++)
						{
							if(corObjGame02[i].name == hitObj.name)
							{
								selectNum = i;


								SuccessSoundFx();
								SuccessAction();

								isTouchEnable = false;
								
								waitTouchEffOff();

								magicStarEffFX();
								break;
							}
							else if(i == 2)
							{	
								isTouchEnable = false;						
								tempObject = hitObj;
								FailActionGame2();			
							}
						}
						break;

					case 2:
						// Same as round one, using corObjGame03 and FailActionGame3.
						for(int i = 0; i < 3; i++)
						{
							if(corObjGame03[i].name == hitObj.name)
							{								
								selectNum = i;
								

								SuccessSoundFx();
								SuccessAction();

								isTouchEnable = false;
								
								waitTouchEffOff();						

								magicStarEffFX();
								break;
							}
							else if(i == 2)
							{	
								isTouchEnable = false;							
								tempObject = hitObj;
								FailActionGame3();				
							}
						}
						break;

					}
				}
			}

			// The 3D ray uses the same click and is tested after the panel ray; isTouchEnable3D
			// limits it to the pick phase.
			ray3D = cam3D.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast( ray3D, out hit3D, 100 ) && isTouchEnable3D )
			{	
				// Hides the hand hint once a 3D hit is found.
				TouchHandEff(false);
			
				hitObj3D = hit3D.transform.gameObject;
				// Touch is cut before the pick is judged. A match leaves it off until
				// UIActionCheck opens the panel, and a blackWall hit lets TimeCheck restore it
				// after 2 s.
				isTouchEnable = false;				
				

				Select3DObject();			
			}
		}	
	}

	/// <summary>
	/// Compares the 3D hit by name with the round's three unCorObj slots. A match stamps its
	/// circle, opens that slot's panel through UIupSelect and closes the 3D phase. A blackWall hit
	/// runs the fail response; this test sits inside the loop and can be reached on up to three
	/// passes, and the fail3dDelayBool guard in Fail3dAction limits it to one run.
	/// </summary>
	void Select3DObject()
	{
		switch( gameCount )
		{
		case 0:              
			for(int i = 0; i < 3; i++)
			{
				if(unCorObjGame01[i].name == hitObj3D.name) // SUCCESS
				{		
					selectNum = i;
					
					starStampEff01();				
					// uiCount takes the same slot, so panel i belongs to 3D object i.
					UIupSelect( selectNum );

					// From here on, cam hits are checked against the panel items.
					selectGameBool = true;	

					// Marks this slot's circle for PingPongUIGuide in the opening sequence.
					isCheckPosition[i] = true;	 

					isTouchEnable3D = false;					
					isTouchEnable = false;					                                                               													
				}
                else if(hitObj3D.name == blackWall.name) // FAIL3d
                {
                    Fail3dAction();
			    }
            }           
			break;

		case 1:                
			// Same as round one, using unCorObjGame02 and starStampEff02.
			for(int i = 0; i < 3; i++)
			{
				if(unCorObjGame02[i].name == hitObj3D.name) // SUCCESS
				{		
					selectNum = i;
					
					starStampEff02();		
					UIupSelect( selectNum );

					selectGameBool = true;	

					isCheckPosition[i] = true;	 

					isTouchEnable3D = false;					
					isTouchEnable = false;					                                                               													
				}
                else if(hitObj3D.name == blackWall.name) // FAIL3d
                {
                    Fail3dAction();
			    }               
            }          
			break;

		case 2:                
			// Same as round one, using unCorObjGame03 and starStampEff03.
			for(int i = 0; i < 3; i++)
			{
				if(unCorObjGame03[i].name == hitObj3D.name) // SUCCESS
				{		
					selectNum = i;
					
					starStampEff03();		
					UIupSelect( selectNum );

					selectGameBool = true;	
                    
                    isCheckPosition[i] = true;

					isTouchEnable3D = false;						
					isTouchEnable = false;														                                                               													
				}
                else if(hitObj3D.name == blackWall.name) // FAIL3d
                {
                    Fail3dAction();                    
			    }              
            }

			break;
		}
	}

    /// <summary>
    /// Replays the touch-fail UI and sends OnEnable again to this round's view hat, then hands off
    /// to TimeCheck, which 2 s later plays a fail sound and re-enables touch. isTouchEnable3D stays
    /// on, so the player may pick again.
    /// </summary>
    void Fail3dAction()
    {
        if(fail3dDelayBool == false)
        {
            fail3dDelayBool = true;

          	ui_TouchFail.SetActive(false);
			ui_TouchFail.SetActive(true);

			// DontRequireReceiver lets this run without error when no component on the hat has an
			// OnEnable method.
			sampleViewHat[gameCount].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);			

			fail3dCheckBool = true;
			// bStartBool is already false here, because the intro clears it on its first step, so
			// the restarted TimeCheck takes the fail3dCheckBool branch.
			StopCoroutine("TimeCheck");	
			StartCoroutine("TimeCheck");
        }
    }
        

	void SuccessSoundFx()
	{
		// Random.Range with ints excludes the upper bound, so this picks entry 0, 1 or 2, and
		// successSound needs at least three entries.
		int randomNum = Random.Range(0, 3);
		successSound[randomNum].SetActive(true);
	}


	void FailSoundFx()
	{
		// Picks entry 0 or 1, so failSound needs at least two entries.
		int randomNum = Random.Range(0, 2);
		failSound[randomNum].SetActive(true);

		ui_Failtouch_001.SetActive(false);
		ui_Failtouch_001.SetActive(true);
	}

	/// <summary>
	/// Stops the idle hint coroutine and restarts SuccessCheck, which picks up successDelayBool on
	/// its first step.
	/// </summary>
	void SuccessAction()
	{
		

		successDelayBool = true;
		StopCoroutine("WaitCheck");
		StopCoroutine("SuccessCheck");	
		StartCoroutine("SuccessCheck");
	}

	/// <summary>
	/// Handles a wrong cam tap in round one on panel uiCount. An item matched by name pops once:
	/// OnEnable is sent again, isCheckTouch marks it and a fail sound plays. The item at the
	/// excluded index is left alone; that index is 0, 0 and 1 for panels 0, 1 and 2. An excluded,
	/// already popped or unmatched hit plays nothing but still gets the recovery below.
	/// </summary>
	void FailActionGame1() 
	{		
		switch( uiCount )
		{
		case 0:
			for(int i = 0; i < 3; i++)
			{
				if(uiGame01Object01[i].name == tempObject.name)
				{
					if(isCheckTouch[i] == false)
					{
						if(i != 0) // CORRECT
						{
							uiGame01Object01[i].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
							isCheckTouch[i] = true;
							// Hides all hint effects; UIActionCheck shows them again only for
							// untouched items.
							waitTouchEffOff();
							FailSoundFx();
						}		
					}								
				}				
			}
			break;
		case 1:
			for(int i = 0; i < 3; i++)
			{
				if(uiGame01Object02[i].name == tempObject.name)
				{
					if(isCheckTouch[i] == false)
					{
						if(i != 0) // CORRECT
						{
							uiGame01Object02[i].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
							isCheckTouch[i] = true;
							waitTouchEffOff();
							FailSoundFx();
						}		
					}								
				}				
			}
			break;
		case 2:
			for(int i = 0; i < 3; i++)
			{
				if(uiGame01Object03[i].name == tempObject.name)
				{
					if(isCheckTouch[i] == false)
					{
						if(i != 1) // CORRECT
						{
							uiGame01Object03[i].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
							isCheckTouch[i] = true;
							waitTouchEffOff();
							FailSoundFx();
						}		
					}								
				}				
			}
			break;

		}

		// Set on every path, matched or not, so UIActionCheck re-enables touch after 1 s.
		failDelayBool = true;
		StopCoroutine("UIActionCheck");	
		StartCoroutine("UIActionCheck");
	}

	/// <summary>
	/// Clears the per-item pop marks so the next panel starts fresh.
	/// </summary>
	void ReSetIsCheckTouch()
	{
		for(int i = 0; i < 3; i++)
		{
			isCheckTouch[i] = false;
		}
	}

	/// <summary>
	/// Round-two version of FailActionGame1, using the uiGame02 arrays; the excluded index is 1, 0
	/// and 0 for panels 0, 1 and 2.
	/// </summary>
	void FailActionGame2() 
	{		
		switch( uiCount )
		{
		case 0:
			for(int i = 0; i < 3; i++)
			{
				if(uiGame02Object01[i].name == tempObject.name)
				{
					if(isCheckTouch[i] == false)
					{
						if(i != 1) // CORRECT
						{
							uiGame02Object01[i].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
							isCheckTouch[i] = true;
							waitTouchEffOff();
							FailSoundFx();
						}		
					}							
				}				
			}
			break;
		case 1:
			for(int i = 0; i < 3; i++)
			{
				if(uiGame02Object02[i].name == tempObject.name)
				{
					if(isCheckTouch[i] == false)
					{
						if(i != 0) // CORRECT
						{
							uiGame02Object02[i].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
							isCheckTouch[i] = true;
							waitTouchEffOff();
							FailSoundFx();
						}		
					}						
				}				
			}
			break;
		case 2:
			for(int i = 0; i < 3; i++)
			{
				if(uiGame02Object03[i].name == tempObject.name)
				{
					if(isCheckTouch[i] == false)
					{
						if(i != 0) // CORRECT
						{
							uiGame02Object03[i].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
							isCheckTouch[i] = true;
							waitTouchEffOff();
							FailSoundFx();
						}		
					}					
				}				
			}
			break;
		}

		failDelayBool = true;
		StopCoroutine("UIActionCheck");	
		StartCoroutine("UIActionCheck");
	}

	/// <summary>
	/// Round-three version of FailActionGame1, using the uiGame03 arrays; the excluded index is 0,
	/// 2 and 2 for panels 0, 1 and 2.
	/// </summary>
	void FailActionGame3() 
	{		
		switch( uiCount )
		{
		case 0:
			for(int i = 0; i < 3; i++)
			{
				if(uiGame03Object01[i].name == tempObject.name)
				{
					if(isCheckTouch[i] == false)
					{
						if(i != 0) // CORRECT
						{
							uiGame03Object01[i].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
							isCheckTouch[i] = true;
							waitTouchEffOff();
							FailSoundFx();
						}		
					}						
				}				
			}
			break;
		case 1:
			for(int i = 0; i < 3; i++)
			{
				if(uiGame03Object02[i].name == tempObject.name)
				{
					if(isCheckTouch[i] == false)
					{
						if(i != 2) // CORRECT
						{
							uiGame03Object02[i].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
							isCheckTouch[i] = true;
							waitTouchEffOff();
							FailSoundFx();
						}		
					}					
				}				
			}
			break;
		case 2:
			for(int i = 0; i < 3; i++)
			{
				if(uiGame03Object03[i].name == tempObject.name)
				{
					if(isCheckTouch[i] == false)
					{
						if(i != 2) // CORRECT
						{
							uiGame03Object03[i].SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
							isCheckTouch[i] = true;
							waitTouchEffOff();
							FailSoundFx();
						}		
					}							
				}				
			}
			break;
		}

		failDelayBool = true;
		StopCoroutine("UIActionCheck");	
		StartCoroutine("UIActionCheck");
	}


	/// <summary>
	/// Opens the panel for the picked slot and restarts UIActionCheck, whose first step runs the
	/// opening sequence.
	/// </summary>
	void UIupSelect( int Index )
	{
		uiCount = Index;
		UIGameView();

		bUiStartBool = true;
		StopCoroutine("UIActionCheck");	
		StartCoroutine("UIActionCheck");
	}

	/// <summary>
	/// Shows the hint effect only for items not yet popped; pritevioTouchEff[i] pairs with panel
	/// item i.
	/// </summary>
	void waitTouchEffOn()
	{
		for(int i = 0; i < 3; i++)
		{
			if(isCheckTouch[i] == false)
			{
				pritevioTouchEff[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Hides all three hint effects, whatever isCheckTouch holds.
	/// </summary>
	void waitTouchEffOff()
	{
		for(int i = 0; i < 3; i++)
		{			
			pritevioTouchEff[i].SetActive(false);			
		}
	}



	/// <summary>
	/// Plays the appear effect of the open panel's slot and hides the 3D object at selectNum.
	/// </summary>
	void CorObjUnCorObjView()
	{
		switch( gameCount )
		{
		case 0:
			fxAppearGame01[uiCount].SetActive(true);
			unCorObjGame01[selectNum].SetActive(false);
			break;
		case 1:
			fxAppearGame02[uiCount].SetActive(true);
			unCorObjGame02[selectNum].SetActive(false);
			break;
		case 2:
			fxAppearGame03[uiCount].SetActive(true);
			unCorObjGame03[selectNum].SetActive(false);
			break;
		}
	}




	/// <summary>
	/// Pulses all three 3D objects of the round by 5% every 0.45 s. UnCorObjScaleSave has to run
	/// first, because the stop restores scales from unCorOcjVector3.
	/// </summary>
	void UnCorObjPingPong()
	{			
		if(unCorObjPingBool)
		{
			return;
		}
		unCorObjPingBool = true;
        
        switch( gameCount )
		{
		case 0:
            for(int i = 0; i < 3; i++)
			{              
                iTween.ScaleBy(unCorObjGame01[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.45f, "LoopType", "PingPong"));
            }
			break;
		case 1:
            for(int i = 0; i < 3; i++)
			{               
                iTween.ScaleBy(unCorObjGame02[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.45f, "LoopType", "PingPong"));
            }
			break;
		case 2:
            for(int i = 0; i < 3; i++)
			{    
                iTween.ScaleBy(unCorObjGame03[i], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.45f, "LoopType", "PingPong"));
            }
			break;
		}

    }

    /// <summary>
    /// Records the current scales of the round's 3D objects, slot by slot.
    /// </summary>
    void UnCorObjScaleSave()
    {
        switch( gameCount )
		{
		case 0:
            for(int i = 0; i < 3; i++)
			{               
                unCorOcjVector3[i] = unCorObjGame01[i].transform.localScale;
            }
			break;
		case 1:
            for(int i = 0; i < 3; i++)
			{               
                unCorOcjVector3[i] = unCorObjGame02[i].transform.localScale;
            }
			break;
	    case 2:
            for(int i = 0; i < 3; i++)
			{               
                unCorOcjVector3[i] = unCorObjGame03[i].transform.localScale;
            }
			break;
        }
    }


	/// <summary>
	/// Stops the 3D pulse and restores the saved scales; it does nothing when no pulse is marked as
	/// running.
	/// </summary>
	void UnCorObjPingPongStop()
	{
		if(!unCorObjPingBool)
		{
			return;
		}
		unCorObjPingBool = false;
        
        switch( gameCount )
		{
		case 0:
            for(int i = 0; i < 3; i++)
			{                
                iTween.Stop(unCorObjGame01[i]);
                unCorObjGame01[i].transform.localScale = unCorOcjVector3[i];
            }
			break;
		case 1:
            for(int i = 0; i < 3; i++)
			{                
                iTween.Stop(unCorObjGame02[i]);
                unCorObjGame02[i].transform.localScale = unCorOcjVector3[i];
            }
			break;
		case 2:
            for(int i = 0; i < 3; i++)
			{                
                iTween.Stop(unCorObjGame03[i]);
                unCorObjGame03[i].transform.localScale = unCorOcjVector3[i];
            }
			break;
		}
    }



	/// <summary>
	/// Shows the corObj at selectNum for the current round.
	/// </summary>
	void unCorObjView()
	{		
		switch( gameCount )
		{
		case 0:
			corObjGame01[selectNum].SetActive(true);
			break;
		case 1:
			corObjGame02[selectNum].SetActive(true);
			break;
		case 2:
			corObjGame03[selectNum].SetActive(true);
			break;
		}		
	}

	/// <summary>
	/// Plays end prompt 0 or 1 at random; the upper bound is excluded.
	/// </summary>
	void EndSound()
	{
		int randomNum = Random.Range(0, 2);
		endSound[randomNum].SetActive(true);
	}

	/// <summary>
	/// Shows the new-episode object and the music box effect at the end of the last round.
	/// </summary>
	void EndAction()
	{
		newEpisode.SetActive(true);
		effOpenmusicbox.SetActive(true);
	}


	void WaitTimeAction()
	{
		waitSound.SetActive(true);
	}


	/// <summary>
	/// Plays start prompt 0 or 1 at random.
	/// </summary>
	void StartSoundRandom()
	{
		int randomNum = Random.Range(0, 2);

		startSound[randomNum].SetActive(true);
	}


	void TouchHandEff(bool trueAndFalse)
	{
		touchHandEff.SetActive(trueAndFalse);
	}


	/// <summary>
	/// Idle hint for the panel phase. It saves the three item scales of panel uiCount, then pulses
	/// them by 7% every 0.5 s and shows the feedback object.
	/// </summary>
	void WaitActionPingPong() 
	{
		bWaiting = true;
		ui_GameFeedBack03.SetActive(true);

		originalUIScaleSave();

		switch( gameCount )
		{
		case 0:
			switch( uiCount )
			{
			case 0:
				for(int i = 0; i < 3; i++)
				{
					iTween.ScaleBy(uiGame01Object01[i], iTween.Hash("x", 1.07f, "y", 1.07f, "z", 1.07f, "Time", 0.5f, "LoopType", "PingPong"));
				}
				break;
			case 1:
				for(int i = 0; i < 3; i++)
				{
					iTween.ScaleBy(uiGame01Object02[i], iTween.Hash("x", 1.07f, "y", 1.07f, "z", 1.07f, "Time", 0.5f, "LoopType", "PingPong"));
				}
				break;
			case 2:
				for(int i = 0; i < 3; i++)
				{
					iTween.ScaleBy(uiGame01Object03[i], iTween.Hash("x", 1.07f, "y", 1.07f, "z", 1.07f, "Time", 0.5f, "LoopType", "PingPong"));
				}
				break;
			}
			break;

		case 1:					
			switch( uiCount )
			{
			case 0:
				for(int i = 0; i < 3; i++)
				{
					iTween.ScaleBy(uiGame02Object01[i], iTween.Hash("x", 1.07f, "y", 1.07f, "z", 1.07f, "Time", 0.5f, "LoopType", "PingPong"));
				}
				break;
			case 1:
				for(int i = 0; i < 3; i++)
				{
					iTween.ScaleBy(uiGame02Object02[i], iTween.Hash("x", 1.07f, "y", 1.07f, "z", 1.07f, "Time", 0.5f, "LoopType", "PingPong"));
				}
				break;
			case 2:
				for(int i = 0; i < 3; i++)
				{
					iTween.ScaleBy(uiGame02Object03[i], iTween.Hash("x", 1.07f, "y", 1.07f, "z", 1.07f, "Time", 0.5f, "LoopType", "PingPong"));
				}
				break;
			}
			break;

		case 2:			
			switch( uiCount )
			{
			case 0:
				for(int i = 0; i < 3; i++)
				{
					iTween.ScaleBy(uiGame03Object01[i], iTween.Hash("x", 1.07f, "y", 1.07f, "z", 1.07f, "Time", 0.5f, "LoopType", "PingPong"));
				}
				break;
			case 1:
				for(int i = 0; i < 3; i++)
				{
					iTween.ScaleBy(uiGame03Object02[i], iTween.Hash("x", 1.07f, "y", 1.07f, "z", 1.07f, "Time", 0.5f, "LoopType", "PingPong"));
				}
				break;
			case 2:
				for(int i = 0; i < 3; i++)
				{
					iTween.ScaleBy(uiGame03Object03[i], iTween.Hash("x", 1.07f, "y", 1.07f, "z", 1.07f, "Time", 0.5f, "LoopType", "PingPong"));
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Stores the open panel's item scales in uiScaleVecto3 for the restore in
	/// WaitActionPingPongStop.
	/// </summary>
	void originalUIScaleSave()
	{
		switch( gameCount )
		{
		case 0:
			switch( uiCount )
			{
			case 0:
				for(int i = 0; i < 3; i++)
				{
					uiScaleVecto3[i] = uiGame01Object01[i].transform.localScale;
				}
				break;
			case 1:
				for(int i = 0; i < 3; i++)
				{
					uiScaleVecto3[i] = uiGame01Object02[i].transform.localScale;
				}
				break;
			case 2:
				for(int i = 0; i < 3; i++)
				{
					uiScaleVecto3[i] = uiGame01Object03[i].transform.localScale;
				}
				break;
			}
			break;
			
		case 1:					
			switch( uiCount )
			{
			case 0:
				for(int i = 0; i < 3; i++)
				{
					uiScaleVecto3[i] = uiGame02Object01[i].transform.localScale;
				}
				break;
			case 1:
				for(int i = 0; i < 3; i++)
				{
					uiScaleVecto3[i] = uiGame02Object02[i].transform.localScale;
				}
				break;
			case 2:
				for(int i = 0; i < 3; i++)
				{
					uiScaleVecto3[i] = uiGame02Object03[i].transform.localScale;
				}
				break;
			}
			break;
			
		case 2:			
			switch( uiCount )
			{
			case 0:
				for(int i = 0; i < 3; i++)
				{
					uiScaleVecto3[i] = uiGame03Object01[i].transform.localScale;
				}
				break;
			case 1:
			for(int i = 0; i < 3; i++)
				{
					uiScaleVecto3[i] = uiGame03Object02[i].transform.localScale;
				}
				break;
			case 2:
				for(int i = 0; i < 3; i++)
				{
					uiScaleVecto3[i] = uiGame03Object03[i].transform.localScale;
				}
				break;
			}
			break;
		}
	}


	/// <summary>
	/// Stops the panel pulse and restores the saved scales. It reads gameCount and uiCount again,
	/// so it restores the right items only while these still name the panel that was pulsed.
	/// </summary>
	void WaitActionPingPongStop()
	{
		if(bWaiting)
		{
			bWaiting = false;
			ui_GameFeedBack03.SetActive(false);

			switch( gameCount )
			{
			case 0:
				switch( uiCount )
				{
				case 0:
					for(int i = 0; i < 3; i++)
					{
						iTween.Stop(uiGame01Object01[i]);
						uiGame01Object01[i].transform.localScale = uiScaleVecto3[i];
					}
					break;
				case 1:
					for(int i = 0; i < 3; i++)
					{
						iTween.Stop(uiGame01Object02[i]);
						uiGame01Object02[i].transform.localScale = uiScaleVecto3[i];
					}
					break;
				case 2:
					for(int i = 0; i < 3; i++)
					{
						iTween.Stop(uiGame01Object03[i]);
						uiGame01Object03[i].transform.localScale = uiScaleVecto3[i];
					}
					break;
				}
				break;
				
			case 1:					
				switch( uiCount )
				{
				case 0:
					for(int i = 0; i < 3; i++)
					{
						iTween.Stop(uiGame02Object01[i]);
						uiGame02Object01[i].transform.localScale = uiScaleVecto3[i];
					}
					break;
				case 1:
					for(int i = 0; i < 3; i++)
					{
						iTween.Stop(uiGame02Object02[i]);
						uiGame02Object02[i].transform.localScale = uiScaleVecto3[i];
					}
					break;
				case 2:
					for(int i = 0; i < 3; i++)
					{
						iTween.Stop(uiGame02Object03[i]);
						uiGame02Object03[i].transform.localScale = uiScaleVecto3[i];
					}
					break;
				}
				break;
				
			case 2:			
				switch( uiCount )
				{
				case 0:
					for(int i = 0; i < 3; i++)
					{
						iTween.Stop(uiGame03Object01[i]);
						uiGame03Object01[i].transform.localScale = uiScaleVecto3[i];
					}
					break;
				case 1:
					for(int i = 0; i < 3; i++)
					{
						iTween.Stop(uiGame03Object02[i]);
						uiGame03Object02[i].transform.localScale = uiScaleVecto3[i];
					}
					break;
				case 2:
					for(int i = 0; i < 3; i++)
					{
						iTween.Stop(uiGame03Object03[i]);
						uiGame03Object03[i].transform.localScale = uiScaleVecto3[i];
					}
					break;
				}
				break;
			}
			
		}
	}

	/// <summary>
	/// Endless loop that checks its flags once per frame. The intro waits 1 s, brings in the guide
	/// and hat, plays guideSound and waits 5 s in the first round only, pulses the sample hat for 2
	/// s, waits 2 s, plays the start prompt, waits 2 s more and then enables both inputs. That is
	/// 12 s from ReStartAction to the first tap in round one and 7 s in later rounds.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{									
			if(bStartBool)
			{
				bStartBool = false;

				yield return new WaitForSeconds(1.0f);


				waitTouchEffOff();

				UIGuideFront02();
				hatViewMove();

				// move hat and size up


                if(gameCount == 0) 
			    { 
			        guideSound[0].SetActive(true);

				    yield return new WaitForSeconds(5.0f);            
			    }


				PingPongAction(gameCount);

				yield return new WaitForSeconds(2.0f);

				PingPongActionStop(gameCount);

				yield return new WaitForSeconds(2.0f);

				startSound[0].SetActive(true);

				yield return new WaitForSeconds(2.0f);



				TouchHandEff(true);
				isTouchEnable = true;
				isTouchEnable3D = true;
			}
			else if(fail3dCheckBool)
			{
				// BlackWall recovery: the 2 s pause and the fail sound, then fail3dDelayBool is
				// released so a later wall hit counts again.
				fail3dCheckBool = false;
				yield return new WaitForSeconds(2.0f);

				FailSoundFx();
				fail3dDelayBool = false;
				isTouchEnable = true;
			}		
					
			// Waits one frame before checking the flags again.
			yield return null;
		}
	}


	/// <summary>
	/// Ends a correct panel tap. After 1 s it swaps the 3D object for its appear effect and hides
	/// the circle guides, item example, magic star and panel; 0.2 s later it shows the found
	/// object, and after 1 s more it either reopens the 3D phase or ends the round.
	/// </summary>
	IEnumerator SuccessCheck()
	{
		while(true)
		{					
			if(successDelayBool)
			{

				successDelayBool = false;

				waitTouchEffOff();

				yield return new WaitForSeconds(1.0f);

			
				CorObjUnCorObjView();



				PingPongUIGuideStop();

				UIItemBack02();

				if(tempMagic != null)
				{
					Destroy(tempMagic);
				}

				UIGameViewOff();

				yield return new WaitForSeconds(0.2f);

				unCorObjView();								

				yield return new WaitForSeconds(1.0f);

				waitTouchEffOff();

				// Example: the third correct tap of a round makes selectCount 3, which takes the
				// round-end branch and resets it to 0.
				selectCount++;
													
				ReSetIsCheckTouch();

				if(selectCount < 3)
				{
					startSound[0].SetActive(true);

					isTouchEnable = true;
					isTouchEnable3D = true;
				}
				else
				{
					selectCount = 0;

					yield return new WaitForSeconds(0.5f);

					EndSound();

					isTouchEnable = false;

					yield return new WaitForSeconds(2.0f);

					// The hat and guide are moved out only after rounds one and two; after the
					// last round they are left in place.
					if(gameCount < 2)
					{
						hatOutMove();
						UIGuideBlack02();
						sampleHat[gameCount].SetActive(false);
					}
					

					// Advancing gameCount changes which arrays every later lookup uses; at 3 no
					// further round starts.
					gameCount++;

					yield return new WaitForSeconds(1.0f);

					if(gameCount < 3)
					{				
						// Activates the next round's hats before ReStartAction runs its intro.
						sampleHat[gameCount].SetActive(true);
						sampleViewHat[gameCount].SetActive(true);

						ReStartAction();
					}
					else
					{
						isTouchEnable = false;

						EndAction();

						yield return new WaitForSeconds(2.0f);

						// Shows the scene loader 2 s after the ending effects.
						loadScene.SetActive(true);
					}					
				}
			}

			yield return null;
		}
	}


	/// <summary>
	/// Opening branch: shows the shell-find prompt with the start sound for 1.5 s, then pulses the
	/// circle guide and slides the item example in, and 1.5 s later shows the hints and enables
	/// panel taps, 3 s in all. Fail branch: after 1 s it hides the fail feedback, shows hints for
	/// untouched items again and enables touch.
	/// </summary>
	IEnumerator UIActionCheck()
	{								
		while(true)
		{					
			if(bUiStartBool)
			{
				
				minigameShellFind.SetActive(true);
				bUiStartBool = false;

				startSound[1].SetActive(true);

				yield return new WaitForSeconds(1.5f);

				minigameShellFind.SetActive(false);

				PingPongUIGuide();
				UIItemFront02();

				yield return new WaitForSeconds(1.5f);

				waitTouchEffOn();
				isTouchEnable = true;
			}
			else if(failDelayBool)
			{
				failDelayBool = false;

				yield return new WaitForSeconds(1.0f);
				ui_Failtouch_001.SetActive(false);

				waitTouchEffOn();
				isTouchEnable = true;
			}
			
			
			yield return null;
		}
	}


	/// <summary>
	/// Idle hint started by Update. It plays waitSound; in the 3D phase it shows the hand and
	/// pulses the three 3D objects, and otherwise it pulses the open panel's items. The stop branch
	/// is chosen again after the 3 s wait, from the value isTouchEnable3D has at that moment.
	/// </summary>
	IEnumerator WaitCheck()
	{				
		while(true)
		{						
			if(bWaitAction)
			{						
				bWaitAction = false;


				WaitTimeAction();

				if(isTouchEnable3D)
				{
					TouchHandEff(true);

					// Scales are saved before the pulse starts so that the stop can restore them.
					UnCorObjScaleSave();
					UnCorObjPingPong();					
				}
				else
				{
					WaitActionPingPong();
				}				



				yield return new WaitForSeconds(3.0f);


				if(isTouchEnable3D)
				{
					UnCorObjPingPongStop();
				}
				else
				{
					WaitActionPingPongStop();
				}
				

				// This opens touch again even if a wrong tap locked it during the hint.
				// SuccessAction stops this coroutine, so a success sequence stays locked.
				isTouchEnable = true;
				SetCheckTimeNow();
			}			
			
			yield return null;
		}
	}

}
