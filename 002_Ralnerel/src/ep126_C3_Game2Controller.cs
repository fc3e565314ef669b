/*
 * Runs a find-the-hidden-rainbow touch minigame. Start records each object's scale, shuffles four
 * objects into hiding slots with object 0 placed beside the rainbow, and launches TimeCheck.
 * Update raycasts taps: a rainbow hit starts the success sequence, and a first tap on any other
 * object starts its fail sequence, with touch disabled while a sequence plays. TimeCheck is one
 * coroutine, restarted by name, whose branch is picked by the startDelay, successActionDelay and
 * rgbaActionDelay flags. A separate idle timer in Update drives WaitCheck, which pulses the
 * objects and a speech bubble when no tap comes in time.
 */
using UnityEngine;
using System.Collections;

public class ep126_C3_Game2Controller : MonoBehaviour {
	
	public GameObject[] cameraMoveScene;//성향 다른 슬라임 각각 카메라
	
	public GameObject rainBowObj;//정답 무지개
	public GameObject[] outCorrectObt;
	
	public GameObject startSound;
	
	public GameObject[] failSound;//실패할 때 파닉스
	public GameObject successSound;//정답일 때 파닉스
	public GameObject starStamp;//별도장
	public GameObject endClearSound;
	public GameObject[] waitSound;//대기시간 지나면 출력 파닉스
	public GameObject endAction;
	
	public Transform[] objHidePos;
	public Transform[] rainBowPos;
	
	public GameObject ui_failtouch001;
	public GameObject ui_touch003;
	public GameObject minigame_shell_find;
	public GameObject event_appear_001;
	public GameObject speechbubble01;
	
	public GameObject newEpisode;
	
	public GameObject isaBallPos;
	
	public GameObject bubleSound;
	public GameObject event_appear_004;
	
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	public Camera cam;
	
	public bool isTouchEnable;
	
	/// <summary>
	/// Slot index (0–3) where object 0 and the rainbow end up; it picks which cameraMoveScene entry
	/// plays on success.
	/// </summary>
	private int correctRan;
	private int outRandomNumber;
	
	private int selectIndex;
	
	private bool successActionDelay;
	private bool startDelay;
	private bool rgbaActionDelay;
	
	private int gameCount;
	private Vector3 originalPos;
	public GameObject fxAppear;
	private GameObject tempEff;
	
	/// <summary>
	/// Marks wrong objects already tapped, so each one runs its fail sequence at most once.
	/// </summary>
	private bool[] isCheck = new bool[4];
	private bool[] randomBool = new bool[8];
	
	private bool[] waitEffBool = new bool[4];
	
	//각 오브젝트 번호
	private int[] randomObjNumber = new int[4];
	/// <summary>
	/// Captured in Start before any tween, and restored by WaitActionPingPongStop so the looping
	/// ScaleBy pulse leaves no object enlarged.
	/// </summary>
	private Vector3[] originalScale = new Vector3[4];
	
	//터치 안할 경우 경과 시간
	private float checkTime = float.MaxValue;
	/// <summary>
	/// Seconds without a tap, while touch is enabled, before the hint pulse; checkTime starts at
	/// float.MaxValue, so nothing fires until Update first sets it.
	/// </summary>
	public float waitActionDelay;
	private bool bWaitAction;
	private bool bWaiting;
	private int waitCount;
	
	private void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	private void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	

	void Start () {
		for(int i=0;i<4;i++)
		{
			originalScale[i] = outCorrectObt[i].transform.localScale;
		}
		originalPos = outCorrectObt[0].transform.localPosition;
		
		GameReSetting();		
		
		startDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void GameReSetting()
	{
		for(int i=0;i<4;i++)
		{
			randomBool[i] = false;
			isCheck[i] = false;
		}
		
		RanDomObjPos();
	}
	
	void RanDomObjPos()
	{		
		iTween.Stop(rainBowObj);
		
		// Overwritten in the placement loop below by the slot that receives object 0.
		correctRan = Random.Range(0,4);
		
		Debug.Log("correctRan correctRan ::" + correctRan);
		
		for(int i=0;i<4;i++)
		{
			// A repeated draw falls back to RanDomArrary, which takes the lowest unused number; at
			// step i only i numbers are taken, so one is always free and randomObjNumber ends as a
			// permutation of 0–3. Example: draws 2, 2, 0, 2 give 2, 0, 1, 3.
			outRandomNumber = Random.Range(0,4);
			
			if(randomBool[outRandomNumber])
			{
				RanDomArrary();
				
				randomBool[outRandomNumber] = true;
				randomObjNumber[i] = outRandomNumber;
			}
			
			else
			{
				randomBool[outRandomNumber] = true;
				randomObjNumber[i] = outRandomNumber;
			}
		}
		
		for(int i=0;i<4;i++)
		{
			Debug.Log("randomObjNumber randomObjNumber" + i + "::" + randomObjNumber[i]);
			
			// Slot i receives object randomObjNumber[i]; object 0 also brings the rainbow to
			// rainBowPos[i].
			if(randomObjNumber[i] == 0)
			{
				outCorrectObt[randomObjNumber[i]].transform.localPosition = objHidePos[i].localPosition;							
				
				rainBowObj.transform.localPosition = rainBowPos[i].localPosition;
				
				correctRan = i;
			}
			
			else
			{	
				outCorrectObt[randomObjNumber[i]].transform.localPosition = objHidePos[i].localPosition;
			}
		}
	}
	
	void RanDomArrary()
	{
		for(int i=0;i<4;i++)
		{
			if(!randomBool[i])
			{
				outRandomNumber = i;
				break;
			}
		}
	}
	
	void StarstampCreate()
	{	
		GameObject eff = Instantiate(starStamp, rainBowObj.transform.position, starStamp.transform.localRotation) as GameObject;
		iTween.ScaleTo(eff, iTween.Hash("scale", starStamp.transform.localScale,"time",0.01f));	
		eff.SetActive(true);
		tempEff = eff;
	}
	
	void FxAppearCreate()
	{
		GameObject eff = Instantiate(fxAppear, outCorrectObt[selectIndex].transform.position, Quaternion.identity) as GameObject;
		iTween.ScaleTo(eff, iTween.Hash("scale", fxAppear.transform.localScale,"time",0.01f));	
		eff.SetActive(true);
		tempEff = eff;
	}
	
	void EffectDestory()
	{
		if(tempEff != null)
		{
			Destroy(tempEff);
		}
	}
	
	void Update () {
	
		if(isTouchEnable)
		{
			// checkTime is reset every frame while touch is off, so idle time counts from when
			// touch comes back; resetting it here repeats the hint every waitActionDelay seconds
			// instead of every frame.
			if(Time.time > checkTime + waitActionDelay)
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
		
		if(Input.GetMouseButtonDown(0))
		{
			if(isTouchEnable)
			{
				ray = cam.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray,out hit, 100))
				{				
					hitObj = hit.transform.gameObject;
					
					Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
					
					// Any hit ends a running pulse and restores scales before success or failure
					// is decided.
					WaitActionPingPongStop();
					
					// Hits are matched by name, so the rainbow and the four objects need distinct
					// names.
					if(hitObj.name == rainBowObj.name)
					{
						Debug.Log("hitObj.name hitObj.name success correctRan ::" + correctRan);		
						
						isTouchEnable = false;
						successSound.SetActive(true);
						SuccessAction();
						minigame_shell_find.SetActive(true);						
					}
					else
					{
						for(int i=0;i<4;i++)
						{	
							if(outCorrectObt[i].name == hitObj.name)
							{
								selectIndex = i;
								
								// Tapping an already-failed object does nothing, and touch stays
								// enabled.
								if(!isCheck[selectIndex])
								{
									isCheck[selectIndex] = true;							
									
									Debug.Log("hitObj.name hitObj.name fail selectIndex :: " + selectIndex );									
									
									FailAction();
									isTouchEnable = false;			
									ui_touch003.SetActive(true);							
								}
							}
						}
					}
				}
			}
		}
	}
	
	void SuccessAction()
	{
		Debug.Log("SuccessAction ");
		
		successActionDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void FailAction()
	{
		Debug.Log("FailAction FailAction " +selectIndex);
		
		FailSound();
		
		switch(selectIndex)
		{
			case 0: 
				// Calls any OnEnable method on the object's components; object 1 instead
				// re-triggers event_appear_004 by toggling it off and on.
				outCorrectObt[selectIndex].SendMessage("OnEnable");
				break;
			case 1: 
				event_appear_004.SetActive(false);
				event_appear_004.SetActive(true);				
				break;
			case 2: 
				outCorrectObt[selectIndex].SendMessage("OnEnable");
				break;
			case 3: 
				outCorrectObt[selectIndex].SendMessage("OnEnable");
				break;
		}
		// Restarting TimeCheck cancels whatever branch it was in and runs the fail branch.
		rgbaActionDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void FailAction2()
	{
		switch(selectIndex)
		{
			case 0: 	
				FxAppearCreate();
				break;
			case 1: 		
				// Stopping first keeps earlier tweens on object 1 from conflicting with the
				// 4-second rotate and move toward isaBallPos.
				iTween.Stop(outCorrectObt[selectIndex]);
				iTween.RotateTo(outCorrectObt[selectIndex], iTween.Hash
				("x", -1270f, "time",4f));
				
				iTween.MoveTo(outCorrectObt[selectIndex], iTween.Hash
				("position", isaBallPos.transform.position,"time",4f));
				break;
			case 2: 
				FxAppearCreate();
				break;
			case 3:
				FxAppearCreate();
				break;
		}
	}
	
	void FailAction3()
	{
		switch(selectIndex)
		{
			case 0: 
				outCorrectObt[selectIndex].SetActive(false);
				break;
			case 1: 
				break;
			case 2: 
				outCorrectObt[selectIndex].SetActive(false);
				break;
			case 3: 
				outCorrectObt[selectIndex].SetActive(false);
				break;
		}
	}
	
	void FailSound()
	{
		// Integer Random.Range excludes the upper bound, so only failSound[0] or failSound[1]
		// plays.
		int ran = Random.Range(0,2);
		
		failSound[ran].SetActive(true);
	}
	
	void WaitAction()
	{
		WaitActionPingPong();
	}
	
	void EndActionFx()
	{
		endAction.SetActive(true);
	}
	
	void WaitActionPingPong()
	{
		for(int i=0;i<4;i++)
			iTween.ScaleBy(outCorrectObt[i], iTween.Hash("x", 1.08f, "y", 1.08f, "z", 1.08f, "Time", 0.4f, "LoopType", "PingPong"));
		
		speechbubble01.SetActive(true);
		
		bWaiting = true;
		StopCoroutine("WaitCheck");
		StartCoroutine("WaitCheck");
	}
	
	void WaitActionPingPongStop()
	{
		for(int i=0;i<4;i++)
			iTween.Stop(outCorrectObt[i]);
		
		for(int i=0;i<4;i++)
			outCorrectObt[i].transform.localScale = originalScale[i];
		
		speechbubble01.SetActive(false);
	}
	
	IEnumerator TimeCheck()
	{
		// Loops forever, checking the flags once per frame; each branch clears its flag before
		// yielding, so it plays once per request.
		while(true)
		{
			if(startDelay)
			{
				startDelay = false;
				
				startSound.SetActive(false);
				
				yield return new WaitForSeconds(1f);
					
				yield return new WaitForSeconds(2f);
					
				// Touch opens 3 seconds after Start.
				isTouchEnable = true;
			}
			
			else if(successActionDelay)
			{
				successActionDelay = false;
				
				yield return new WaitForSeconds(1f);
				minigame_shell_find.SetActive(false);
				
				//성향 다른 슬라임 카메라..
				cameraMoveScene[correctRan].SetActive(true);
				
				yield return new WaitForSeconds(2f);
				StarstampCreate();				
				newEpisode.SetActive(true);
				
				yield return new WaitForSeconds(1f);
				endClearSound.SetActive(true);
				
				// Touch is already off from Update; it stays off after this 6-second sequence ends
				// in endAction.
				isTouchEnable = false;
							
				yield return new WaitForSeconds(2f);
				EndActionFx();
			}
			
			else if(rgbaActionDelay)
			{
				rgbaActionDelay = false;
				
				yield return new WaitForSeconds(0.5f);	
				
				ui_failtouch001.SetActive(true);
				
				// Object 1's rotate and move start at 0.5 s and are started again at 2.5 s by the
				// call below; other objects get ActionStart now and their fxAppear effect at 2.5
				// s.
				if(selectIndex == 1)
				{
					FailAction2();
				}
				else
				{
					outCorrectObt[selectIndex].SendMessage("ActionStart");
				}
				
				ui_touch003.SetActive(false);
				
				yield return new WaitForSeconds(2f);	
				
				ui_failtouch001.SetActive(false);
				
				FailAction2();
					
				yield return new WaitForSeconds(0.1f);
				// Objects other than 1 are hidden 0.1 s after the effect spawns, then touch
				// returns.
				FailAction3();
				
				isTouchEnable = true;
			}
		
			yield return null;
		}
	}
	
	/// <summary>
	/// Two stages: bWaitAction waits 1 second and starts the pulse, which sets bWaiting and
	/// restarts this coroutine to end the pulse 4 seconds later.
	/// </summary>
	IEnumerator WaitCheck ()
    {
		while(true)
		{
			if(bWaitAction)
			{
				bWaitAction = false;
				
				yield return new WaitForSeconds(1f);
				WaitAction();
			}
			else if(bWaiting)
			{
				bWaiting = false;
				
				yield return new WaitForSeconds(4f);
				WaitActionPingPongStop();
			}
			yield return null;
		}
    }
}
