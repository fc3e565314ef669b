/*
 * Runs a four-step hat-decorating minigame in which the player picks a hat, then a band, a feather
 * and a broach by tapping one of the shown example objects. gameCount (0 to 3) decides which
 * example array Update's raycast matches a tap against. A matching tap disables touch and sets a
 * delay flag; TimeCheck or SuccessCheck consumes that flag on its next frame, plays the reveal,
 * advances gameCount and re-enables touch. Each choice's index is saved in PlayerPrefs under
 * "ep142_C2_" plus the step number. If no tap comes within waitActionDelay seconds, Update and
 * WaitCheck replay a hint and pulse the current options.
 */
using UnityEngine;
using System.Collections;

public class ep142_C2_Game02Controller : MonoBehaviour
{
	public GameObject[] guideSound;
	public GameObject[] successSound;
	public GameObject waitSound;
	public GameObject endSound;
	public GameObject loadScene;

	public GameObject[] uiCircle;
	public GameObject blackWall;

	public GameObject[] uiExample;
	private Vector3[] circleVector3 = new Vector3[3];

	public GameObject[] hatExample;
	public GameObject[] hatBandExample;
	public GameObject[] hatBroachExample;
	public GameObject[] hatFeatherExample;

	public GameObject effTouchHand;

	public GameObject basicHatView;
	public GameObject[] hatView;
	public GameObject[] hat08Band;
	public GameObject[] hat09Band;
	public GameObject[] hat10Band;
	public GameObject[] broachView;
	public GameObject[] featherView;
	public GameObject allObjectView;
	public GameObject sunShineEff;

	public Transform hatAllEndPos;

	public Transform uiFrontPos;
	public Transform uiBackPos;
	public Transform hatViewPos;
	public Transform hatViewOutPos;

	public GameObject[] waitTouchEff03;
	public GameObject[] waitTouchEff04;

	/// <summary>
	/// Holds the local scales the current options had before the hint pulse, so
	/// WaitActionPingPongStop can put them back after iTween.Stop; it has four slots because the
	/// broach step shows four options.
	/// </summary>
	private Vector3[] uiScaleVector3 = new Vector3[4];

	public GameObject uiItemExample;
	public GameObject fx_appear;
	public GameObject effStarStamp;
	public GameObject bubleDown;
	public GameObject minigame_sandcastle_select;

	public GameObject ui_GameFeedBack01;
	public GameObject ui_touch_001;
	public GameObject ui_GameFeedBack03;

	public GameObject newEpisode;
	public GameObject ui_touchIndude_002;

	bool startDelayBool = false;
	/// <summary>
	/// These flags are one-shot requests: bStartBool and hatDelayBool are read and cleared by
	/// TimeCheck, and the band, feather and broach flags by SuccessCheck, each on the next frame
	/// after being set.
	/// </summary>
	bool bStartBool = false;
	bool hatDelayBool = false;
	bool bandDelayBool = false;
	bool bFeatherDelayBool = false;
	bool bBroachDelayBool = false;

	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	public Camera cam;

	public bool isTouchEnable = false;
	public float waitActionDelay;
	/// <summary>
	/// Starting at float.MaxValue keeps the idle comparison in Update from firing; while touch is
	/// disabled Update keeps resetting it to the current time, so the idle countdown starts fresh
	/// when touch is enabled.
	/// </summary>
	float checkTime = float.MaxValue;
	bool bWaitAction = false;
	bool bWaiting = false;

	private bool[] isCheckTouch05 = new bool[5];
	private bool[] isCheckTouch03 = new bool[3];
	private int hatSelectNum = 0;
	private int selectNum = 0;
	private int gameCount = 0;

	void SetCheckTimeNow(){ checkTime = Time.time; }
	void SetCheckTimeMax(){ checkTime = float.MaxValue; }
	
	// 별 꽝 도장 찍기
	void effStarStampFx()
	{
		GameObject effStarStampObject;
		// Places the stamp at the tapped object's x and y but keeps the prefab's own z, so it
		// draws at the prefab's depth; hitObj must already be set by Update's raycast.
		Vector3 setVector3 = new Vector3(hitObj.transform.position.x,hitObj.transform.position.y,effStarStamp.transform.position.z);
		effStarStampObject = Instantiate(effStarStamp,setVector3,effStarStamp.transform.localRotation) as GameObject;
		effStarStampObject.SetActive(true);
	}

    // 배경 클리어 시 이펙트(FX_AppearEftect
    void FxAppearEff()
	{
		GameObject fx_appearObject;
		fx_appearObject = Instantiate(fx_appear,fx_appear.transform.position,
		                              fx_appear.transform.localRotation) as GameObject;
		fx_appearObject.SetActive(true);
	}

	void EndAllMoveView()
	{
		iTween.MoveTo (allObjectView,iTween.Hash ("position",hatAllEndPos.position,
		                                          "time",0.5f,"easetype",iTween.EaseType.easeInOutCubic));
	}

    // 최초 백그라운드 시작 뷰 카메라
    void UIStartMoveView()
	{
		basicHatView.SetActive(true);
		
		iTween.MoveTo(basicHatView, iTween.Hash("position", hatViewPos.position,
		                                        "time", 0.5f,"easetype", iTween.EaseType.easeInOutCubic));
		
	}
    void UIGuideFront()
	{
		ui_GameFeedBack01.SetActive (true);

		uiItemExample.SetActive(true);

		iTween.MoveTo(uiItemExample, iTween.Hash("position", uiFrontPos.position,
		                                         "time", 0.5f,"easetype", iTween.EaseType.easeInOutCubic));

		uiExample[gameCount].SetActive(true);
	}

	void UIGuideBlack()
	{
		ui_GameFeedBack01.SetActive (false);

		iTween.MoveTo(uiItemExample, iTween.Hash("position", uiBackPos.position,
		                                         "time", 0.5f,"easetype", iTween.EaseType.easeInOutCubic));
		uiExample[gameCount].SetActive(false);
	}

	void SuccessSound()
	{
		// Random.Range with int arguments excludes the upper bound, so the index is 0, 1 or 2 and
		// successSound needs at least three entries.
		int randomIndex = Random.Range (0, 3);
		successSound [randomIndex].SetActive (true);
	}

    // 미니게임선택
	void CircleView()
	{
		uiCircle [gameCount].SetActive (true);
	}
	
	void Start ()
	{
		ReStartAction ();
	}

	void ReStartAction()
	{
		bStartBool = true;
		// Stopping by name before restarting leaves only one TimeCheck loop polling the flags; the
		// string form can only stop coroutines that were started by name.
		StopCoroutine ("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void Update ()
	{
		if (isTouchEnable)
		{
			// Example: with checkTime 10 and waitActionDelay 5, the hint starts on the first frame
			// after time 15, and checkTime is reset to that moment so the next hint waits another
			// full delay.
			if (Time.time > checkTime + waitActionDelay)
			{
				bWaitAction = true;
				SetCheckTimeNow();
				StopCoroutine ("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		
		else
		{
			SetCheckTimeNow();
		}


		if ( Input.GetMouseButtonDown(0) && isTouchEnable  )    
		{
			
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			// Only colliders within 100 units of the camera along the tap ray count.
			if ( Physics.Raycast( ray , out hit , 100.0f )  ) 
			{
				hitObj = hit.transform.gameObject;
				// The hint hand and the selection prompt are hidden on any hit, even one whose
				// name matches no option, in which case touch stays enabled.
				effTouchHand.SetActive(false);

				minigame_sandcastle_select.SetActive(false);

				// Stops any running hint pulse before matching, so the options are back at their
				// saved scales when the reveal starts.
				WaitActionPingPongStop();
				switch(gameCount)
				{
				case 0:
					// Options are matched by GameObject name, so two objects sharing a name would
					// both count as that option.
					for(int i=0; i<3;i++)
					{
						if(hatExample[i].name == hitObj.name)
						{
							hatSelectNum = i;
							TouchEffOff03();
							// Touch is turned off here so further taps are ignored until the
							// reveal coroutine turns it back on.
							isTouchEnable = false;
							effStarStampFx();
							SuccessActionHat();
							SuccessSound();
							// The hat choice is kept in hatSelectNum rather than selectNum because
							// later steps overwrite selectNum and SuccessActionBandEx still needs
							// the hat index.
							PlayerPrefs.SetInt("ep142_C2_"+gameCount,hatSelectNum);
						}
					}
					break;
				case 1:
					for(int i=0; i<3;i++)
					{
						if(hatBandExample[i].name == hitObj.name)
						{
							selectNum = i;
							TouchEffOff03();
							isTouchEnable = false;
							effStarStampFx();
							SuccessActionBand();
							SuccessSound();
							PlayerPrefs.SetInt("ep142_C2_"+gameCount,selectNum);
						}
					}
					break;
				case 2:
					for(int i=0; i<3;i++)
					{
						if(hatFeatherExample[i].name == hitObj.name)
						{
							selectNum = i;
							TouchEffOff03();
							isTouchEnable = false;
							effStarStampFx();
							SuccessFeather();
							SuccessSound();
							PlayerPrefs.SetInt("ep142_C2_"+gameCount,selectNum);
						}
					}
					break;
				case 3:
					// The broach step is the only one with four options.
					for(int i=0; i<4;i++)
					{
						if(hatBroachExample[i].name == hitObj.name)
						{
							selectNum = i;
							TouchEffOff04();
							isTouchEnable = false;
							effStarStampFx();
							SuccessBroach();
							SuccessSound();
							PlayerPrefs.SetInt("ep142_C2_"+gameCount,selectNum);
						}
					}
					break;
				}

            }
		}

    }

	void SuccessBroach()
	{
		// Turning the object off and on again makes its OnEnable run even if it was already
		// active.
		ui_touch_001.SetActive(false);
		ui_touch_001.SetActive(true);
		bBroachDelayBool = true;
		StopCoroutine("SuccessCheck");
		StartCoroutine("SuccessCheck");
		
	}
	
	void SuccessFeather()
	{
		ui_touch_001.SetActive(false);
		ui_touch_001.SetActive(true);
		bFeatherDelayBool = true;
		StopCoroutine("SuccessCheck");
		StartCoroutine("SuccessCheck");

	}
	
	void SuccessActionBand()
	{
		ui_touch_001.SetActive(false);
		ui_touch_001.SetActive(true);
		bandDelayBool = true;
		StopCoroutine("SuccessCheck");
		StartCoroutine("SuccessCheck");
		
	}
	
	void SuccessActionHat()
	{
		ui_touch_001.SetActive(false);
		ui_touch_001.SetActive(true);
		hatDelayBool = true; 
		// The hat step is revealed by TimeCheck, while the band, feather and broach steps go
		// through SuccessCheck.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		
	}
	
	void SuccessActionBandEx()
	{
		
		// The hat index picks which hat's band set is used and selectNum picks the band within it;
		// a hat index outside 0 to 2 shows no band.
		switch(hatSelectNum)
		{
		case 0:
			hat08Band[selectNum].SetActive(true);
			break;
		case 1:
			hat09Band[selectNum].SetActive(true);
			break;
		case 2:
			hat10Band[selectNum].SetActive(true);
			break;
		}
	}

	void PingPongByScale(int Index)
	{
		uiCircle[Index].SetActive(true);
		// PingPong looping makes the scale tween repeat until iTween.Stop is called;
		// PingPongByStop only deactivates the circle.
		iTween.ScaleBy (uiCircle[Index], iTween.Hash ("x", 1.05f, "y", 1.05f, "z", 1.05f,
		                                         "Time", 0.4f, "LoopType", "PingPong"));
	}
	void PingPongByStop(int Index)
	{
		uiCircle[Index].SetActive (false);
	}

	void WaitActionPingPongByScale()
	{
		bWaiting = true;
		ui_GameFeedBack03.SetActive (true);
		
		// Each option's scale is recorded before its tween starts, so the restore in
		// WaitActionPingPongStop uses the unpulsed size.
		switch(gameCount)
		{
		case 0:
			for(int i = 0; i<3; i++)
			{
				uiScaleVector3[i] = hatExample[i].transform.localScale;
				iTween.ScaleBy (hatExample[i], iTween.Hash ("x", 1.05f, "y", 1.05f, "z", 1.05f,
				                                            "Time", 0.5f, "LoopType", "PingPong"));
			}
			break;
		case 1:
			for(int i = 0; i<3; i++)
			{
				uiScaleVector3[i] = hatBandExample[i].transform.localScale;
				iTween.ScaleBy (hatBandExample[i], iTween.Hash ("x", 1.05f, "y", 1.05f, "z", 1.05f,
				                                            "Time", 0.5f, "LoopType", "PingPong"));
			}
			break;
		case 2:
			for(int i = 0; i<3; i++)
			{
				uiScaleVector3[i] = hatFeatherExample[i].transform.localScale;
				iTween.ScaleBy (hatFeatherExample[i], iTween.Hash ("x", 1.05f, "y", 1.05f, "z", 1.05f,
				                                            "Time", 0.5f, "LoopType", "PingPong"));
			}
			break;
		case 3:
			for(int i = 0; i<4; i++)
			{
				uiScaleVector3[i] = hatBroachExample[i].transform.localScale;
				iTween.ScaleBy (hatBroachExample[i], iTween.Hash ("x", 1.05f, "y", 1.05f, "z", 1.05f,
				                                            "Time", 0.5f, "LoopType", "PingPong"));
			}
			break;
		
		}
	}

	void WaitActionPingPongStop()
	{
		// The guard keeps the restore from running when no pulse was started, since uiScaleVector3
		// would then hold stale or zero scales and could shrink the options.
		if(bWaiting == true)
		{
		bWaiting = false;
		ui_GameFeedBack03.SetActive (false);
		switch(gameCount)
		{
		case 0:
			for(int i = 0; i<3; i++)
			{
				iTween.Stop(hatExample[i]);
				hatExample[i].transform.localScale = uiScaleVector3[i];
			}
			break;
		case 1:
			for(int i = 0; i<3; i++)
			{
				iTween.Stop(hatBandExample[i]);
				hatBandExample[i].transform.localScale = uiScaleVector3[i];
			}
			break;
		case 2:
			for(int i = 0; i<3; i++)
			{
				iTween.Stop(hatFeatherExample[i]);
				hatFeatherExample[i].transform.localScale = uiScaleVector3[i];
			}
			break;
		case 3:
			for(int i = 0; i<4; i++)
			{
				iTween.Stop(hatBroachExample[i]);
				hatBroachExample[i].transform.localScale = uiScaleVector3[i];
			}
			break;
		}
		}
	}

	void TouchEffOn03()
	{
		for(int i = 0;i<3;i++)
		{
			waitTouchEff03[i].SetActive(true);
		}
	}
	
	void TouchEffOff03()
	{
		for(int i = 0;i<3;i++)
		{
			waitTouchEff03[i].SetActive(false);
		}
	}

	void TouchEffOn04()
	{
		for(int i = 0;i<4;i++)
		{
			waitTouchEff04[i].SetActive(true);
		}
	}
	
	void TouchEffOff04()
	{
		for(int i = 0;i<4;i++)
		{
			waitTouchEff04[i].SetActive(false);
		}
	}

	/// <summary>
	/// Polls every frame: the start branch plays the intro of the first step, and the hat branch
	/// reveals the chosen hat and sets up the band step.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(bStartBool == true)
			{
				bStartBool = false;
				yield return new WaitForSeconds(1.0f);
				// Only the first step moves the plain hat into view.
				if(gameCount == 0)
				{
				UIStartMoveView();
				}
				UIGuideFront();
				yield return new WaitForSeconds(1.0f);
				guideSound[gameCount].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				effTouchHand.SetActive(true);
				isTouchEnable = true;
				TouchEffOn03();
			}
			else if(hatDelayBool == true)
			{
				hatDelayBool = false;
				yield return new WaitForSeconds(1.0f);
				basicHatView.SetActive(false);
				FxAppearEff();
				yield return new WaitForSeconds(0.2f);
				hatView[hatSelectNum].SetActive(true);
				UIGuideBlack ();
				yield return new WaitForSeconds(1.0f);
				// gameCount is raised before the guide sound so the band step's sound plays, and
				// the pulsing circle at gameCount - 1 marks the step just finished.
				gameCount++;
				guideSound[gameCount].SetActive(true);
				PingPongByScale(gameCount - 1);
				yield return new WaitForSeconds(1.0f);
				UIGuideFront ();
				yield return new WaitForSeconds(0.5f);
				isTouchEnable = true;
				TouchEffOn03();
			}

			yield return null;
		}
	}

	/// <summary>
	/// Each branch reveals the chosen item, hides the guide, stops the finished step's circle and
	/// then either sets up the next step or, for the broach, runs the ending.
	/// </summary>
	IEnumerator SuccessCheck()
	{
		while (true) {
			if (bandDelayBool == true) {
				bandDelayBool = false;
				yield return new WaitForSeconds (1.0f);
				FxAppearEff ();
				yield return new WaitForSeconds (0.2f);
				SuccessActionBandEx ();
				UIGuideBlack ();
				// The circle stopped here is the one started when the previous step finished,
				// before gameCount moves on again.
				PingPongByStop (gameCount - 1);
				yield return new WaitForSeconds (0.5f);
				gameCount++;
				guideSound [gameCount].SetActive (true);
				PingPongByScale (gameCount - 1);
				yield return new WaitForSeconds (1.0f);
				UIGuideFront ();
				yield return new WaitForSeconds (0.5f);
				isTouchEnable = true;
				TouchEffOn03 ();
			} else if (bFeatherDelayBool == true) {
				bFeatherDelayBool = false;
				yield return new WaitForSeconds (0.5f);
				FxAppearEff ();
				yield return new WaitForSeconds (0.2f);
				featherView [selectNum].SetActive (true);
				UIGuideBlack ();
				PingPongByStop (gameCount - 1);
				yield return new WaitForSeconds (0.5f);
				gameCount++;
				PingPongByScale (gameCount - 1);
				yield return new WaitForSeconds (0.5f);
				UIGuideFront ();
				yield return new WaitForSeconds (0.5f);
				isTouchEnable = true;
				// The four-slot touch effects are shown because the broach step that follows has
				// four options.
				TouchEffOn04 ();
			} else if (bBroachDelayBool == true) {
				// The broach is the last step: gameCount is not raised and touch stays off, so the
				// sequence ends with the whole hat moving to its end position and the end sound.
				bBroachDelayBool = false;
				yield return new WaitForSeconds (1.0f);
				FxAppearEff ();
				yield return new WaitForSeconds (0.2f);
				broachView [selectNum].SetActive (true);
				UIGuideBlack ();
				PingPongByStop (gameCount - 1);
				yield return new WaitForSeconds (1.0f);
				EndAllMoveView ();
				yield return new WaitForSeconds (0.5f);
				sunShineEff.SetActive (true);
				ui_touchIndude_002.SetActive (true);
				yield return new WaitForSeconds (1.0f);
				sunShineEff.SetActive (false);
				ui_touchIndude_002.SetActive (false);
				yield return new WaitForSeconds (0.3f);
				endSound.SetActive (true);
			}

			yield return null;
		}
	}

	/// <summary>
	/// A hint lasts three seconds, after which checkTime is reset so the next hint waits a full
	/// waitActionDelay from the end of this one; a tap during the hint stops the pulse early
	/// through Update.
	/// </summary>
	IEnumerator WaitCheck()
	{
		while (true)
		{
			if(bWaitAction)
			{
				bWaitAction = false;
				waitSound.SetActive(true);
				effTouchHand.SetActive(true);
				WaitActionPingPongByScale();
				yield return new WaitForSeconds(3.0f );
				WaitActionPingPongStop();
				SetCheckTimeNow();
			}
			yield return null;
		}
	}

}
