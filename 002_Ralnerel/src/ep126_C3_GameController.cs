/*
 * Runs a find-the-hidden-rainbow touch minigame with the same flow as the second game's
 * controller. It adds a hand guide before the first tap and a star stamp at the tapped point, and
 * it keeps object 0 and the rainbow out of slot 1. On success it plays a longer sequence that
 * moves the rainbow to a random exit point and activates cameraOutMove, then cameraMoveGame2.
 * Start shuffles and launches the TimeCheck coroutine, and Update turns taps into the success or
 * fail branch of TimeCheck through flags. The idle timer and the WaitCheck pulse work as in that
 * controller, restarting the coroutines by name.
 */
using UnityEngine;
using System.Collections;

public class ep126_C3_GameController : MonoBehaviour {
	
	public GameObject[] cameraMoveScene;//성향 다른 슬라임 각각 카메라
	public GameObject cameraOutMove;
	public GameObject cameraMoveGame2;
	
	public GameObject rainBowObj;//정답 무지개
	public GameObject[] outCorrectObt;
	
	public GameObject startSound;
	
	public GameObject[] failSound;//실패할 때 파닉스
	public GameObject successSound;//정답일 때 파닉스
	public GameObject[] shySound;
	public GameObject endClearSound;
	public GameObject[] waitSound;//대기시간 지나면 출력 파닉스
	public GameObject fxAppear;
	
	public GameObject reStartSound;
	
	public GameObject handGuideEff;
	
	public GameObject jackOpenCut;
	
	public GameObject hotAirBallonPos;
	
	public Transform[] objHidePos;
	public Transform[] rainBowPos;
	
	/// <summary>
	/// Exit targets for the rainbow after success; one of the four is picked at random.
	/// </summary>
	public Transform[] successOutPos;
	
	public GameObject ui_failtouch001;
	public GameObject ui_touch003;
	public GameObject minigame_shell_find;
	public GameObject event_appear_001;
	public GameObject speechbubble01;
	
	public GameObject newEpisode;
	
	public GameObject bubleSound;
	
	public GameObject event_appear_004;
	
	private GameObject tempEff;
	
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	public Camera cam;
	
	public bool isTouchEnable;
	
	private int correctRan;
	private int outRandomNumber;
	
	private int selectIndex;
	
	private bool successActionDelay;
	private bool startDelay;
	private bool rgbaStartDelay;
	
	private int gameCount;
	private Vector3 originalPos;
	
	private bool[] isCheck = new bool[4];
	private bool[] randomBool = new bool[8];
	
	private bool[] waitEffBool = new bool[4];
	
	//각 오브젝트 번호
	private int[] randomObjNumber = new int[4];
	private Vector3[] originalScale = new Vector3[4];
	
	//터치 안할 경우 경과 시간
	private float checkTime = float.MaxValue;
	public float waitActionDelay;
	private bool bWaitAction;
	private bool bWaiting;
	private int waitCount;
	
	public GameObject effStarStamp;
	
	private void starStampEff()
	{
		// Spawns at the tapped object's position, so it relies on hitObj being set by Update just
		// before.
		GameObject eff = Instantiate(effStarStamp, hitObj.transform.position, effStarStamp.transform.localRotation) as GameObject;
		
		eff.SetActive(true);
	}
	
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
			isCheck[i] = false;
			randomBool[i] = false;
		}
		
		RanDomObjPos();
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
	
	void RanDomObjPos()
	{		
		iTween.Stop(rainBowObj);
		
		correctRan = Random.Range(0,4);
		
		Debug.Log("correctRan correctRan ::" + correctRan);
		
		for(int i=0;i<4;i++)
		{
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
			
			// Checked on every iteration, but while slot 3 still holds its default 0 the swap only
			// exchanges zeros. On the last iteration it moves object 0 from slot 1 to slot 3, so
			// the rainbow never sits at slot 1. Example: 2, 0, 3, 1 becomes 2, 1, 3, 0.
			if(randomObjNumber[1] == 0)
			{
				Debug.Log("random");
	
				int tempRandomOjb = randomObjNumber[3];
				
				randomObjNumber[3] = randomObjNumber[1];
				
				randomObjNumber[1] = tempRandomOjb;
			}	
		}
		
		for(int i=0;i<4;i++)
		{			
			Debug.Log("randomObjNumber randomObjNumber" + i + "::" + randomObjNumber[i]);
			
			// Object 0 carries the rainbow with it, and correctRan becomes that slot.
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
	
	void Update () {
	
		if(isTouchEnable)
		{
			// checkTime is reset every frame while touch is off, so the idle wait counts from when
			// touch re-enables.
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
					
					// The hand guide shown when touch opens is hidden by the first hit on any
					// collider.
					handGuideEff.SetActive(false);
					WaitActionPingPongStop();
					
					if(hitObj.name == rainBowObj.name)
					{
						Debug.Log("hitObj.name hitObj.name success correctRan ::" + correctRan);		
						
						isTouchEnable = false;
						successSound.SetActive(true);
						SuccessAction();
						minigame_shell_find.SetActive(true);
						
						starStampEff();
					}
					else
					{
						for(int i=0;i<4;i++)
						{	
							if(outCorrectObt[i].name == hitObj.name)
							{	
								// Shown on every hit of a wrong object, including ones already
								// tapped, while the fail sequence below runs only on the first
								// tap.
								ui_touch003.SetActive(true);
								selectIndex = i;
								
								if(!isCheck[selectIndex])
								{
									isCheck[selectIndex] = true;							
									
									Debug.Log("hitObj.name hitObj.name fail selectIndex :: " + selectIndex );									
									
									FailAction();
									isTouchEnable = false;										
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
		successActionDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void FailAction()
	{
		switch(selectIndex)
		{
			case 0: 
				outCorrectObt[selectIndex].SendMessage("OnEnable");
				break;
			case 1: 
				outCorrectObt[selectIndex].SendMessage("OnEnable");
				break;
			case 2: 
				// Object 2 shows jackOpenCut instead of receiving OnEnable.
				jackOpenCut.SetActive(true);
				break;
			case 3: 
				outCorrectObt[selectIndex].SendMessage("OnEnable");
				break;
		}
		// Restarting TimeCheck by name cancels any running branch and runs the fail branch.
		rgbaStartDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void FailAction2()
	{
		switch(selectIndex)
		{
			case 0: 				
				iTween.MoveTo(outCorrectObt[selectIndex], iTween.Hash
				("position", hotAirBallonPos.transform.position,"time",8f));
				break;
			case 1: 				
				FxAppearCreate();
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
				// Object 0 stays active; event_appear_004 is shown instead of hiding it.
				event_appear_004.SetActive(true);
				break;
			case 1: 
				outCorrectObt[selectIndex].SetActive(false);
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
		// Integer Random.Range excludes 2, so failSound needs at least two entries.
		int ran = Random.Range(0,2);
		
		failSound[ran].SetActive(true);
	}
	
	void WaitAction()
	{
		WaitActionPingPong();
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
		while(true)
		{
			if(startDelay)
			{
				startDelay = false;
				
				startSound.SetActive(true);
				
				yield return new WaitForSeconds(2f);
					
				yield return new WaitForSeconds(2f);

				handGuideEff.SetActive(true);
					
				// Touch opens 4 seconds after Start, together with the hand guide.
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
				
				shySound[0].SetActive(true);
				
				yield return new WaitForSeconds(3f);
				
				yield return new WaitForSeconds(1.5f);
				
				event_appear_001.SetActive(true);
				
				// Random exit point in 0–3, matching the four successOutPos entries.
				int rand = Random.Range(0,4);
				iTween.MoveTo(rainBowObj, iTween.Hash
				("position", successOutPos[rand].transform.position,"time",1f));
				
				yield return new WaitForSeconds(1f);
				
				event_appear_001.SetActive(false);
				
				reStartSound.SetActive(true);
				
				yield return new WaitForSeconds(1f);
				
				cameraOutMove.SetActive(true);
				
				// Touch stays off through the camera hand-off below, which ends 12.5 seconds after
				// the success branch starts.
				isTouchEnable = false;
							
				yield return new WaitForSeconds(1f);
				
				cameraMoveGame2.SetActive(true);
				
				yield return new WaitForSeconds(2f);
				
				minigame_shell_find.SetActive(false);
			}
			
			else if(rgbaStartDelay)
			{
				rgbaStartDelay = false;
				
				yield return new WaitForSeconds(1f);	
				
				ui_failtouch001.SetActive(true);
				
				// Unlike the second game's controller, the fail sound plays 1 second into this
				// branch rather than on the tap.
				FailSound();				
				
				// Object 0 gets no ActionStart; its move and event come from FailAction2 and
				// FailAction3.
				if(selectIndex != 0)
				{
					outCorrectObt[selectIndex].SendMessage("ActionStart");
				}
				
				yield return new WaitForSeconds(2f);	
				
				ui_failtouch001.SetActive(false);
				ui_touch003.SetActive(false);
				
				FailAction2();
					
				yield return new WaitForSeconds(0.1f);
				// Runs 0.1 s after FailAction2, then touch is restored.
				FailAction3();
				
				isTouchEnable = true;
			}
		
			yield return null;
		}
	}
	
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
				// Ends the pulse 4 seconds after WaitActionPingPong set this flag and restarted
				// the coroutine.
				bWaiting = false;
				
				yield return new WaitForSeconds(4f);
				WaitActionPingPongStop();
			}
			yield return null;
		}
    }
}
