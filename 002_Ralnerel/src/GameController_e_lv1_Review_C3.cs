/*
 * Runs a three-step tap tutorial: each step shows a dialog, and once that dialog is closed
 * elsewhere, it shows a pointing hand and touch hints and starts reading clicks. A click ray that
 * hits a TargetPoint bounces the object, then moves to the step's success dialog and on to the
 * next step; a CollisionBox hit bounces the object and shows the fail dialog. SCENE_TYPE values
 * double as indexes into DialogData and the effect arrays. sceneType, isActiveStart and
 * isActvieTouch carry the state shared by Update, FixedUpdate, the coroutines and ActiveDialog. A
 * timer in FixedUpdate shows a wait hint if the player does nothing for NEXT_WAIT_TIME seconds.
 */
using UnityEngine;
using System.Collections;

public class GameController_e_lv1_Review_C3 : MonoBehaviour
{
    /// <summary>
    /// Order matters: Success0x and Wait0x are reached by adding a step's index (0 to 2) to
    /// Success01 or Wait01, and each value is also the index of its dialog in DialogData.
    /// </summary>
    public enum SCENE_TYPE
    {
        Start01	= 0,
        Start02	= 1,
        Start03	= 2,
        Success01	= 3,
        Success02	= 4,	
        Success03	= 5,
        Fail		= 6,
        Wait01		= 7,
        Wait02		= 8,
        Wait03		= 9,
        GameEnd		= 10,
        TheEnd		= 11,
        Non         = 12
    };
	
    private const int MAX_SHAPE = 2; 
    public GameObject		EffHand; 	
    public GameObject		effectClear;
    public AudioSource		sndClear;
    public AudioSource		sndTouchSuccess;
    public AudioSource		sndTouchFail;
    public GameObject[]     targetObjects;
	public GameObject[]		targetScaleObjects;
	public GameObject[]		effectsTouchWait;
	public GameObject[]		effectsTouchSuccess;
	public GameObject[]		DialogData;

    /// <summary>
    /// Current step; it stays Non until Start calls ActiveDialog.
    /// </summary>
    public SCENE_TYPE	sceneType = SCENE_TYPE.Non;					
	/// <summary>
	/// Seconds without progress before a Wait dialog appears, counted in fixed steps.
	/// </summary>
	public float		NEXT_WAIT_TIME = 8f;
																				
	private Vector3		handStartPosition 	= Vector3.zero;	 
	private	bool		isActvieTouch;
	/// <summary>
	/// False means the current scene's one-time entry work in Update has not run yet; ActiveDialog
	/// clears it on entering Start01 to Start03, Success01 or Success02.
	/// </summary>
	public	bool		isActiveStart		= false;
	private	bool[]		isPaintShapes		= new bool[MAX_SHAPE];
	/// <summary>
	/// Gates the timer in FixedUpdate; once the game has ended, it is turned off on every frame.
	/// </summary>
	private	bool		isStart_WaitTime;
	private float		waitTime;
	private RaycastHit hit; //  Raycast용 히트변수
	public float LARGE_SCALE = 1.2f;
	
	void Awake ()
	{
		// Remembered so DeActiveEffHand can put the hand back here when hiding it.
		handStartPosition = EffHand.transform.position;
	}
	
	void Start ()
	{		   
		isStart_WaitTime = true;
		isActvieTouch = false;
		//====> Review 처럼 바로 시작한다.
		isActiveStart = false;
		// Shows the first dialog; Update waits for it to close before enabling touch.
		ActiveDialog(SCENE_TYPE.Start01);
	}
	
	void Update ()
	{
		// After the end, the timer stays off and clicks are no longer read.
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		switch(sceneType)
		{			
			case SCENE_TYPE.Start01:
				// Runs once per scene, after its dialog has been closed: shows the hand after 0.1
				// s, lights hints 0 and 1, and opens touch.
				if ((isActiveStart == false) && (!DialogData[(int)sceneType].activeSelf))
				{
								//	1단계 방향키 ON
					Debug.Log("=============> Start Scene :: sceneType="+sceneType);
					ResetWaitTime();
					StartCoroutine(ActiveEffHand(0.1f)); 
					effectsTouchWait[0].SetActive(true);
					effectsTouchWait[1].SetActive(true);
					isActiveStart		= true;
					isActvieTouch		= true;
				}			
				else if (DialogData[(int)sceneType].activeSelf)
				{
					ResetWaitTime();
				}
                break;			
			case SCENE_TYPE.Start02:
				if ((isActiveStart == false) && (!DialogData[(int)sceneType].activeSelf))
				{
					//	2단계 방향키 ON 
					Debug.Log("=============> Start Scene :: sceneType="+sceneType);
					ResetWaitTime();
					StartCoroutine(ActiveEffHand(0.1f)); 
					effectsTouchWait[2].SetActive(true);
					effectsTouchWait[3].SetActive(true);					
					isActiveStart		= true;
					isActvieTouch		= true;
				}			
				else if (DialogData[(int)sceneType].activeSelf)
				{
					ResetWaitTime();
				}
                break;			
			case SCENE_TYPE.Start03:
				if ((isActiveStart == false) && (!DialogData[(int)sceneType].activeSelf))
				{
					//	3단계 방향키 ON					
					Debug.Log("=============> Start Scene :: sceneType="+sceneType);
					ResetWaitTime();
					StartCoroutine(ActiveEffHand(0.1f)); 
					effectsTouchWait[4].SetActive(true);
					effectsTouchWait[5].SetActive(true);					
					isActiveStart		= true;
					isActvieTouch		= true;
				}			
				else if (DialogData[(int)sceneType].activeSelf)
				{
					ResetWaitTime();
				}
                break;			
			case SCENE_TYPE.Success01:
				// When the success dialog closes, moves to the next step, e.g. Success01 leads to
				// Start02.
				if ((isActiveStart == false) && (!DialogData[(int)sceneType].activeSelf))
				{
					isActiveStart		= true;
					ResetWaitTime();
					ActiveDialog(SCENE_TYPE.Start02);
				}
				else if (DialogData[(int)sceneType].activeSelf)
				{
					ResetWaitTime();
				}
                break;			
			case SCENE_TYPE.Success02:
				if ((isActiveStart == false) && (!DialogData[(int)sceneType].activeSelf))
				{
					isActiveStart		= true;
					ResetWaitTime();
					ActiveDialog(SCENE_TYPE.Start03);
				}
				else if (DialogData[(int)sceneType].activeSelf)
				{
					ResetWaitTime();
				}
                break;
        }
		
        CheckInput();
	}
	
	void FixedUpdate ()
    {
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		if(isStart_WaitTime == true)
		{
			// With the default 8 s and a 0.02 s fixed step, the hint fires after 400 steps.
			waitTime += Time.fixedDeltaTime;			
			if(waitTime >= NEXT_WAIT_TIME)
			{
				switch(sceneType)
				{
					case SCENE_TYPE.Start01:
					case SCENE_TYPE.Start02:
					case SCENE_TYPE.Start03:
						// Start02 (1) maps to Wait02 (8); because the count restarts, the hint
						// comes back every interval while the step is unsolved.
						ActiveDialog(SCENE_TYPE.Wait01 + (int)sceneType);
						break;
				}
				waitTime = 0f;
			}
		}
    }
	
	private void CheckInput()
    {
        // Ignores clicks while touch is off or the game is paused.
        if (isActvieTouch == false || Time.timeScale == 0) return;
		
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);		
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.gameObject.CompareTag("TargetPoint"))
				{					                                        
					// Step index n owns hints 2n and 2n+1, e.g. Start03 (2) hides hints 4 and 5.
					effectsTouchWait[(int)sceneType * 2].SetActive(false);
					effectsTouchWait[(int)sceneType * 2 + 1].SetActive(false);
					sndTouchSuccess.Play();	
					isActvieTouch = false;
					StartCoroutine(LargeScale(hit.transform.gameObject, true));
				}		
				else if (hit.transform.gameObject.CompareTag("CollisionBox"))
				{																			
					sndTouchFail.Play();
					// A miss leaves touch on, so the player can try again.
					StartCoroutine(LargeScale(hit.transform.gameObject, false));
				}	
                else
                {
                    Debug.Log(" Ray hit Other object=" + hit.transform.gameObject);
                }		
            }
            else
            {
                Debug.Log("NoHit....");
            }
        }		
    }
	
	private IEnumerator LargeScale (GameObject obj, bool isSuccess)
	{
		Vector3 orgScale = obj.transform.localScale;	
		// E.g. a scale of 1 becomes 1.2 with the default LARGE_SCALE.
		Vector3 largeScale = orgScale * LARGE_SCALE; 			
		// Stops the object's own Animation while the tween runs; the object must have that
		// component.
		obj.GetComponent<Animation>().enabled = false;
		iTween.ScaleTo(obj, iTween.Hash ("scale", largeScale, "time", 0.25f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));	
		yield return new WaitForSeconds(0.25f);
		iTween.ScaleTo(obj, iTween.Hash ("scale", orgScale, "time", 0.25f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.25f);		
		obj.GetComponent<Animation>().enabled = true;
		
		if (isSuccess == true)
		{
			effectsTouchSuccess[(int)sceneType].SetActive(true);
			// Start01 (0) opens Success01 and Start02 opens Success02; Start03 opens Success03,
			// which ends the game.
			ActiveDialog(SCENE_TYPE.Success01 + (int)sceneType);
			// Touch was already turned off when the target was tapped, so taps during the bounce
			// cannot start another one.
			isActvieTouch 		= false;
			DeActiveEffHand();
		}
		else
		{
			// Fail does not change sceneType, so the current step stays active.
			ActiveDialog(SCENE_TYPE.Fail, 0.2f);			
		}		
	}

	private void ResetWaitTime()
	{
		waitTime = 0f;
	}

	//=============>
	private  IEnumerator ActiveEffHand (float delay)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log("EffHand Enable");
		EffHand.SetActive(true);
	}
	
	public void DeActiveEffHand()
	{
		if(EffHand.activeSelf)
		{
			Debug.Log("EffHand Disable");
			EffHand.transform.position = handStartPosition;
			EffHand.SetActive(false);
		}
	}
	
	private  IEnumerator ActiveClear (float delay)
    {
		yield return new WaitForSeconds(delay);
		effectClear.SetActive(true);
		sndClear.Play();
		// The final dialog follows the clear effect and sound 1.5 s later.
		ActiveDialog(SCENE_TYPE.TheEnd, 1.5f);
    }	
	//=============>
	
	
	//=============>	ActiveDialog
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
    {
		// The coroutine waits delayTime seconds, then calls the immediate overload.
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}	
	
	private  IEnumerator ActiveWaitingDialog (SCENE_TYPE type, float delayTime)
    {
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
    }
	
	public  void ActiveDialog (SCENE_TYPE type)
	{
		Debug.Log("==========================> ActiveDialog type=" + type);
		isStart_WaitTime = false;
		// Every dialog change restarts the timer from zero.
		waitTime = 0f;
		
		switch (type)
		{						
			case SCENE_TYPE.Start01	:
				isActiveStart		= false;	
				DialogData[(int)type].SetActive(true);
				sceneType = type;
				break;			
			case SCENE_TYPE.Start02	:
				isActiveStart		= false;
				// Hides the previous step's target: Start02 hides targetObjects[0] and Start03
				// hides targetObjects[1].
				targetObjects[(int)type - 1].SetActive(false);
				DialogData[(int)type].SetActive(true);
				sceneType = type;
				break;			
			case SCENE_TYPE.Start03	:
				isActiveStart		= false;
				targetObjects[(int)type - 1].SetActive(false);
				DialogData[(int)type].SetActive(true);
				sceneType = type;
				break;			
			case SCENE_TYPE.Success01	:
			case SCENE_TYPE.Success02	:				
				isActiveStart		= false;
				DialogData[(int)type].SetActive(true);
				sceneType = type;
				break;			
			case SCENE_TYPE.Success03	:
				DialogData[(int)type].SetActive(true);
				// The last success goes straight to GameEnd, which stops Update and FixedUpdate.
				sceneType = SCENE_TYPE.GameEnd;
                break;			
            case SCENE_TYPE.Fail:
				DialogData[(int)type].SetActive(true);
			break;			
			case SCENE_TYPE.Wait01	:
			case SCENE_TYPE.Wait02	:
			case SCENE_TYPE.Wait03	:
				DialogData[(int)type].SetActive(true);
                break;			
			// GameEnd only sets the state; it has no dialog of its own.
			case SCENE_TYPE.GameEnd	:
				sceneType = SCENE_TYPE.GameEnd;
				Debug.Log("Game End~~~~~~~~~~~~~~~");
				break;			
		}
		
		isStart_WaitTime = true;
	}	
}
