/*
 * Runs one round of a tap-to-clean game. The TimeCheck coroutine spawns copies of template objects
 * into eight ranges. A tap whose raycast hits one of the first three templates of a range, or a
 * copy of it, counts as a hit: it plays a sound, tells cleanUpTruck which range and variant was
 * hit, and blocks further taps. Taps come back through the IsTouchEnableTrue message or through
 * CallBackCheck after CallBackIndex records a round, and rounds 6 and 10 play the octoPusMove
 * objects. Message handlers set flags that the WaitCheck, TimeCheck and CallBackCheck coroutines
 * consume, and each coroutine is restarted by name.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ep236_C3_GameController : MonoBehaviour {
	
	
	public GameObject[] range01Obj;
	public GameObject[] range02obj;
	public GameObject[] range03obj;
	public GameObject[] range04obj;
	public GameObject[] range05obj;
	public GameObject[] range06obj;
	public GameObject[] range07obj;
	public GameObject[] range08obj;
	
	public GameObject cleanUpTruck;
	
	public GameObject octoPusMove01;
	public GameObject octoPusMove02;
	public GameObject pritevioFighting;
	
	public GameObject guideDialog;
	public GameObject starDialog;
	
	public GameObject[] waitDialog;
	
	/// <summary>
	/// One flag per range, set once a variant-0 copy is spawned there. While it is set,
	/// CreateRubbish skips that range, and within this class only Start clears it.
	/// </summary>
	bool[] isInSideCheckBool=new bool[8];
	
	Ray ray;
	RaycastHit hit;
	GameObject hitObj;

	public Camera cam;

	public bool isTouchEnable;
	
	bool successDelayBool;
	bool createDelayBool;
	
	bool mainCenterBool;
	bool callBackDelayBool;

	int selectNum;
	int rangeNum;
	
	int correctNum;
	
	int gameCount;
	
	public GameObject touchSound;
	/// <summary>
	/// Start time of the idle timer. float.MaxValue keeps the idle test in Update false until Start
	/// stores the real time.
	/// </summary>
	float checkTime=float.MaxValue;
	public float waitActionDelay;
	bool bWaitAction;
	bool bWaiting;
	
	bool bEndAction;
	
	
	public GameObject waitSound;
	public GameObject failSound;
	
	void SetCheckTimeNow()
	{
		checkTime=Time.time;
	}

	void SetCheckTimeMax()
	{
		checkTime=float.MaxValue;
	}
	
	
	void IsTouchEnableTrue()
	{
		isTouchEnable=true;
	}
		
	void Start ()
	{
		// Clears the inside flags and queues the first spawn of all eight ranges through
		// TimeCheck.
		SetCheckTimeNow();
	
		
		for (int i = 0; i < 8; i++)
		{
			isInSideCheckBool[i]=false;
		}
		
		
		CreateAction();
	}
	
	/// <summary>
	/// Acts as a hit on range 0 with selectNum 1, so SuccessFx gets correctNum 0*2+(1-1)=0 and the
	/// truck is sent range 0. Taps are blocked afterwards.
	/// </summary>
	void GudieAction()
	{
		rangeNum=0;
		selectNum=1;	
		
		SuccessFx();
		
		isTouchEnable=false;
	}
	

	/// <summary>
	/// Set when a tap matches a range object, and the miss sound plays only while it is false.
	/// TimeCheck clears it 0.3 s after a hit.
	/// </summary>
	bool bFailSuccessBool;
	
	void Update ()
	{
		// The idle timer only runs while taps are allowed, because each frame with taps blocked
		// restarts it. The prompt therefore fires after waitActionDelay seconds of allowed but
		// unused touch, and the timer is reset each time it fires.
		if(isTouchEnable)
		{
			if(Time.time>checkTime+waitActionDelay)
			{
				bWaitAction=true;
				SetCheckTimeNow();
				
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		else
		{
			SetCheckTimeNow();
		}
		
		
		if(Input.touchCount>0)
		{
			for (int i = 0; i < Input.touchCount; i++) 
			{
				Touch touch = Input.GetTouch(i);
				if(touch.phase==TouchPhase.Began)
				{	
					// After a match isTouchEnable is false, so any later Began touches in the same
					// frame are ignored.
					if(isTouchEnable)
					{
						
						ray = cam.ScreenPointToRay(touch.position);
						if(Physics.Raycast(ray, out hit))
						{
							hitObj=hit.transform.gameObject;
							
							Debug.Log("hitObj.name  ::"+hitObj.name);
							
							string hitName;
													
							// A hit on an object named "collider" gives a null name, which matches
							// nothing and so plays the miss sound. Otherwise only the first ten
							// characters are compared, so a template whose name is exactly ten
							// characters long also matches its copies, whose names Unity extends
							// with a "(Clone)" suffix.
							if(hitObj.name!="collider")
							{
								hitName=hitObj.name.Substring(0,10);	
								
								Debug.Log("hitName  hitName ::"+hitName);
							}
							else
							{
								hitName=null;
							}
				
							// Only entries 0 to 2 of each range array are compared, the same three
							// variants CreateRubbish picks from, and t becomes selectNum. Example:
							// a tap on a copy of range04obj[2] gives rangeNum 3 and selectNum 2.
							for (int t = 0; t < 3; t++)
							{
								if(range01Obj[t].name==hitName)
								{
									
									bFailSuccessBool=true;
									
									touchSound.SetActive(true);
									
									rangeNum=0;
									selectNum=t;
									
									SuccessFx();
									
									isTouchEnable=false;
								}
								else if(range02obj[t].name==hitName)
								{
									
									bFailSuccessBool=true;
									
									touchSound.SetActive(true);
									
									rangeNum=1;
									selectNum=t;
									
									SuccessFx();
									
									isTouchEnable=false;
								}
								else if(range03obj[t].name==hitName)
								{
									
									bFailSuccessBool=true;
									
									touchSound.SetActive(true);
									
									rangeNum=2;
									selectNum=t;
									
									SuccessFx();
									
									isTouchEnable=false;
								}
								else if(range04obj[t].name==hitName)
								{
									
									bFailSuccessBool=true;
									
									touchSound.SetActive(true);
									
									rangeNum=3;
									selectNum=t;
									
									SuccessFx();
									
									isTouchEnable=false;
								}
								else if(range05obj[t].name==hitName)
								{
									
									bFailSuccessBool=true;
									
									touchSound.SetActive(true);
									
									rangeNum=4;
									selectNum=t;
									
									SuccessFx();
									
									isTouchEnable=false;
								}
								else if(range06obj[t].name==hitName)
								{
									
									bFailSuccessBool=true;
									
									touchSound.SetActive(true);
											
									rangeNum=5;
									selectNum=t;
									
									SuccessFx();
									
									isTouchEnable=false;
								}
								else if(range07obj[t].name==hitName)
								{
									
									bFailSuccessBool=true;
									
									touchSound.SetActive(true);
									
									rangeNum=6;
									selectNum=t;
									
									SuccessFx();
									
									isTouchEnable=false;
								}
								else if(range08obj[t].name==hitName)
								{
									
									bFailSuccessBool=true;
									
									touchSound.SetActive(true);
									
									rangeNum=7;
									selectNum=t;
									
									SuccessFx();
									
									isTouchEnable=false;
								}
							}
							
							if(!bFailSuccessBool)
							{
								failSound.SetActive(true);
							}
							
							
							
						}
					}					
				}
			}
		}
	}
	
	/// <summary>
	/// Range indexes recorded by CallBackIndex, one per round in order. RezenRubbish replays them.
	/// </summary>
	int[] tempNum=new int[11];
	
	/// <summary>
	/// While CallBackCheck is still handling the previous call, further calls are dropped without
	/// being recorded.
	/// </summary>
	void CallBackIndex(int RangeIndex)
	{
		Debug.Log("CallBackIndex CallBackIndex");
		if(!callBackDelayBool)
		{
			tempNum[gameCount]=RangeIndex;
			gameCount++;
			
			callBackDelayBool=true;
			StopCoroutine("CallBackCheck");
			StartCoroutine("CallBackCheck");
		}		
	}
	
	void SuccessFx()
	{
		successDelayBool=true;
		
		// Example: rangeNum 3 and selectNum 2 give correctNum 3*2+1=7. Here the value is only
		// logged.
		correctNum=rangeNum*2+(selectNum-1);
		
		Debug.Log("correctNum correctNum::"+correctNum);
		
		cleanUpTruck.SendMessage("MoveRangIndex",rangeNum,SendMessageOptions.DontRequireReceiver);
		
		// Restarting by name leaves a single TimeCheck loop polling the flags.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void  CreateAction()
	{
		createDelayBool=true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	int rezenCount;
	int rezenNum;
	
	/// <summary>
	/// Respawns one rubbish per call while gameCount is between 4 and 9 and fewer than ten spawns
	/// have passed the inside check. It takes ranges from tempNum in recorded order, and rezenNum
	/// advances even when CreateRubbish skips an inside range.
	/// </summary>
	void RezenRubbish()
	{
		
		if(gameCount!=0)
		{
			if(gameCount>3)
			{
				if(gameCount<10)
				{
					Debug.Log("rezen rezen rezen rezen");
					
					if(rezenCount<10)
					{
						CreateRubbish(tempNum[rezenNum]);
						rezenNum++;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Spawns an active copy of a random variant (0 to 2) of the given range at the template's
	/// position. rezenCount counts only spawns that pass the inside check, and from the ninth on
	/// the copies get ActionDownRubbish, except in range index 2. Example: the eight initial spawns
	/// bring rezenCount to at most 8, so the next spawn is the first to get it. An index outside 0
	/// to 7 throws at the flag lookup.
	/// </summary>
	void CreateRubbish(int RangIndex)
	{
		if(isInSideCheckBool[RangIndex])
		{
			return;
		}
		
		int ran=UnityEngine.Random.Range(0,3);
		
		rezenCount++;
		
		GameObject	tempObj;
		if(RangIndex==0)
		{
			
			// In the first round the range-0 copy is always variant 1.
			if(gameCount==0)
			{
				ran=1;
			}	
			
			tempObj=Instantiate(range01Obj[ran],range01Obj[ran].transform.position,range01Obj[ran].transform.rotation) as GameObject;
			tempObj.SetActive(true);
			
			if(rezenCount>8)
			{	
				tempObj.SendMessage("ActionDownRubbish",SendMessageOptions.DontRequireReceiver);
			}	
		}
		else if(RangIndex==1)
		{
			tempObj=Instantiate(range02obj[ran],range02obj[ran].transform.position,range02obj[ran].transform.rotation) as GameObject;
			tempObj.SetActive(true);
			
			if(rezenCount>8)
			{	
				tempObj.SendMessage("ActionDownRubbish",SendMessageOptions.DontRequireReceiver);
			}	
		}
		else if(RangIndex==2)
		{
			tempObj=Instantiate(range03obj[ran],range03obj[ran].transform.position,range03obj[ran].transform.rotation) as GameObject;
			tempObj.SetActive(true);
		}
		else if(RangIndex==3)
		{
			
			tempObj=Instantiate(range04obj[ran],range04obj[ran].transform.position,range04obj[ran].transform.rotation) as GameObject;
			tempObj.SetActive(true);
			
			if(rezenCount>8)
			{	
				tempObj.SendMessage("ActionDownRubbish",SendMessageOptions.DontRequireReceiver);
			}	
		}
		else if(RangIndex==4)
		{
			tempObj=Instantiate(range05obj[ran],range05obj[ran].transform.position,range05obj[ran].transform.rotation) as GameObject;
			tempObj.SetActive(true);
			
			if(rezenCount>8)
			{	
				tempObj.SendMessage("ActionDownRubbish",SendMessageOptions.DontRequireReceiver);
			}	
		}
		else if(RangIndex==5)
		{
			tempObj=Instantiate(range06obj[ran],range06obj[ran].transform.position,range06obj[ran].transform.rotation) as GameObject;
			tempObj.SetActive(true);
			
			if(rezenCount>8)
			{	
				tempObj.SendMessage("ActionDownRubbish",SendMessageOptions.DontRequireReceiver);
			}	
		}
		else if(RangIndex==6)
		{
			tempObj=Instantiate(range07obj[ran],range07obj[ran].transform.position,range07obj[ran].transform.rotation) as GameObject;
			tempObj.SetActive(true);
			
			if(rezenCount>8)
			{	
				tempObj.SendMessage("ActionDownRubbish",SendMessageOptions.DontRequireReceiver);
			}	
		}
		else if(RangIndex==7)
		{
			tempObj=Instantiate(range08obj[ran],range08obj[ran].transform.position,range08obj[ran].transform.rotation) as GameObject;
			tempObj.SetActive(true);
			
			if(rezenCount>8)
			{	
				tempObj.SendMessage("ActionDownRubbish",SendMessageOptions.DontRequireReceiver);
			}	
		}
		
		// Variant 0 marks the range as inside and reports it to the truck, so later spawns in that
		// range are skipped.
		if(ran==0)
		{
			isInSideCheckBool[RangIndex]=true;
			cleanUpTruck.SendMessage("CheckInside",RangIndex,SendMessageOptions.DontRequireReceiver);
		}
	}
	
		
	/// <summary>
	/// Polls every frame. When Update raises bWaitAction, it plays the wait sound, shows waitDialog
	/// 0 or 1 at random, and 1.3 s later resets the idle timer so the next interval starts after
	/// the dialog.
	/// </summary>
	IEnumerator WaitCheck() {
    while (true) {
			if(bWaitAction)
			{
				bWaitAction=false;
				
				waitSound.SetActive(true);
				
				int ran=UnityEngine.Random.Range(0,2);
				waitDialog[ran].SetActive(true);
				
				yield return new WaitForSeconds(1.3f);
				
				
				SetCheckTimeNow();
			}
			
      yield return null;
    }
  }
	
	/// <summary>
	/// Serves both SuccessFx and CreateAction, and a success is handled first if both flags are
	/// set. After a hit it waits 0.3 s, re-arms the miss sound, sends selectNum to the truck as
	/// SettingOutSideIndex, then pauses 1 s before polling again.
	/// </summary>
	IEnumerator TimeCheck() {
    while (true) {
			if(successDelayBool)
			{
				successDelayBool=false;
				yield return new WaitForSeconds(0.3f);
				
				bFailSuccessBool=false;
				
				
				if(!isInSideCheckBool[rangeNum])
				{
					cleanUpTruck.SendMessage("SettingOutSideIndex",selectNum,SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					cleanUpTruck.SendMessage("SettingOutSideIndex",selectNum,SendMessageOptions.DontRequireReceiver);
				}
				
				yield return new WaitForSeconds(1);
				
				
			}
			else if(createDelayBool)
			{
				createDelayBool=false;
				
				CreateRubbish(0);
				CreateRubbish(1);
				CreateRubbish(2);
				CreateRubbish(3);
				
				// The guide dialog appears only in the first round, after the first four ranges
				// are spawned.
				if(gameCount==0)
				{
					guideDialog.SetActive(true);	
				}
				
				CreateRubbish(4);
				CreateRubbish(5);
				CreateRubbish(6);
				CreateRubbish(7);
				
				
			}
			
      yield return null;
    }
  }

	/// <summary>
	/// Decides when taps come back after a round. At round 6 it waits 3 s, shows octoPusMove01 for
	/// 5.5 s, then shows the fighting object and allows taps. At round 10 it shows octoPusMove02
	/// and leaves taps blocked, and in every other round taps return at once. callBackDelayBool is
	/// cleared only at the end, so CallBackIndex ignores calls for the whole sequence.
	/// </summary>
	IEnumerator CallBackCheck() {
    while (true) {
			
			if(callBackDelayBool)
			{	
				Debug.Log("gameCount gameCount::"+gameCount);
				Debug.Log("rezenCount rezenCount::"+rezenCount);
								
				if(gameCount==6)
				{
					yield return new WaitForSeconds(3f);
					octoPusMove01.SetActive(true);
					
					yield return new WaitForSeconds(5.5f);
					octoPusMove01.SetActive(false);
					
					pritevioFighting.SetActive(true);					
					
					isTouchEnable=true;
				}
				else if(gameCount==10)
				{
					yield return new WaitForSeconds(3f);
					
					octoPusMove02.SetActive(true);
					
					yield return new WaitForSeconds(3f);
					
					isTouchEnable=false;	
				}
				else
				{
					isTouchEnable=true;
				}
				
				callBackDelayBool=false;
			}
			
      yield return null;
    }
  }

}
