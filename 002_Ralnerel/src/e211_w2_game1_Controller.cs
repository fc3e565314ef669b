/*
 * Controls a touch mini game of up to five rounds that drives other objects through SendMessage.
 * While bActionStart is set, a began touch on a MiniGameItem plays the fail action if the round is
 * closed. If the round is open, it plays the success actions, stops input and advances gameState.
 * Once WaitCheckEnable has run, an idle countdown resends the wait action every waitDelayTime
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class e211_w2_game1_Controller : MonoBehaviour {
    
	public Camera cam;
	private Ray ray;
	private RaycastHit hit;

	public GameObject startActionItem;			
	public GameObject endActionItem;

	public GameObject successActionItem;		
	public GameObject successActionScene;	
	public GameObject failActionItem;			
	public GameObject waitActionItem;

	public float waitDelayTime;			
	private float limitTime;		
	private bool bActionStart;

	public GameObject guide;
	public GameObject boat;
	
	private int gameState;
	private int MaxGameNum;
	private bool waitCheck;
	/// <summary>
	/// While true, a touch only fails. WaitCheckEnable clears it through GoingCheck, and
	/// CheckEndGame sets it again for the next round.
	/// </summary>
	private bool notGoing = true;

	void Start () 
	{
	    Init();	
	}

	void Init()
	{
		limitTime = waitDelayTime;		
		gameState = 0;			
		MaxGameNum = 5;

	}
	
	void ActionStart()
	{
		limitTime = waitDelayTime;	
		bActionStart = true;
	}
	void GameStart()
	{		
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void Update () 
	{
		if( false == bActionStart)	return;

		// Every new touch in the frame is tested until one of them scores.
		int touchCount = Input.touchCount;	
		if(0 < touchCount) 
		{
			for(int i = 0; i < touchCount; i ++) 
			{	
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began) 
				{
					ray = cam.ScreenPointToRay(touch.position);
					if(Physics.Raycast(ray, out hit))
					{
						if (Time.timeScale == 0)
						{
							// Returns from Update altogether, so the idle countdown also skips
							// this frame.
							return;
						}
						if(hit.transform.gameObject.tag == "MiniGameItem")
						{
							limitTime = waitDelayTime;
							ObjectTouch();	
							// Stops checking the remaining touches once a success has ended the
							// round.
							if( false == bActionStart)	break;
						}
					}
				}
			}	
		}
		
		if(waitCheck == true)
		{
			limitTime -= Time.deltaTime;
			if(limitTime < 0)
			{			
				limitTime = waitDelayTime;
				if(waitActionItem != null)
					waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);	
			}
		}
	}

	void ObjectTouch()
	{
		if(notGoing == true)
		{
			failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			return;
		}
		
		successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		successActionScene.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

		// This clears notGoing, but CheckEndGame sets it back after a yield, so the next round
		// starts closed until WaitCheckEnable runs again.
		WaitCheckEnable();
		bActionStart = false;
		gameState++;		

		StartCheckEndGame();
		guide.SetActive(false);
	}
	
	void StartCheckEndGame()
	{
		StartCoroutine("CheckEndGame");
	}
	
	IEnumerator CheckEndGame()
	{
		yield return new WaitForSeconds(0f);
		// Stops after the fifth success, when gameState reaches 5. Otherwise the start and success
		// items are told the new round index.
		if(gameState - MaxGameNum >= 0)
			yield break;

		startActionItem.SendMessage("SetIndex", gameState);	
		successActionItem.SendMessage("SetIndex", gameState);
		
		notGoing = true;
		yield return new WaitForSeconds(0f);
		
	}	
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, 
				"easeType", iTween.EaseType.easeOutSine, "oncomplete", v_fName, "oncompletetarget", v_fTarget ) );
	}

	void StartAction()
	{
		if(waitActionItem != null)
		{
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			WaitCheckEnable();
		}
	}

	/// <summary>
	/// Restarts the countdown from waitDelayTime and opens the round.
	/// </summary>
	void WaitCheckEnable()
	{
		limitTime = waitDelayTime;
		waitCheck = true;
		GoingCheck();
	}

	void WaitCheckDisable()
	{
		limitTime = waitDelayTime;
		waitCheck = false;
	}

	void GoingCheck()
	{
		notGoing = false;
	}

}
