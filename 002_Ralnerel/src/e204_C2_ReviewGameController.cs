/*
 * Drives a rowing tap game. Once CrocodileView enables touch, each tap on touchObj raises
 * countClick up to 10, which speeds the two animators and the guide hand. When the count crosses
 * 5, the game also sends SpeedUp to the background. After a pause in tapping, Update lowers the
 * count by one every successDelayTime. A crocodile is called in periodically while the count is
 * below 5 and sent away once a tap lifts it to 3 or more. endActionTimeDelay seconds after Start
 * the game forces full speed and TimeCheck moves the boat to its end point, while idle touch time
 * shows slowDialog through WaitCheck.
 */
using UnityEngine;
using System.Collections;

public class e204_C2_ReviewGameController : MonoBehaviour
{	
	public Animator pritevioAni;
	public Animator bootsAni;
	
	public Animation guideHand;
	public GameObject guideHandEff;
    	
	public GameObject[] effWaterSpeed;
	public GameObject[] effWater;
		
	public GameObject touchObj;
		
	public GameObject bgBackGround;
	public GameObject npcCrocodileObj;
	public GameObject npcBoatReviewObj;
	
	public Transform npcBoatEndPos;	
		
	public GameObject[] guideDialog;
	public GameObject startDialog; 
	
	public GameObject[] crocodileDialog; 
	public GameObject fastDialog; 
	public GameObject slowDialog; 
	
	public GameObject completeDialog; 
	
	public GameObject crocodileSound;
	public GameObject touchSound;
	public GameObject rowingSound;
	
	private Ray ray;
    private RaycastHit hit;
	private GameObject hitObj;
    public Camera cam;
    
    public bool isTouchEnable;
    public bool isTouchMove;
	
	private int countClick;
	
	private bool successSoundBool;
	
	private bool successDelayBool;
	private bool successCheckBool;
		
	private bool fastAndSlow;
	
	private bool crocodileRezenBool;
	private bool crocodileDelayBool;
		
	private bool guideActionBool;
	
	public float crocodileRezenTime;
	public float rowingDelayTime;
	public float successDelayTime;
	public float waitActionDelay;
	public float endActionTimeDelay;
	
	private bool bEndAction;
	
	private bool bWaitAction;
	private bool bWaiting;
	
    /// <summary>
    /// float.MaxValue keeps a timer from firing until it is set to the current time; Start sets
    /// three of them.
    /// </summary>
    private float crocodileTime = float.MaxValue;
	private float rowingTime = float.MaxValue;
    private float checkSuccessTime = float.MaxValue;
    private float checkTime = float.MaxValue;
	
	private float endTime = float.MaxValue;
	
	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	
	// Use this for initialization
	void Start () {		
		checkSuccessTime = Time.time;
		crocodileTime = Time.time;
		endTime = Time.time;
		
		guideActionBool = true;	
		isTouchEnable = false;		
	}

	// Update is called once per frame
	void Update () 
	{
	    // endTime is only set in Start, so the ending begins endActionTimeDelay seconds into the
	    // scene whatever the count; bEndAction keeps it to one run.
	    if ( Time.time > endTime + endActionTimeDelay && bEndAction == false )
	    {	        
	        isTouchEnable = false;
	        bEndAction = true;
			// ActionFastSpeed sets countClick to 10 first, so the crocodile leaves with speed 0.2
			// * 10 = 2.
			ActionFastSpeed();
	
			bgBackGround.SendMessage("EndLoopAction", SendMessageOptions.DontRequireReceiver);
	        npcCrocodileObj.SendMessage("ViewOffCrocodile", countClick, SendMessageOptions.DontRequireReceiver);       
	        
	        // Coroutines are started by name so they can be stopped by name; stopping first keeps
	        // a single TimeCheck running.
	        StopCoroutine("TimeCheck");
	        StartCoroutine("TimeCheck");				        		
	    }
	    
				
		if ( isTouchEnable == true )
		{
			// Resetting checkTime makes the idle prompt repeat every waitActionDelay seconds
			// without a success; while touch is off the else branch holds checkTime at now, so
			// idle time counts from when touch turns on.
			if ( Time.time > checkTime + waitActionDelay )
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
				
		if (Input.GetMouseButtonDown(0) && isTouchEnable == true) 
		{
			ray = cam.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit, 100)) 
			{
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name hitObj.name ::"+hitObj.name);
				
				guideHandEff.SetActive(false);
				
				// Matched by name, so any hit object sharing touchObj's name counts as a success.
				if ( touchObj.name == hitObj.name ) 
				{
					SuccessAction();					
					SetCheckTimeNow();
					
					if ( successSoundBool == false ) 
					{
						successSoundBool = true;												
						fastDialog.SetActive(true);						
					}
				}
            }      
        }
				
		// successDelayBool stays true until two seconds after the latest success, so the count
		// only decays after a pause. Taps do not move checkSuccessTime, so the first decay can
		// come as soon as the flag clears. Example: count 4 becomes 3 and ActionSuccessMove drops
		// speeds to 1.3.
		if ( successDelayBool == false && Time.time >= checkSuccessTime + successDelayTime ) 
		{		
			Debug.Log("slow Action");
			countClick--;
			if ( countClick <= 0 ) 
			{
				countClick = 0;
			}
							
			checkSuccessTime = Time.time;
			ActionSuccessMove();
		}
		
		// CrocodileView sets crocodileRezenBool, and TimeCheck sets it again two seconds after
		// each attempt, so attempts come about crocodileRezenTime plus two seconds apart. At a
		// count of 5 or more the crocodile is not called, but the cycle continues.
		if ( crocodileRezenBool == true && bEndAction == false && Time.time >= crocodileTime + crocodileRezenTime ) 
		{		
			Debug.Log("CrocodileView CrocodileView");
			
			crocodileTime = Time.time;
			
			if ( countClick < 5 ) {
				npcCrocodileObj.SendMessage("ViewCrocodile", countClick, SendMessageOptions.DontRequireReceiver);
			}			
			crocodileRezenBool = false;
			crocodileDelayBool = true;
			
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");
		}
	}
		
	void CrocodileView()
	{		
		crocodileRezenBool = true;
		isTouchEnable = true;
	}
	
	/// <summary>
	/// Both branches add one and cap at 10; only a tap from a nonzero count can send the crocodile
	/// away, e.g. going from 2 to 3 sends ViewOffCrocodile(3).
	/// </summary>
	void SuccessAction()
	{		
		if ( countClick == 0 )
		{
			countClick++;
			
			if ( countClick >= 10 ) 
			{
				countClick = 10;
			}			
			successDelayBool = true;
			ActionSuccessMove();
		}
		else
		{
			countClick++;
			
			if ( countClick >= 10 ) 
			{
				countClick = 10;
			}			
			successDelayBool = true;				
			ActionSuccessMove();
			
			if ( countClick >= 3 ) 
			{				
    			npcCrocodileObj.SendMessage("ViewOffCrocodile", countClick, SendMessageOptions.DontRequireReceiver);    			
			}
		}
		
		// successDelayBool is set in both branches, so each success restarts SuccessTimeCheck and
		// its two-second window.
		if ( successDelayBool == true ) 
		{
			successCheckBool = true;
			
			StopCoroutine("SuccessTimeCheck");
			StartCoroutine("SuccessTimeCheck");
		}
	}
	
	void ActionFastSpeed()
	{
		PritevioAniAction();
		BootsAniAction();
		
		// The count is forced to its maximum, and the animator speed of 2 matches 1 + 0.1 * 10.
		countClick = 10;
		pritevioAni.speed = 2;
		bootsAni.speed = 2;
		guideHand["UI_effhand_touchmove_001"].speed = 2;
		
		bgBackGround.SendMessage("SpeedUp", 10, SendMessageOptions.DontRequireReceiver);
	}
	
	void ActionSlowSpeed()
	{
		PritevioAniAction();
		BootsAniAction();
		
		countClick = 4;
		pritevioAni.speed = 1;
		bootsAni.speed = 1;
		guideHand["UI_effhand_touchmove_001"].speed = 1;
		
		bgBackGround.SendMessage("SpeedUp", 4, SendMessageOptions.DontRequireReceiver);
	}
	
	void ActionSuccessMove()
	{						
	    // Once the ending has started, taps and decay no longer change the speeds set by
	    // ActionFastSpeed.
	    if ( bEndAction == true ) {
	        return;
	    }
	    
		PritevioAniAction();
		BootsAniAction();
		
		pritevioAni.speed = 1 + 0.1f * countClick;
		bootsAni.speed = 1 + 0.1f * countClick;
		guideHand["UI_effhand_touchmove_001"].speed = 1 + 0.1f * countClick;		
		
		// The rowing sound plays at counts 3, 6 and 9; at 10 it plays only if rowingDelayTime has
		// passed since the last play. rowingTime starts at float.MaxValue, so reaching 10 with no
		// earlier play stays silent.
		if ( ( countClick % 3 == 0 && countClick != 0 ) )
		{
			rowingSound.SetActive(true);
			rowingTime = Time.time;
		}		
		else if ( countClick == 10 && Time.time > rowingTime + rowingDelayTime )
		{
			rowingSound.SetActive(true);			
			rowingTime = Time.time;
		}
		
		// fastAndSlow remembers which side of 5 the count was on. SpeedUp goes to the background
		// only when the count crosses that line and carries the count at that moment, e.g. 5 going
		// up or 4 going down.
		if ( countClick >= 5 ) 
		{
			if ( fastAndSlow == false ) 
			{
				fastAndSlow = true;				
				effWaterSpeed[0].SetActive(true);
				bgBackGround.SendMessage("SpeedUp", countClick, SendMessageOptions.DontRequireReceiver);				
			}
		}
		else
		{
			if ( fastAndSlow == true ) 
			{
				fastAndSlow = false;				
				
				// The first drop below 5 uses effWaterSpeed[1]; later drops use effWaterSpeed[2].
				if ( guideActionBool == true )
				{
					guideActionBool = false;
					effWaterSpeed[1].SetActive(true);
				}
				else
				{
					effWaterSpeed[2].SetActive(true);
				}
				
				bgBackGround.SendMessage("SpeedUp", countClick, SendMessageOptions.DontRequireReceiver);				
			}
		}
		
		if ( countClick >= 5 ) 
		{
			effWater[0].SetActive(true);
		}
		else
		{
			effWater[1].SetActive(true);
		}
	}
	
	void PritevioAniStopAction()
	{		
		pritevioAni.SetBool("NextLoopAction", false);
		pritevioAni.SetBool("LoopAction", true);
		pritevioAni.SetBool("Action", false);
		pritevioAni.SetFloat("LoopActionType", 0);
	}
	
	void PritevioAniAction()
	{
		pritevioAni.SetBool("NextLoopAction", false);
		pritevioAni.SetBool("LoopAction", true);
		pritevioAni.SetBool("Action", false);
		pritevioAni.SetFloat("LoopActionType", 1);
	}
	
	void BootsAniStopAction()
	{
		bootsAni.SetBool("NextLoopAction", false);
		bootsAni.SetBool("LoopAction", true);
		bootsAni.SetBool("Action", false);
		bootsAni.SetFloat("LoopActionType", 0);
	}
	
	void BootsAniAction()
	{
		bootsAni.SetBool("NextLoopAction", false);
		bootsAni.SetBool("LoopAction", true);
		bootsAni.SetBool("Action", false);
		bootsAni.SetFloat("LoopActionType", 1);
	}	
	
    /// <summary>
    /// Each prompt shows slowDialog, waits one second and then restarts the idle timer.
    /// </summary>
    IEnumerator WaitCheck()
    {
        while (true)
        {			
            if ( bWaitAction == true )
            {
			    bWaitAction = false;
				                            								
				slowDialog.SetActive(true);	
								
                yield return new WaitForSeconds(1.0f);                
                
				SetCheckTimeNow();
            }
			
            yield return null;
        }    
    }
    
    /// <summary>
    /// This coroutine is restarted on each success, so the two seconds run from the latest success;
    /// clearing the flags re-enables decay and the fastDialog.
    /// </summary>
    IEnumerator SuccessTimeCheck()
    {
        while (true)
        {			
            if ( successCheckBool == true )
            {
			    successCheckBool = false;
				                            
				yield return new WaitForSeconds(2.0f);
				successDelayBool = false;
				successSoundBool = false;
            }
			
            yield return null;
        }    
    }
    
    /// <summary>
    /// Once bEndAction is set, this branch runs once after a second, starting the boat move and
    /// dialogs, and then the coroutine ends.
    /// </summary>
    IEnumerator TimeCheck()
    {
        while (true)
        {			
            // The crocodile branch is checked first, so a pending crocodile delay postpones the
            // ending branch by two seconds.
            if ( crocodileDelayBool == true )
            {
                crocodileDelayBool = false;
                				
				yield return new WaitForSeconds(2.0f);
				
    			crocodileTime = Time.time;					
    			crocodileRezenBool = true;
            }
            else if ( bEndAction == true )
            {
                yield return new WaitForSeconds(1.0f);
                
                // The boat moves linearly to npcBoatEndPos over ten seconds.
                iTween.MoveTo(npcBoatReviewObj, iTween.Hash("position", npcBoatEndPos.position, "time", 10f, "easetype", iTween.EaseType.linear));
                effWater[0].SetActive(true);
                completeDialog.SetActive(true);
                yield break;
            }
            
            yield return null;
        }    
    }			
}
