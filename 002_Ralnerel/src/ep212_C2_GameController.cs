/*
 * Runs the catch game, in which balls launch at a fixed interval and the player taps left or right
 * to move the backpack until ten correct catches are counted, followed by an end animation. Start
 * triggers the opening guide; GuideActionOne, GuideActionTwo, ActionStart, SuccessBallCount and
 * ShakeCamera are reached by messages and set flags or state. Update launches balls while
 * rezenBool is set and shakes the camera on every third launch. TimeCheck handles the guide steps
 * and the shake. CheckAction handles the touch cooldown and the ending. Each coroutine is
 * restarted by name, which cancels any wait still in progress in the same loop.
 */
using UnityEngine;
using System.Collections;

public class ep212_C2_GameController : MonoBehaviour {

	public GameObject[] ballObj;

	public GameObject npc_BackPack;
	public GameObject npc_BackPack2DUI;
	public GameObject blackWall;
	public GameObject uiItemBack;
	public GameObject buttonAll;
	public GameObject[] numberCountObj;
	public Transform endItemBackPos;
	public Transform endButtonBackPos;
	public Transform end3DPackBackCenterPos;
	public Transform end2DPackBackCountPos;
	public Transform[] numberCountPos;

	public GameObject openPackAction;
	public GameObject[] guideDialog;
	public GameObject startDialog;
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	public GameObject[] waitDialog;
	public GameObject[] countDialog;
	public GameObject complete;
	public GameObject[] touchPlane;
	public GameObject[] buttonMsn;
	
	public GameObject[] correctBall;
	public GameObject[] uncorrectBall;
	public GameObject effSteam;
	public GameObject volcano;

	public GameObject successSound;
	public GameObject failSound;
	public GameObject buttonSound;
	public GameObject ballMoveSond;

	public GameObject camerShake;
	public GameObject shaker;

	Ray ray;
	RaycastHit hit;
	GameObject hitObj;
	public Camera cam;
	
	public bool isTouchEnable;

	bool guideDuringBool;
	bool guideOneBool;
	bool guideTwoBool;
	bool failDelayBool;
	bool endActionDelayBool;
	bool bendAction;
	bool bshakeAction;

	int selectNum;
	int rezenCount;
	int correctDelayCount;
	int successCount;
	int volcanoCount;

	float rezenCheckTime;
	public float rezenActionDelay;
	bool rezenBool;

    
	// Use this for initialization
	void Start () {
		rezenCheckTime = Time.time;
		isTouchEnable = false;
		guideDuringBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void ActionStart()
	{
		rezenBool = true;
		isTouchEnable = true;
	 
	}

	void ShakeCamera()
	{
		bshakeAction = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		
	}
	// Update is called once per frame
	void Update () {
		
		// For example, with rezenActionDelay 2 a ball launches about every 2 s, and volcanoCount
		// triggers a shake on launches 3, 6, 9 and so on.
		if(Time.time > rezenCheckTime + rezenActionDelay && rezenBool == true)
		{
			rezenCheckTime = Time.time;
			
			BallActionSendMeessage();
			// Switching the steam effect off and then on restarts it on each launch.
			effSteam.SetActive(false);
			effSteam.SetActive(true);
			volcanoCount++;
			if(volcanoCount >= 3)
			{
				 
				volcanoCount = 0;
				ShakeCamera();
			}
		}

		if(Input.touchCount > 0)
		{
			for(int i = 0; i < Input.touchCount; i++)
			{
				//Touch get in limit touch count
				Touch touch = Input.GetTouch(i);
				switch(touch.phase)
				{
					
				case TouchPhase.Began:
					if(isTouchEnable == true)
					{
						Ray ray = cam.ScreenPointToRay(touch.position);
						if (Physics.Raycast(ray,out hit)) 
						{
							hitObj = hit.transform.gameObject;
							Debug.Log("hitObj.name  ::"+hitObj.name);
							// Only two planes exist, index 0 for left and index 1 for right.
							for(int ii=0;ii<2;ii++)
							{
								if(touchPlane[ii].name == hitObj.name)
								{
									selectNum = ii;
									buttonSound.SetActive(false);
									buttonSound.SetActive(true);
									
									switch(selectNum)
									{
										case 0:
											Debug.Log("left");
											npc_BackPack.SendMessage("LeftMoveAction",SendMessageOptions.DontRequireReceiver);
											buttonMsn[0].SendMessage("Alpha100",SendMessageOptions.DontRequireReceiver);
											break;
										case 1:
											Debug.Log("Right");
											npc_BackPack.SendMessage("RightMoveAction",SendMessageOptions.DontRequireReceiver);
											buttonMsn[1].SendMessage("Alpha100",SendMessageOptions.DontRequireReceiver);
											break;
									}
									// Each valid tap disables touch, and CheckAction enables it
									// again 0.5 s later unless the ending has begun.
									isTouchEnable = false;
									if(bendAction == false)
									{
										failDelayBool =true;
										StopCoroutine("CheckAction");
										StartCoroutine("CheckAction");
									}
									
								}
							}
						}
					}
					break;
				}
			}
		}
	}
	void EndAction()
	{
		bendAction =true;
		isTouchEnable = false; 
		endActionDelayBool = true;
		StopCoroutine("CheckAction");
		StartCoroutine("CheckAction");
	}

	/// <summary>
	/// Counts only while balls are still launching; it swaps the icon at index successCount, and at
	/// 10 it stops launches and starts the ending, so both icon arrays need at least ten entries.
	/// </summary>
	void SuccessBallCount()
	{
		successSound.SetActive(true);
		if(rezenBool == true)
		{
			correctBall[successCount].SetActive(true);
			uncorrectBall[successCount].SetActive(false);
			successCount++;
			if(successCount >= 10)
			{
				rezenBool = false;
				EndAction();
			}
		}
	}
	/// <summary>
	/// Chooses ball 0 to 3, using correctDelayCount to limit runs without ball 0. For example, with
	/// the count at 0 the pick excludes 0 (say 2) and the count becomes 1; then 3 makes the count
	/// 2; the next non-zero pick is forced to 0 and the count becomes 1. A natural 0 resets the
	/// count to 0, so the following launch excludes 0.
	/// </summary>
	void BallActionSendMeessage()
	{		
		int ran = Random.Range(0, 4);
		if(correctDelayCount == 0)
		{
			ran = Random.Range(1, 4);
			correctDelayCount++;
		}
		else
		{
			if(ran == 0)
			{
				correctDelayCount = 0;
			}
			else
			{
				if(correctDelayCount >=2)
				{
					ran = 0; 
					correctDelayCount = 0;
				}
				correctDelayCount++;
			}
		}
		// A random path index from 0 to 4 is passed to the chosen ball's ActionBezier.
		int ran2 = Random.Range(0, 5);
		ballObj[ran].SendMessage("ActionBezier",ran2,SendMessageOptions.DontRequireReceiver);

	}
	
	void GuideActionOne()
	{
		// Guide launches use a fixed ball and path, so the scripted backpack moves line up with
		// them.
		ballObj[0].SendMessage("ActionBezier",1,SendMessageOptions.DontRequireReceiver);
		guideOneBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");

		
	}
	void GuideActionTwo()
	{
		ballObj[3].SendMessage("ActionBezier",3,SendMessageOptions.DontRequireReceiver);
		guideTwoBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");

		
	}

	/// <summary>
	/// Shows count item and dialog number index and slides the item to its slot; the ending calls
	/// this for indexes 0 through 9.
	/// </summary>
	void CountActionSound(int index)
	{
		numberCountObj[index].SetActive(true);
		countDialog[index].SetActive(true);
		iTween.MoveTo(numberCountObj[index], iTween.Hash("position",numberCountPos[index].position, "time",1,"easetype", iTween.EaseType.easeOutExpo));
		ballMoveSond.SetActive(false);
		ballMoveSond.SetActive(true);
	}
    
	IEnumerator TimeCheck()
	{
		while(true)
		{	
			if(guideDuringBool == true)
			{
				guideDuringBool = false;
				yield return new WaitForSeconds(1);
				guideDialog[0].SetActive(true);
			}
			else if(guideOneBool == true)
			{
				guideOneBool = false;
				yield return new WaitForSeconds(1);
				openPackAction.SetActive(true);
				npc_BackPack.SendMessage("LeftMoveAction",SendMessageOptions.DontRequireReceiver);
				buttonMsn[0].SendMessage("Alpha100",SendMessageOptions.DontRequireReceiver);
			}
			else if(guideTwoBool == true)
			{
				guideTwoBool = false;
				// The second guide step waits 4 s before moving the backpack right, compared with
				// 1 s for the first step.
				yield return new WaitForSeconds(4);
				openPackAction.SetActive(true);
				npc_BackPack.SendMessage("RightMoveAction",SendMessageOptions.DontRequireReceiver);
				buttonMsn[1].SendMessage("Alpha100",SendMessageOptions.DontRequireReceiver);
			}
			else if(bshakeAction == true)
			{
				bshakeAction = false;
				volcano.SetActive(true);
				// The shaker runs for 2 s while the volcano object is shown.
				shaker.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(2);
				shaker.SendMessage("ActionStop",SendMessageOptions.DontRequireReceiver);
				volcano.SetActive(false);
			}

			yield return null;
		}
	}


	IEnumerator CheckAction()
	{
		while(true)
		{
			if(failDelayBool == true)
			{
				failDelayBool = false;
				yield return new WaitForSeconds(0.5f);
				isTouchEnable = true; 
			}
			else if(endActionDelayBool == true)
			{
				endActionDelayBool = false;
				// The ending takes about 15.4 s: 1.8 s, tweens, 1.1 s, switch to the 2D pack, 1.1
				// s, then ten counts 1.1 s apart and 1.5 s more before complete.
				yield return new WaitForSeconds(1.8f);
				iTween.MoveTo(npc_BackPack,iTween.Hash("position",end3DPackBackCenterPos.position,"time",1,"easetype",iTween.EaseType.easeOutExpo));
				iTween.MoveTo(uiItemBack,iTween.Hash("position",endItemBackPos.position,"time",1,"easetype",iTween.EaseType.easeOutExpo));
				iTween.MoveTo(buttonAll,iTween.Hash("position",endButtonBackPos.position,"time",1,"easetype",iTween.EaseType.easeOutExpo));
				
				yield return new WaitForSeconds(1.1f);
				blackWall.SetActive(true);
				npc_BackPack2DUI.SetActive(true);
				npc_BackPack.transform.position = Vector3.zero; 
				iTween.MoveTo(npc_BackPack2DUI,iTween.Hash("position",end2DPackBackCountPos.position,"time",1,"easetype",iTween.EaseType.easeOutExpo));

				yield return new WaitForSeconds(1.1f);
				CountActionSound(0);
				yield return new WaitForSeconds(1.1f);
				CountActionSound(1);
				yield return new WaitForSeconds(1.1f);
				CountActionSound(2);
				yield return new WaitForSeconds(1.1f);
				CountActionSound(3);
				yield return new WaitForSeconds(1.1f);
				CountActionSound(4);
				yield return new WaitForSeconds(1.1f);
				CountActionSound(5);
				yield return new WaitForSeconds(1.1f);
				CountActionSound(6);
				yield return new WaitForSeconds(1.1f);
				CountActionSound(7);
				yield return new WaitForSeconds(1.1f);
				CountActionSound(8);
				yield return new WaitForSeconds(1.1f);
				CountActionSound(9);
				yield return new WaitForSeconds(1.5f);
				complete.SetActive(true);
			}
			yield return null;
		}
	}
}
