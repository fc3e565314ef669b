/*
 * Runs the minigame. It spawns fish from a pool of five on a timer, moves the beaver across five
 * lanes on touch, counts passes toward a booster, and sets the background speed, all by
 * SendMessage. fishCreatBool marks lanes holding a fish and fishUseBool marks active pool slots;
 * this class sets them and the fish clear them through FishEndBool and UseFishBool. Start begins a
 * guide phase that spawns at most two guide fish and ends when the first booster finishes. After
 * that, spawning, idle prompts and booster cycles repeat until endActionTimeDelay has passed since
 * Start.
 */
using UnityEngine;
using System.Collections;

public class ep239_C1_GameController : MonoBehaviour 
{
	public GameObject backGround;
	public GameObject beaverObj;
	
	public GameObject[] fishObj;
	
	public GameObject startDialog;
	public GameObject[] guideDialog;
	
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	
	public GameObject[] waitDialog;
	
	public GameObject[] boosterDialog;
	
	public GameObject completeDialog;
	
	public GameObject[] touchCube;
	public GameObject tailTouchObj;
	public GameObject effBoosterTouch; 
	public GameObject effBooster;
	
	public GameObject[] buttonUpDown;
	
	public GameObject touchSe;
	public GameObject touchInduceSe;
	public GameObject boosterSe;
	public GameObject bubbleSe;
	public GameObject touchTailSe;
	
	Ray ray;
	RaycastHit hit;
	
	GameObject hitObj;
	
	public Camera cam;
	
	/// <summary>
	/// Indexed by lane (0 to 4, the range of posIndex); true while a fish is assigned to that lane.
	/// </summary>
	bool[] fishCreatBool = new bool[5];
	/// <summary>
	/// Indexed by pool slot (fish TagIndex); true while that fish object is in play.
	/// </summary>
	bool[] fishUseBool = new bool[5];
	
	int[] fishArrary = new int[] {0, 1, 2, 3};
	
	
	/// <summary>
	/// The beaver's lane. It starts in the middle of 0 to 4 and only TouchAction changes it.
	/// </summary>
	int posIndex = 2;
	
	/// <summary>
	/// Time of the last player action, used for the idle prompt. At MaxValue the delay test can
	/// never pass; Update resets it to now while touch is disabled.
	/// </summary>
	float checkTime = float.MaxValue;
	/// <summary>
	/// Time of the last spawn tick. Setting it in the future delays spawning: Time.time + 2.5 with
	/// a delay of 1 gives the next spawn 3.5 s later.
	/// </summary>
	float rezenCheckTime = float.MaxValue;
	
	public bool isTouchEnable;
	public bool isTouchMove;
	public bool touchTailBool;
	
	bool boosterTouchDelayBool;
	bool boosterDuringBool;
	
	bool guideDuringBool;
	bool guideStartBool;
	
	int selectIndex;
	/// <summary>
	/// Passes since the last crash or booster, capped at 3. Reaching 3 arms the tail touch.
	/// </summary>
	int boosterCount;
	
	/// <summary>
	/// Set to 5 when a booster ends. From then on FishCheckCount sends SpeedUp(5) instead of
	/// boosterCount, until a crash resets it to 0.
	/// </summary>
	int speedIndex;
	
	int guideFishCount;
	
	int fishRan;
	int fishfalseCount;
	
	
	
	public float waitActionDelay;
	bool bWaitAction;
	
	bool bWaiting;
	
	public float rezenActionDelay;
	
	
	float endTime = float.MaxValue;
	
	public float endActionTimeDelay;
	
	
	bool bEndAction;
	
	void BeaverCrash()
	{
		boosterSe.SetActive(false);
		effBooster.SetActive(false);
	}
	
	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	
	void TimeBarCheck()
	{
		
	}
	
	void Start ()
	{
		// endTime is set here, so the ending begins endActionTimeDelay seconds after Start.
		rezenCheckTime = Time.time;
		endTime = Time.time;
		
		// Touch stays off during the guide phase. BooseterCheck turns it on.
		isTouchEnable = false;
		guideStartBool = true;
		guideDuringBool = true;
		
		
		StopCoroutine("GuideCheck");
		StartCoroutine("GuideCheck");
	}
	
	void Update ()
	{
		if(Time.time > endTime + endActionTimeDelay && bEndAction == false)
		{
			bEndAction = true;
			
			backGround.SendMessage("EndLoopAction", SendMessageOptions.DontRequireReceiver);
		}
		
		// Each tick replays the bubble sound by switching it off and on, then spawns at most one
		// fish unless the ending has begun.
		if(Time.time > rezenCheckTime + rezenActionDelay)
		{
			rezenCheckTime = Time.time;
			
			bubbleSe.SetActive(false);
			bubbleSe.SetActive(true);
			
			if(bEndAction == false)			
			{
				// When the player's lane is free, a random slot from 0 to 4 is tried. If that slot
				// is busy, fishRanNum picks another and clears every flag.
				if(fishCreatBool[posIndex] == false)
				{
					fishRan = Random.Range(0, 5);
					
					if(fishUseBool[fishRan] == false)
					{
						fishObj[fishRan].SetActive(true);
						fishUseBool[fishRan] = true;
						
						if(boosterCount <= 3)
						{
							// In the guide phase only two guide fish spawn. A later pick is
							// switched off at once, and its OnDisable clears the fishUseBool set
							// just above.
							if(guideDuringBool == true)
							{
								if(guideFishCount >= 2)
								{
									fishObj[fishRan].SetActive(false);
								}
								else
								{
									guideFishCount++;
									
									fishObj[fishRan].SendMessage("GuideAction", posIndex, SendMessageOptions.DontRequireReceiver);	
									
									rezenCheckTime = Time.time + 2.5f;
								}
							}
							else if(boosterDuringBool == true)
							{
								fishObj[fishRan].SendMessage("BoosterAction", posIndex, SendMessageOptions.DontRequireReceiver);	
							}
							else
							{
								// The fish is placed in the player's lane and the lane is marked.
								// This also ends any run of adjacent-lane spawns.
								fishObj[fishRan].SendMessage("MainPos", posIndex, SendMessageOptions.DontRequireReceiver);	
							
								fishCreatBool[posIndex] = true;
								
								fishfalseCount = 0;
							}
						}
					}
					else
					{
						fishRanNum();
						
						fishObj[fishRan].SetActive(true);
						fishUseBool[fishRan] = true;
						
						if(boosterCount <= 3)
						{
							if(guideDuringBool == true)
							{
								if(guideFishCount >= 2)
								{
									fishObj[fishRan].SetActive(false);
								}
								else
								{
									guideFishCount++;
									
									fishObj[fishRan].SendMessage("GuideAction", posIndex, SendMessageOptions.DontRequireReceiver);	
									
									rezenCheckTime = Time.time + 2.5f;
								}
							}
							else if(boosterDuringBool == true)
							{
								fishObj[fishRan].SendMessage("BoosterAction", posIndex, SendMessageOptions.DontRequireReceiver);	
							}
							else
							{
								fishObj[fishRan].SendMessage("MainPos", posIndex, SendMessageOptions.DontRequireReceiver);	
							
								fishCreatBool[posIndex] = true;
							}
						}
					}
				}
				else
				{
					// The player's lane is taken, so a slot from 2 to 4 is used and placed in a
					// neighbouring lane: lane 3 gives lane 2, and lane 0 gives lane 1.
					fishRan = Random.Range(2, 5);
					
					if(fishUseBool[fishRan] == true)
					{
						fishRanNum();
					}
					
					fishObj[fishRan].SetActive(true);
					fishUseBool[fishRan] = true;
				
					
					if(guideDuringBool == true)
					{
						if(guideFishCount >= 2)
						{
							fishObj[fishRan].SetActive(false);
						}
						else
						{
							guideFishCount++;
							
							fishObj[fishRan].SendMessage("GuideAction", posIndex, SendMessageOptions.DontRequireReceiver);	
							
							rezenCheckTime = Time.time + 2.0f;
						}
					}
					else if(boosterDuringBool == true)
					{
						if(posIndex > 2)
						{
							fishObj[fishRan].SendMessage("BoosterAction", posIndex-1, SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							fishObj[fishRan].SendMessage("BoosterAction", posIndex+1, SendMessageOptions.DontRequireReceiver);
						}
					}
					else
					{
						if(posIndex > 2)
						{
							fishObj[fishRan].SendMessage("MainPos", posIndex-1, SendMessageOptions.DontRequireReceiver);	
							
							fishCreatBool[posIndex-1] = true;
							
							
							fishfalseCount++;
							
							// On the third neighbouring spawn in a row, every flag is cleared so
							// the next tick can use the player's lane again.
							if(fishfalseCount > 2)
							{
								fishfalseCount = 0;
							
								ResetFishBool();
							}
						}
						else
						{
							fishObj[fishRan].SendMessage("MainPos", posIndex+1, SendMessageOptions.DontRequireReceiver);	
							
							fishCreatBool[posIndex+1] = true;
							
							
							fishfalseCount++;
							
							if(fishfalseCount > 2)
							{
								fishfalseCount = 0;
							
								ResetFishBool();
							}
						}
					}
				}
			}
		}
		
		
		
		if(isTouchEnable == true)
		{
			// With no touch for waitActionDelay seconds, WaitCheck shows a prompt. Resetting
			// checkTime spaces prompts by at least that delay.
			if(Time.time > checkTime + waitActionDelay && bEndAction == false)
			{
				bWaitAction = true;
				
				SetCheckTimeNow();
			
				
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		else
		{
			SetCheckTimeNow();
		}
		
		
		if(Input.touchCount > 0)
		{
			for(int i=0; i<Input.touchCount; i++)
			{
				Touch t = Input.GetTouch(i);
				
				// Only touches that begin while touch is enabled are raycast, and hits are matched
				// by object name.
				if(t.phase == TouchPhase.Began && isTouchEnable == true)
				{
					ray = cam.ScreenPointToRay(t.position);
						
					if(Physics.Raycast(ray, out hit))
					{
						hitObj = hit.transform.gameObject;
						
						Debug.Log("hitObj.name  ::"+ hitObj.name);
					
						// Touching the tail while armed starts the booster and disables touch
						// until BooseterCheck turns it back on.
						if(touchTailBool == true && beaverObj.name == hitObj.name)
						{
							Debug.Log("touchTail touchTail");
							
							touchTailSe.SetActive(true);
							
							touchTailBool = false;
							
							tailTouchObj.collider.enabled = false;
							boosterTouchDelayBool = false;
							
							effBoosterTouch.SetActive(false);
								
							isTouchEnable = false;
								
							BoosterAction();
							
							SetCheckTimeNow();
						}
						
						
						
						// Index 0 is the up control and 1 the down control, so touchCube and
						// buttonUpDown each need two entries.
						for(int j=0; j<2; j++)
						{
							if(touchCube[j].name == hitObj.name)
							{
								touchSe.SetActive(true);
								
								selectIndex = j;
								
								TouchAction();
								
								SetCheckTimeNow();
							}
							else if(buttonUpDown[j].name == hitObj.name)
							{
								touchSe.SetActive(true);
								
								selectIndex = j;
								
								TouchAction();
								
								SetCheckTimeNow();
							}
						}
					}
				}
			}
		}
		
		
		
		
		if(boosterTouchDelayBool == true && bEndAction == false)
		{
			if(boosterDuringBool == false)
			{
				effBoosterTouch.SetActive(true);
			}
		}
		else
		{
			effBoosterTouch.SetActive(false);
		}
		
		
		
		
		// While boosting, each marked lane is cleared, and the fish whose pool index equals that
		// lane number is sent BoosterAction.
		if(boosterDuringBool == true && bEndAction == false)
		{
			for(int i=0; i<5; i++)	
			{
				if(fishCreatBool[i] == true)
				{
					fishCreatBool[i] = false;
					
					fishObj[i].SendMessage("BoosterAction", posIndex, SendMessageOptions.DontRequireReceiver);
		
				}
			}
		}
	}
	
	
	void ResetFishBool()
	{
		for(int i=0; i<5; i++)
		{
			fishUseBool[i] = false;
			fishCreatBool[i] = false;
		}
	}
	
	/// <summary>
	/// Picks the lowest free slot; used flags {T,F,T,T,T} give 1. If none is free, fishRan keeps
	/// its value. Every flag is then cleared.
	/// </summary>
	void fishRanNum()
	{
		for(int i=0; i<5; i++)
		{
			if(fishUseBool[i] == false)
			{
				fishRan = i;
				break;
			}
		}
		
		
		for(int i=0; i<5; i++)
		{
			fishUseBool[i] = false;
			fishCreatBool[i] = false;
		}
	}
	
	/// <summary>
	/// Does what touch index 0 does, for the guide sequence; GuideActionUp does what index 1 does.
	/// </summary>
	void GuideAction()
	{
		selectIndex = 0;
		TouchAction();	
		
		SetCheckTimeNow();
	}
	
	void GuideActionUp()
	{
		selectIndex = 1;
		TouchAction();	
		
		SetCheckTimeNow();
	}
	
	void GuideActionBooster()
	{
		// Setting 2 lets FishCheckCount raise the count to 3, which arms the tail touch.
		boosterCount = 2;
		FishCheckCount();
	}
	
	void GuideActionBoosterAction()
	{
		touchTailBool = false;
							
		tailTouchObj.collider.enabled = false;
		boosterTouchDelayBool = false;
		
		effBoosterTouch.SetActive(false);
		
		isTouchEnable = false;
		
		BoosterAction();
	}
	
	/// <summary>
	/// Sends BoosterAction to all five fish and raises the background to boost speed. It then
	/// restarts BooseterCheck, which now takes its boosting branch.
	/// </summary>
	void BoosterAction()
	{
		Debug.Log("BoosterAction BoosterAction");
		
		int Index = Random.Range(0, 2);
		
		boosterSe.SetActive(true);
		boosterDialog[Index].SetActive(true);
		
		for(int i=0; i<5; i++)
		{
			fishObj[i].SendMessage("BoosterAction", posIndex, SendMessageOptions.DontRequireReceiver);
		}
		
		boosterDuringBool = true;
		
		effBoosterTouch.SetActive(false);
		effBooster.SetActive(true);
		
		backGround.SendMessage("BoostUp", SendMessageOptions.DontRequireReceiver);	
		
		StopCoroutine("BooseterCheck");
		StartCoroutine("BooseterCheck");
	}
	
	void FishStartBool(int Index)
	{
		fishCreatBool[Index] = true;
	}
	
	void FishEndBool(int Index)
	{
		Debug.Log("FishEndBool Index :: "+ Index);
		
		fishCreatBool[Index] = false;
	}
	
	void UseFishBool(int TagIndex)
	{
		Debug.Log("UseFishBool TagIndex :: "+ TagIndex);
		
		fishUseBool[TagIndex] = false;
	}
	
	/// <summary>
	/// Each pass adds one. On the third pass, if no booster is running or armed, the tail is armed
	/// and a 3 s window starts. The background gets SpeedUp with the count (1, 2, 3) or with 5
	/// after a booster.
	/// </summary>
	void FishCheckCount()
	{
		boosterCount++;
		
		if(boosterCount >= 3)
		{
			boosterCount = 3;
		
			if(boosterDuringBool == false)
			{
				if(boosterTouchDelayBool == false)
				{
					boosterTouchDelayBool = true;
					
					touchTailBool = true;
					
					tailTouchObj.collider.enabled = true;
					
					touchInduceSe.SetActive(true);
					
					
					StopCoroutine("BooseterCheck");
					StartCoroutine("BooseterCheck");
				}
			}
		}
		
		
		
		if(speedIndex == 5)
		{
			if(boosterDuringBool == false && bEndAction == false)
			{
				backGround.SendMessage("SpeedUp", speedIndex, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			if(boosterDuringBool == false && bEndAction == false)
			{
				backGround.SendMessage("SpeedUp", boosterCount, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Ignored once the ending has started. It drops the count and speed to 0 and disarms the tail.
	/// </summary>
	void FishCrashAndBeaver()
	{
		if(bEndAction == true)
		{
			return;
		}
		
		boosterCount = 0;
		speedIndex = 0;
		
		boosterTouchDelayBool = false;
							
		tailTouchObj.collider.enabled = false;
		
		backGround.SendMessage("SpeedUp", boosterCount, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Index 0 raises posIndex up to 4 and index 1 lowers it down to 0. At an edge nothing is sent.
	/// </summary>
	void TouchAction()
	{
		Debug.Log("TouchAction selectIndex :: "+ selectIndex);
		
		switch(selectIndex)
		{
		case 0:
			if(posIndex >= 0 && posIndex < 4)
			{
				posIndex++;
				
				beaverObj.SendMessage("MoveUpPos", posIndex, SendMessageOptions.DontRequireReceiver);	
				buttonUpDown[0].SendMessage("Alpha100", posIndex, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				
			}
			break;
			
		case 1:
			if(posIndex > 0 && posIndex <= 4)
			{
				posIndex--;
				
				beaverObj.SendMessage("MoveDownPos", posIndex, SendMessageOptions.DontRequireReceiver);	
				buttonUpDown[1].SendMessage("Alpha100", posIndex, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				
			}
			break;
		}
	}
	
	IEnumerator GuideCheck()
	{
		while(true)
		{
			if(guideStartBool == true)
			{
				guideStartBool = false;	
				
				guideDialog[0].SetActive(true);
				
				yield return new WaitForSeconds(1.0f);
			}
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Shows one of the first two waitDialog entries, then waits 1.3 s before the idle timer starts
	/// again.
	/// </summary>
	IEnumerator WaitCheck()
	{
		while(true)
		{
			if(bWaitAction == true)
			{
				bWaitAction = false;
				
				int ran = Random.Range(0, 2);
				
				waitDialog[ran].SetActive(true);
				
				yield return new WaitForSeconds(1.3f);
				
				SetCheckTimeNow();
			}
			
			yield return null;
		}
	}
	
	/// <summary>
	/// While armed, the player has 3 s to touch the tail. If no booster has started by then, it is
	/// treated as a crash and touch is restored.
	/// </summary>
	IEnumerator BooseterCheck()
	{
		while(true)
		{
			if(boosterTouchDelayBool == true)
			{
				yield return new WaitForSeconds(3.0f);
				
				
				if(boosterDuringBool == false)
				{
					FishCrashAndBeaver();
					
					tailTouchObj.collider.enabled = false;
					boosterTouchDelayBool = false;
					
					isTouchEnable = true;
				}
			}
			else if(boosterDuringBool == true)
			{
				// A booster lasts 3 s. During the guide phase spawning is held off by pushing
				// rezenCheckTime forward.
				yield return new WaitForSeconds(1.0f);
				
				if(guideDuringBool == true)
				{
					rezenCheckTime = Time.time;
				}
				
				yield return new WaitForSeconds(1.0f);
				
				if(guideDuringBool == true)
				{
					rezenCheckTime = Time.time;
				}
				
				yield return new WaitForSeconds(1.0f);
				
				
				tailTouchObj.collider.enabled = false;
				boosterTouchDelayBool = false;
				
				boosterCount = 0;
				
				boosterDuringBool = false;
				
				effBooster.SetActive(false);
				
				isTouchEnable = true;
				
				
				// The first booster ends the guide phase, shows the start dialog and holds
				// spawning for 3 more seconds.
				if(guideDuringBool == true)
				{
					startDialog.SetActive(true);
					
					guideDuringBool = false;
					
					rezenCheckTime = Time.time;
					
					yield return new WaitForSeconds(1.0f);
					rezenCheckTime = Time.time;
					
					yield return new WaitForSeconds(1.0f);
					rezenCheckTime = Time.time;
					
					yield return new WaitForSeconds(1.0f);
					rezenCheckTime = Time.time;
					
				}
				
				
				
				// After every booster the background and all fish move to speed level 5.
				if(bEndAction == false)
				{
					backGround.SendMessage("SpeedUp", 5, SendMessageOptions.DontRequireReceiver);
					
					for(int i=0; i<5; i++)
					{
						fishObj[i].SendMessage("SpeedUpFish", 5, SendMessageOptions.DontRequireReceiver);
					}
					
					speedIndex = 5;
				}
			}
			
			yield return null;
		}
	}
}
