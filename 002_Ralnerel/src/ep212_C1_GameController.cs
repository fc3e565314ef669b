/*
 * Runs a four-round game in which a different character jumps along a random course each round,
 * and the player taps one of three planes to move the spring under it. Start launches TimeCheck, a
 * coroutine that acts on three flags: the opening guide, success and failure. SuccessAction and
 * FailAction arrive by SendMessage from the character scripts; each sets its flag and restarts
 * TimeCheck, which cancels any wait still in progress. gameCaseCount chooses the active character
 * and advances only on success. Update also counts idle time while touch is enabled and raises
 * bWaitAction so that TimeCheck can show a hint.
 */
using UnityEngine;
using System.Collections;

public class ep212_C1_GameController : MonoBehaviour {

	public GameObject characterBenny;
	public GameObject characterPritevio;
	public GameObject characterBoots;
	public GameObject characterIsa;
	public GameObject springObj;
	public GameObject guideDialog;
	public GameObject startDialog;

	public GameObject[] gameDialog;
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	public GameObject[] waitDialog;
	public GameObject completeDialog;

	public GameObject failSound;
	public GameObject successSound;
	public GameObject touchSound;

	public GameObject springAction;
	public GameObject[] touchPlane;
	public Transform[] springMovePos;
	public GameObject[] endActionCharacter;
	public GameObject[] effSuccess;
	public GameObject effHandTouch;
	public GameObject[] effFail;

	bool guideStartBool;
	bool successActionBool;
	bool failActionBool;

	int gameCaseCount;
	int courseNum;

	Ray ray;
	RaycastHit hit;
	GameObject hitObj;
	public Camera cam;
	
	public bool isTouchEnable;
	public bool isTouchMove;

	Vector3 originalSpringPos;

	/// <summary>
	/// MaxValue disables the idle check, because Time.time plus any normal delay can never exceed
	/// it.
	/// </summary>
	private float checkTime = float.MaxValue;
	private void SetCheckTimeNow() {
		checkTime = Time.time;
	}
	private void SetCheckTimeMax() {
		checkTime = float.MaxValue;
	}

	bool bWaitAction;
	bool bEndAction;
	public float waitActionDelay;

	GameObject tempObj;
	// Use this for initialization
	void Start () {
		guideStartBool = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	// Update is called once per frame
	void Update () {
		if(isTouchEnable == true)
		{
			// For example, with waitActionDelay 5 and checkTime 10, bWaitAction is set on the
			// first frame after 15 s, and the timer restarts from that moment.
			if(Time.time > checkTime + waitActionDelay) { 
				bWaitAction = true;
				SetCheckTimeNow();
			}
		} else {
			// While touch is disabled the timer keeps restarting, so idle time is measured only
			// from the moment touch becomes enabled.
			SetCheckTimeNow();
		}

		if(Input.touchCount > 0)
		{
			for(int i = 0; i < Input.touchCount; i++)
			{
				//Touch get in limit touch count
				Touch touch = Input.GetTouch(i);
				// Only the Began phase is handled, so each finger acts once per press.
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
							// Compares the hit object's name with the three planes, and the
							// matching index picks the spring position from springMovePos.
							for(int ii=0;ii<3;ii++)
							{
								if(touchPlane[ii].name == hitObj.name)
								{
									switch(ii)
									{
										case 0:
											springObj.transform.position = springMovePos[0].position;
											Debug.Log("Left");
											break;
										case 1:
											springObj.transform.position = springMovePos[1].position;
											Debug.Log("Center");
											break;
										case 2:
											springObj.transform.position = springMovePos[2].position;
											Debug.Log("Right");
											break;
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

	/// <summary>
	/// Disables touch and shows one of three fail dialogs; TimeCheck's failure branch enables touch
	/// again after the blink-and-reset sequence.
	/// </summary>
	void FailAction()
	{
		Debug.Log("FailAction FailAction");
		effHandTouch.SetActive(false);
		failActionBool = true;
		failSound.SetActive(true);
		int ran = Random.Range(0, 3);//0,1,2
		failDialog[ran].SetActive(true);

		isTouchEnable = false; 
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	void SuccessAction()
	{
		Debug.Log("SuccessAction SuccessAction");
		effHandTouch.SetActive(false); 
		// The first, guided round shows no success dialog.
		if(gameCaseCount != 0)
		{
			int ran = Random.Range(0, 3);//0,1,2
			successDialog[ran].SetActive(true);
		}
		successActionBool = true;

 
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	/// <summary>
	/// Picks a random course from 0 to 2, except in round 0, where course 0 is forced; a
	/// gameCaseCount above 3 sends nothing.
	/// </summary>
	void RadomJumpAction()
	{
		courseNum = Random.Range(0, 3);//0,1,2
		switch(gameCaseCount)
		{
			case 0:
				courseNum = 0;
				characterBenny.SendMessage("ActionMoveCurve",courseNum,SendMessageOptions.DontRequireReceiver);
				break;
			case 1:
				characterPritevio.SendMessage("ActionMoveCurve",courseNum,SendMessageOptions.DontRequireReceiver);
				break;
			case 2:
				characterBoots.SendMessage("ActionMoveCurve",courseNum,SendMessageOptions.DontRequireReceiver);
				break;
			case 3:
				characterIsa.SendMessage("ActionMoveCurve",courseNum,SendMessageOptions.DontRequireReceiver);
				break;
		}
	}
	void GuideSpringPos()
	{
		springObj.transform.position = springMovePos[0].position;
		touchSound.SetActive(false);
		// Switching the sound object off and then on restarts it even if it is already active.
		touchSound.SetActive(true);
	}
	void EndAction()
	{
		Debug.Log("EndAction");
		isTouchEnable = false;
		
		completeDialog.SetActive(true);
		bEndAction = true;
	}
	void FailOriginalPos()
	{
		switch(gameCaseCount)
		{
			case 0:
				Debug.Log("error case ");
				characterBenny.SendMessage("OriginalPosReset",courseNum,SendMessageOptions.DontRequireReceiver);
				break;
			case 1:
				characterPritevio.SendMessage("OriginalPosReset",courseNum,SendMessageOptions.DontRequireReceiver);
				break;
			case 2:
				characterBoots.SendMessage("OriginalPosReset",courseNum,SendMessageOptions.DontRequireReceiver);
				break;
			case 3:
				characterIsa.SendMessage("OriginalPosReset",courseNum,SendMessageOptions.DontRequireReceiver);
				break;
		}
	}
	/// <summary>
	/// Keeps at most one fail effect alive through tempObj, destroying the previous one before
	/// cloning effFail for the current round.
	/// </summary>
	void EffFailCreate()
	{
		if(tempObj != null)
		{
			tempObj.SetActive(false);
			Destroy(tempObj);
		}
		GameObject bugeratiOpenEffectInst = Instantiate(effFail[gameCaseCount], effFail[gameCaseCount].transform.position,effFail[gameCaseCount].transform.rotation) as GameObject; 
		bugeratiOpenEffectInst.SetActive(true);
		tempObj = bugeratiOpenEffectInst;
	}

	void FadeInOutCharater(bool onOffBool)
	{
		switch(gameCaseCount)
		{
			case 0:
				characterBenny.SetActive(onOffBool);
				break;
			case 1:
				characterPritevio.SetActive(onOffBool);
				break;
			case 2:
				characterBoots.SetActive(onOffBool);
				break;
			case 3:
				characterIsa.SetActive(onOffBool);
				break;
		}
	}
	/// <summary>
	/// Checks the flags in a fixed priority (guide, then success, then failure), and each branch
	/// clears its flag first so that it runs once per trigger.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{	
			if(guideStartBool == true)
			{
				guideStartBool = false;
				isTouchEnable = false;
				guideDialog.SetActive(true);
				// The guide dialog gets 8 s before round 0's character is launched.
				yield return new WaitForSeconds(8);
				RadomJumpAction();
			}
			else if(successActionBool == true)
			{
				successActionBool = false;
				yield return new WaitForSeconds(1);
				endActionCharacter[gameCaseCount].SetActive(true);
				if(gameCaseCount != 0)
				{
					// Round 0 has no success effect, so the index is shifted; for example, round 2
					// uses effSuccess[1].
					effSuccess[gameCaseCount -1].SetActive(true);
				}
				successSound.SetActive(true);
				yield return new WaitForSeconds(1);
				// Success in round 3, the fourth character, ends the game after 3 s instead of
				// starting another round.
				if(gameCaseCount == 3)
				{
					SetCheckTimeNow();
					yield return new WaitForSeconds(3);
					EndAction();
				}
				else
				{
					gameDialog[gameCaseCount].SetActive(true);
					// After the guided round, the start dialog appears and touch is enabled 3.5 s
					// earlier than in later rounds.
					if(gameCaseCount == 0)
					{
						startDialog.SetActive(true);
						isTouchEnable = true; 
						yield return new WaitForSeconds(3.5f);
					}
					// Advanced before RadomJumpAction so that the next character jumps.
					gameCaseCount++;
					SetCheckTimeNow();
					yield return new WaitForSeconds(3);
					isTouchEnable = true;

					yield return new WaitForSeconds(0.5f);
					if(bEndAction == false)
					{
						// Shows the hand hint and a random wait dialog if the idle check has
						// flagged the player.
						if(bWaitAction) {
							effHandTouch.SetActive(true);
							int ran = Random.Range(0, 2);//0,1,
							waitDialog[ran].SetActive(true);
							SetCheckTimeNow();
						}
					}
					RadomJumpAction();
				}
			}
			else if(failActionBool == true)
			{
				failActionBool = false;
				EffFailCreate();
				yield return new WaitForSeconds(0.5f);
				if(bEndAction == false)
				{
					if(bWaitAction) {
						effHandTouch.SetActive(true);
						int ran = Random.Range(0, 2);//0,1,
						waitDialog[ran].SetActive(true);
						SetCheckTimeNow();
					}
				}
				// Blinks the current character twice: hidden 0.2 s, shown 0.5 s, hidden 0.2 s,
				// then shown again.
				FadeInOutCharater(false);
				yield return new WaitForSeconds(0.2f);
				FadeInOutCharater(true);
				yield return new WaitForSeconds(0.5f);
				FadeInOutCharater(false);
				yield return new WaitForSeconds(0.2f);
				FadeInOutCharater(true);
				if(tempObj != null)
				{
					tempObj.SetActive(false);
					Destroy(tempObj);
				}
				yield return new WaitForSeconds(0.5f);
				// gameCaseCount is unchanged, so the same character is reset and relaunched on a
				// new random course.
				FailOriginalPos();
				isTouchEnable = true;
				yield return new WaitForSeconds(0.5f);
				RadomJumpAction();
			}
			yield return null;
		}
	}
}
