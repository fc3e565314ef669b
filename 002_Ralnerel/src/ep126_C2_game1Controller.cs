/*
 * Runs a three-step mask activity in which the player taps a face, then a colour, then a
 * decoration. Update turns a tap into a pick by raycasting and matching the hit object's name. It
 * saves the pick to PlayerPrefs and raises a success flag. The TimeCheck coroutine polls those
 * flags each frame, plays the timed reveal for that step and moves gameCountIndex on only at the
 * end. While touch is on and nothing is picked, an idle timer in Update drives WaitCheck, which
 * plays a hint sound and pulses the current step's objects.
 */
using UnityEngine;
using System.Collections;

public class ep126_C2_game1Controller : MonoBehaviour {
	
	public GameObject[] uiBack;
	public GameObject[] objMask;
	public GameObject[] objDecoration;
	public GameObject[] objMaskFace;
	public GameObject effFxAppear;
	public GameObject[] pingPongActionScale1;
	public GameObject[] pingPongActionScale2;
	public GameObject[] pingPongActionScale3;
	public GameObject startSound;
	public GameObject[] question;
	public GameObject successQ1Sound;
	public GameObject[] successColor;
	public GameObject[] successSound;
	public GameObject[] waitSound;
	public GameObject[] pritevioTouchWaitEff;
	public GameObject[] effStarStamp;
	public GameObject appear003;
	public GameObject buttonStart1;
	public GameObject endObject;
	public GameObject sunShine;
	public GameObject allObject;
	public GameObject mainViewObj;
	public GameObject speedBubble01;
	
	private GameObject tempObject;
	bool startDelay = false;
	
	Ray ray;
	RaycastHit hit;
	GameObject hitObj;
	
	public Camera cam;
	public bool isTouchEnable;
	
	/// <summary>
	/// Current step: 0 is face, 1 is colour, 2 is decoration. It changes only at the end of a
	/// TimeCheck success branch, so during a reveal it still names the step just picked.
	/// </summary>
	int gameCountIndex = 0;
	/// <summary>
	/// Index of the last pick. In step 1 it runs from 1 to 3, because objMask[0] is never a
	/// candidate.
	/// </summary>
	int gameSelectIndex;
	/// <summary>
	/// Each flag is set by its success method and cleared by TimeCheck as the matching reveal
	/// begins.
	/// </summary>
	bool successGame1DelayBool = false;
	bool successGame2DelayBool = false;
	bool successGame3DelayBool = false;
	/// <summary>
	/// Seconds of idling with touch on before a hint is queued.
	/// </summary>
	public float waitActionDelay;
	/// <summary>
	/// These are requests passed to WaitCheck. bWaitAction starts a hint after 1 s, and bWaiting
	/// ends the pulse 2 s after it began.
	/// </summary>
	private bool bWaitAction;
	private bool bWaiting;
	private bool inputAction;
	
	int waitCount = 0;
	int gameCount;
	
	GameObject tempEff;
	
	bool[] isCheck = new bool[4];
	bool[] waitEffBool = new bool[4];
	/// <summary>
	/// Start of the idle interval. float.MaxValue keeps the idle test in Update false until
	/// checkTime is first set to a real time.
	/// </summary>
	private float checkTime = float.MaxValue;
	
	/// <summary>
	/// Local scales are cached in Start so that WaitPingPongStop can undo a ping-pong pulse stopped
	/// mid-swing.
	/// </summary>
	Vector3[] originalScale1 = new Vector3[3];
	Vector3[] originalScale2 = new Vector3[3];
	Vector3[] originalScale3 = new Vector3[3];
	
	/// <summary>
	/// In step 1 the stamp array is read one slot lower than the pick: colour picks 1 to 3 use
	/// stamps 0 to 2.
	/// </summary>
	void StarstampCreate()
	{
		GameObject tempObj;
		// The copy is spawned at the template's position with identity rotation. It is then
		// tweened to the template's scale almost at once and to its rotation over 1 s with a
		// bounce.
		if(gameCountIndex == 1)
		{
			tempObj = Instantiate (effStarStamp[gameSelectIndex-1], effStarStamp[gameSelectIndex-1].transform.position, Quaternion.identity) as GameObject;
			iTween.ScaleTo(tempObj, iTween.Hash("scale", effStarStamp[gameSelectIndex-1].transform.localScale,"time", 0.01f));
			iTween.RotateTo(tempObj, iTween.Hash("rotation",effStarStamp[gameSelectIndex-1].transform.localRotation,"time",1.0f,"easeType",iTween.EaseType.easeOutBounce));
			tempObj.SetActive(true);
		}
		else
		{
			tempObj = Instantiate (effStarStamp[gameSelectIndex], effStarStamp[gameSelectIndex].transform.position, Quaternion.identity) as GameObject;
			iTween.ScaleTo(tempObj, iTween.Hash("scale", effStarStamp[gameSelectIndex].transform.localScale,"time", 0.01f));
			iTween.RotateTo(tempObj, iTween.Hash("rotation",effStarStamp[gameSelectIndex].transform.localRotation,"time",1.0f,"easeType",iTween.EaseType.easeOutBounce));
			tempObj.SetActive(true);
		}
		tempEff = tempObj;
	}
	
	/// <summary>
	/// Spawns a copy of the appear effect the same way StarstampCreate spawns a stamp. The template
	/// object itself is not changed.
	/// </summary>
	void FxAppearCreate()
	{
		GameObject tempObj;
		tempObj = Instantiate (effFxAppear, effFxAppear.transform.position, Quaternion.identity) as GameObject;
		iTween.ScaleTo(tempObj, iTween.Hash("scale", effFxAppear.transform.localScale,"time", 0.01f));
		iTween.RotateTo(tempObj, iTween.Hash("rotation",effFxAppear.transform.localRotation,"time",1.0f,"easeType",iTween.EaseType.easeOutBounce));
		
		tempObj.SetActive(true);
		tempEff = tempObj;
	}
	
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
		// Caching happens in Start, ahead of every Update, so no pulse can have changed these
		// scales yet.
		for(int i=0;i<3;i++)
		{
			originalScale1[i] = pingPongActionScale1[i].transform.localScale;
			originalScale2[i] = pingPongActionScale2[i].transform.localScale;
			originalScale3[i] = pingPongActionScale3[i].transform.localScale;
		}
		GameSetting();
		// startDelay makes TimeCheck play the opening. Touch comes on 6.5 s after Start (2 + 3.5 +
		// 1).
		startDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void GameSetting()
	{
		for(int i=0;i<4;i++)
		{
			isCheck[i] = false;
			waitEffBool[i] = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// While touch is on, a hint is queued once waitActionDelay seconds pass since checkTime,
		// and checkTime is reset, so hints repeat. With touch off, checkTime follows the clock, so
		// the count restarts when touch returns. Example: with waitActionDelay 5 and touch on at
		// 10 s, a request comes just after 15 s. Sound and pulse start at 16 s, the pulse ends at
		// 18 s, and the next request comes after 20 s.
		if(isTouchEnable)
		{
			if(Time.time > checkTime +waitActionDelay) 
			{
				bWaitAction = true;
				SetCheckTimeNow();
				// Restarting WaitCheck cancels any wait it is in, so the new request is handled
				// from the start.
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		else 
		{
			SetCheckTimeNow();
		}
		
		// A tap counts only while touch is on. The ray reaches 100 units, and any collider whose
		// name equals a candidate's name counts as that candidate.
		if(Input.GetMouseButtonDown(0) && isTouchEnable) 
		{
            ray = cam.ScreenPointToRay(Input.mousePosition);
            
            if (Physics.Raycast(ray,out hit,100)) 
			{
                hitObj = hit.transform.gameObject;
				
				Debug.Log("hitObj.name hitObj.name ::"+hitObj.name);
				switch(gameCountIndex)
				{
					case 0 :
					for(int i=0; i<3; i++)
					{
						if(objMaskFace[i].name == hitObj.name)
						{
							gameSelectIndex = i;
							// The key uses the current step. For example, picking face 2 stores 2
							// under ep126_C2_G1_0.
							SaveMaskPlayerPrefs(gameSelectIndex); 
							successMaskFace();
							StarstampCreate();
							inputAction = true;
						}
					}
					break;
					
					case 1 :
					// Colour candidates are objMask 1 to 3, so objMask[0] cannot be picked.
					for(int i=1; i<4; i++)
					{
						if(objMask[i].name == hitObj.name)
						{
							gameSelectIndex = i;
							SaveMaskPlayerPrefs(gameSelectIndex); 
							successMaskColor();
							StarstampCreate();
							inputAction = true;
						}
					}
					break;
					
					case 2 :
					for(int i=0; i<3; i++)
					{
						if(objDecoration[i].name == hitObj.name)
						{
							gameSelectIndex = i;
							SaveMaskPlayerPrefs(gameSelectIndex); 
							succcessMaskDecoration();
							StarstampCreate();
							inputAction = true;
						}
					}
					break;
				}
				
				// After a pick, this step's pulse stops and its scales are restored. The idle
				// timer restarts, the hints hide, and touch stays off until the reveal in
				// TimeCheck turns it back on.
				if(inputAction)
				{
					WaitPingPongStop();
					SetCheckTimeNow();
					TouchEffectOff();
					isTouchEnable = false;
					inputAction = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Spawns the appear effect and restarts TimeCheck so the new coroutine finds the flag on its
	/// first pass. The restart also ends any sequence TimeCheck was still in.
	/// </summary>
	void successMaskFace()
	{
		FxAppearCreate();
		successGame1DelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Works like successMaskFace, but for the colour step.
	/// </summary>
	void successMaskColor()
	{
		FxAppearCreate();
		successGame2DelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Works like successMaskFace, but for the decoration step.
	/// </summary>
	void succcessMaskDecoration()
	{
		FxAppearCreate();
		successGame3DelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Shows the three touch hint objects; TouchEffectOff hides them. Both read entries 0 to 2.
	/// </summary>
	void TouchEffectOn()
	{
		for(int i=0; i<3; i++)
		{
			pritevioTouchWaitEff[i].SetActive(true);
		}
	}
		
	void TouchEffectOff()
	{
		for(int i=0; i<3; i++)
		{
			pritevioTouchWaitEff[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Stores the pick under ep126_C2_G1_ plus the current step. ep126_C2_maskloadScene reads these
	/// keys back.
	/// </summary>
	void SaveMaskPlayerPrefs(int select) 
	{
		PlayerPrefs.SetInt("ep126_C2_G1_"+gameCountIndex, select);
		Debug.Log("GetInt ep126_C2_G1_: "+gameCountIndex+"::"+PlayerPrefs.GetInt("ep126_C2_G1_"+gameCountIndex));
	}
	
	/// <summary>
	/// Runs at most one branch per pass, checking startDelay first and then steps 0, 1 and 2. Each
	/// branch clears its flag before its first wait, so it runs once per request.
	/// </summary>
	IEnumerator TimeCheck()
    {
        while (true)
        {
            if (startDelay)
			{
				startDelay = false;
                yield return new WaitForSeconds(2.0f);
				startSound.SetActive(true);
				yield return new WaitForSeconds(3.5f);
				yield return new WaitForSeconds(1.0f);
				
				uiBack[0].SetActive(true);
				buttonStart1.SetActive(true);
				TouchEffectOn();
				isTouchEnable = true;
			}
			else if (successGame1DelayBool)
			{
				// Touch returns 6.2 s after a face pick (0.2 + 3 + 2 + 1). gameCountIndex is
				// raised last, so until then the pulse code still uses step 0.
				buttonStart1.SetActive(false);
				successGame1DelayBool = false;
				
				yield return new WaitForSeconds(0.2f);
				objMaskFace[gameSelectIndex].SetActive(true);
				
				successQ1Sound.SetActive(true);
				yield return new WaitForSeconds(3.0f);
				uiBack[0].SetActive(false);
				yield return new WaitForSeconds(2.0f);
				question[1].SetActive(true);
				yield return new WaitForSeconds(1.0f);
				uiBack[1].SetActive(true);
				buttonStart1.SetActive(true);
				TouchEffectOn();
				gameCountIndex+= 1;
				isTouchEnable = true;
			}
			else if (successGame2DelayBool)
			{
				// Touch returns 4.2 s after a colour pick (0.2 + 1 + 2 + 1).
				buttonStart1.SetActive(false);
				successGame2DelayBool = false;
				yield return new WaitForSeconds(0.2f);
				// Colour pick i shows objMask[i] and successColor[i-1]. For example, pick 3 shows
				// objMask[3] and successColor[2].
				objMask[gameSelectIndex].SetActive(true);
				// The first colour object is hidden after the pick is shown; it is not a pick.
				objMask[0].SetActive(false);
				successColor[gameSelectIndex-1].SetActive(true);
				
				yield return new WaitForSeconds(1.0f);
				uiBack[1].SetActive(false);
				yield return new WaitForSeconds(2.0f);
				question[2].SetActive(true);
				yield return new WaitForSeconds(1.0f);
				uiBack[2].SetActive(true);
				buttonStart1.SetActive(true);
				TouchEffectOn();
				gameCountIndex+= 1;
				isTouchEnable = true;
			}
			else if (successGame3DelayBool)
			{
				// In the final step the whole scene slides to mainViewObj's local position. The
				// end objects appear 7.2 s after the pick, and touch stays off, so gameCountIndex
				// stays at 2.
				successGame3DelayBool = false;				
				yield return new WaitForSeconds(0.2f);
				objDecoration[gameSelectIndex].SetActive(true);
				
				// successSound is indexed by the decoration pick, 0 to 2.
				successSound[gameSelectIndex].SetActive(true);
				yield return new WaitForSeconds(1.0f);
				uiBack[2].SetActive(false);
				yield return new WaitForSeconds(2.0f);
				iTween.MoveTo(allObject, mainViewObj.transform.localPosition, 1.0f);
				yield return new WaitForSeconds(2.0f);
				
				sunShine.SetActive(true);
				appear003.SetActive(true);
				
				yield return new WaitForSeconds(2.0f);
				endObject.SetActive(true);
				
				appear003.SetActive(false);
				
				isTouchEnable = false;
			}
			yield return null;
        }
    }
	
	/// <summary>
	/// Random.Range(0,2) on ints returns 0 or 1, so only the first two wait sounds are used.
	/// </summary>
	void WaitAction()
	{
		int randomWaitSoundPlay = Random.Range(0,2);
		
		waitSound[randomWaitSoundPlay].SetActive(true);
		WaitPingPongStart();
	}
	
	/// <summary>
	/// Shows speedBubble01 and pulses the current step's three objects by 5% with a 0.4 s ping-pong
	/// tween. It then sets bWaiting and restarts WaitCheck, which stops the pulse 2 s later.
	/// </summary>
	void WaitPingPongStart()
	{
		speedBubble01.SetActive(true);
		switch(gameCountIndex)
		{
			case 0 :
				for(int i=0; i<3; i++)
				{
					
					iTween.ScaleBy(pingPongActionScale1[i], iTween.Hash("x", 1.05f,"y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
				}				
			break;
			
			case 1 :
				for(int i=0; i<3; i++)
				{
					
					iTween.ScaleBy(pingPongActionScale2[i], iTween.Hash("x", 1.05f,"y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
				}
			break;
			
			case 2 :
				for(int i=0; i<3; i++)
				{
					
					iTween.ScaleBy(pingPongActionScale3[i], iTween.Hash("x", 1.05f,"y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
				}
			break;
		}
		bWaiting = true;
		StopCoroutine("WaitCheck");
		StartCoroutine("WaitCheck");
		
	}
	
	/// <summary>
	/// Stops the tweens on the current step's objects only and puts back the scales cached in
	/// Start.
	/// </summary>
	void WaitPingPongStop()
	{
		speedBubble01.SetActive(false);
		switch(gameCountIndex)
		{
			case 0 :
				for(int i=0; i<3; i++)
				{
					iTween.Stop(pingPongActionScale1[i]);
					pingPongActionScale1[i].transform.localScale = originalScale1[i];
				}				
			break;
			
			case 1 :
				for(int i=0; i<3; i++)
				{
					iTween.Stop(pingPongActionScale2[i]);
					pingPongActionScale2[i].transform.localScale = originalScale2[i];
				}
			break;
			
			case 2 :
				for(int i=0; i<3; i++)
				{
					iTween.Stop(pingPongActionScale3[i]);
					pingPongActionScale3[i].transform.localScale = originalScale3[i];
				}
			break;
		}
	}
	
	/// <summary>
	/// bWaitAction is checked first and plays the hint after 1 s; otherwise bWaiting ends the pulse
	/// after 2 s. Each flag is cleared before its wait.
	/// </summary>
	IEnumerator WaitCheck()
    {
        while (true)
        {
			if(bWaitAction) 
			{
				bWaitAction = false;
				yield return new WaitForSeconds(1.0f);
				WaitAction();
			}
			
			else if(bWaiting) 
			{
				bWaiting = false;
				yield return new WaitForSeconds(2.0f);
				WaitPingPongStop();
			}
			
			yield return null;
        }
    }

}
