/*
 * Runs a dialog-driven xylophone quiz as a state machine over SCENE_TYPE. ActiveDialog shows the
 * DialogData entry indexed by the scene value and records it in sceneType. Update waits until that
 * dialog object is deactivated, then advances through the four intro scenes and into a question
 * asking for the upper or lower bar row, which CheckTouchInput judges. A correct bar shows a
 * success dialog and note effect, then SetUpAndDown picks the next row until seven successes end
 * the game. A wrong bar shows a fail dialog and replays the question.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController_e108_w1_game2 : MonoBehaviour {
	const	float	NEXT_WAITTIME = 10f;
	const	int 	SUCCESS_MAX = 7;
	const	float	SCALE_RATE = 1.1f;
	
	/// <summary>
	/// DialogData is indexed by these values, so its order must match: Start01 to Start04 are 0 to
	/// 3, Question01 4, Question02 5, Success01 values 6 to 13, Success02 values 14 to 21, Fail01
	/// 22, Fail02 23, Wait01 24, GameEnd 27. Code also steps by +1 and adds bar indices, so the
	/// order must not change.
	/// </summary>
	public	enum 	SCENE_TYPE
	{
		Start01,
		Start02,
		Start03,
		Start04,
		
		Question01,
		Question02,
		
		Success01_01,
		Success01_02,
		Success01_03,
		Success01_04,
		Success01_05,
		Success01_06,
		Success01_07,
		Success01_08,
		
		Success02_01,
		Success02_02,
		Success02_03,
		Success02_04,
		Success02_05,
		Success02_06,
		Success02_07,
		Success02_08,
		
		Fail01,
		Fail02,
		
		Wait01,
		Wait02,
		Wait03,
		
		GameEnd,
		TheEnd,
		
		Non
	}
	
	public SCENE_TYPE	sceneType = SCENE_TYPE.Non;
	
	public	GameObject[]	DialogData;

	public	Camera			GameCarema;
	public	GameObject		EffHandTouch;
	
	public	GameObject		effectUpWait;
	public	GameObject		effectDownWait;
		
	public	GameObject		xylophone;
	public	GameObject[]	upXylophones;
	public	GameObject[]	downXylophones;
	
	public	GameObject[]	effectUpNotes;
	public	GameObject[]	effectDownNotes;
	
	
	public	AudioSource		sndFail;
	public	AudioSource		sndClick;
	
	private float	waitTime;
	private	bool	isStart_WaitTime;
	/// <summary>
	/// Touches count only while this is true: set when a question dialog is deactivated, cleared on
	/// a correct touch or a fail.
	/// </summary>
	private bool	isInputUser;
	
	private int 	SuccessCount;
	/// <summary>
	/// False while the current dialog is showing and not yet handled; Update sets it true when the
	/// dialog closes, so each scene advances only once. Start sets it true so nothing happens
	/// before Start01 appears.
	/// </summary>
	private bool 	isActiveStart;
	
	private	RaycastHit	hit;
	private	RaycastHit	hit2;
	
	private	bool	isMove;
	private	bool	isUp;
	
	// Use this for initialization
	void Start () 
	{
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		
		SuccessCount = 0;
		
		ActiveDialog( SCENE_TYPE.Start01, 0.1f );
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(sceneType == SCENE_TYPE.GameEnd ||
			sceneType == SCENE_TYPE.TheEnd) 
		{
			isStart_WaitTime = false;
			return;
		}
		
		switch(sceneType)
		{
		case SCENE_TYPE.Start01 :
			if(isActiveStart==false)
			{
				// Each intro scene waits for its dialog to be deactivated, then shows the next
				// value, e.g. Start01 (0) leads to Start02 (1) after 0.1 s.
				if(DialogData[((int)sceneType)].activeSelf==false)
				{
					isActiveStart = true;
					ActiveDialog( ((SCENE_TYPE)((int)sceneType+1)) , 0.1f );
				}
			}
			break;
		case SCENE_TYPE.Start02 :
			if(isActiveStart==false)
			{
				if(DialogData[((int)sceneType)].activeSelf==false)
				{
					isActiveStart = true;
					
					ActiveDialog( ((SCENE_TYPE)((int)sceneType+1)) , 1.5f );
				}
			}
			break;
		case SCENE_TYPE.Start03 :
			if(isActiveStart==false)
			{
				if(DialogData[((int)sceneType)].activeSelf==false)
				{
					isActiveStart = true;
					
					ActiveDialog( ((SCENE_TYPE)((int)sceneType+1)) , 1f );
				}
			}
			break;
		case SCENE_TYPE.Start04 :
			if(isActiveStart==false)
			{
				if(DialogData[((int)sceneType)].activeSelf==false)
				{
					isActiveStart = true;
					
					// The first question counts no success: SuccessCount stays 0, so it always
					// asks for the upper row.
					SetUpAndDown(true);
				}
			}
			break;	
		case SCENE_TYPE.Question01 :
		case SCENE_TYPE.Question02 :
			if(isActiveStart==false)
			{
				if(DialogData[((int)sceneType)].activeSelf==false)
				{
					isActiveStart = true;
					
					// Only after the question dialog closes does the hand hint appear and touches
					// start counting.
					StartCoroutine(ActiveEffHand_Touch(0.1f));
					isInputUser = true;
				}
			}
			break;
		
		
		case SCENE_TYPE.Success01_01 :
		case SCENE_TYPE.Success01_02 :
		case SCENE_TYPE.Success01_03 :
		case SCENE_TYPE.Success01_04 :
		case SCENE_TYPE.Success01_05 :
		case SCENE_TYPE.Success01_06 :
		case SCENE_TYPE.Success01_07 :
		case SCENE_TYPE.Success01_08 :
			if(isActiveStart==false)
			{
				if(DialogData[((int)sceneType)].activeSelf==false)
				{
					isActiveStart = true;
					
					// Success dialogs for either row lead to the next question, and that call
					// counts this success.
					SetUpAndDown(false);
				}
			}
			break;
		
		case SCENE_TYPE.Success02_01 :
		case SCENE_TYPE.Success02_02 :
		case SCENE_TYPE.Success02_03 :
		case SCENE_TYPE.Success02_04 :
		case SCENE_TYPE.Success02_05 :
		case SCENE_TYPE.Success02_06 :
		case SCENE_TYPE.Success02_07 :
		case SCENE_TYPE.Success02_08 :
			if(isActiveStart==false)
			{
				if(DialogData[((int)sceneType)].activeSelf==false)
				{
					isActiveStart = true;
					
					SetUpAndDown(false);
				}
			}
			break;
		}
		
		CheckTouchInput();
	}
	void FixedUpdate()
	{
		if(sceneType == SCENE_TYPE.GameEnd ||
			sceneType == SCENE_TYPE.TheEnd) 
		{
			isStart_WaitTime = false;
			return;
		}
		
		
		
		if(isStart_WaitTime == true)
		{
			waitTime += Time.fixedDeltaTime;
			
			// The timer restarts at zero on every ActiveDialog call; after ten seconds on a
			// question it shows Wait01, and that call resets it again, so the hint repeats every
			// ten seconds while no bar is touched.
			if(waitTime >= NEXT_WAITTIME)
			{
				switch(sceneType)
				{
				case SCENE_TYPE.Question01 :
				case SCENE_TYPE.Question02 :
					ActiveDialog( SCENE_TYPE.Wait01 );
					break;
				}				
				waitTime = 0f;
			}
		}
	}
	
	private void CheckTouchInput()
	{
		if(isInputUser == false) return;
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = GameCarema.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				// Clicks during a pause (timeScale zero) are ignored.
				if(Time.timeScale == 0.0f)
				{
 	            	return;
        		}
				
				
				Debug.Log("CheckTouchInput :: Ray hit object="+hit.transform.gameObject);
				if(hit.transform.gameObject.CompareTag("TargetPoint"))
				{
					DeActiveEffHand_Touch();
					DeActiveWaitUpAndDown();
					
					Debug.Log("CheckTouchInput :: TargetPoint object="+hit.transform.gameObject+" isUp="+isUp);
					// A bar from the requested row maps by position, upXylophones[i] giving
					// Success01_01 + i, so only the first eight bars have success values; any
					// other TargetPoint leaves i equal to the length and counts as a fail.
					int i = 0;
					if(isUp == true)
					{
						for(i=0; i<upXylophones.Length; i++)
						{
							if(hit.transform.gameObject == upXylophones[i])
							{
								isInputUser = false;
								ActiveDialog( (SCENE_TYPE)(((int)SCENE_TYPE.Success01_01)+i) , 0.1f );
								break;
							}
						}
						
						if(i == upXylophones.Length)
						{
							// Random.Range with int bounds excludes the upper one, so this yields
							// 22 or 23: Fail01 or Fail02.
							ActiveDialog( (SCENE_TYPE)((int)UnityEngine.Random.Range(((int)SCENE_TYPE.Fail01),((int)SCENE_TYPE.Wait01))) );
						}
					}
					else
					{
						for(i=0; i<downXylophones.Length; i++)
						{
							if(hit.transform.gameObject == downXylophones[i])
							{
								isInputUser = false;
								ActiveDialog( (SCENE_TYPE)(((int)SCENE_TYPE.Success02_01)+i) , 0.1f );
								break;
							}
						}
						
						if(i == downXylophones.Length)
						{	
							ActiveDialog( (SCENE_TYPE)((int)UnityEngine.Random.Range(((int)SCENE_TYPE.Fail01),((int)SCENE_TYPE.Wait01))) );
						}
					}
				}
			}
		}
	}
	
	
	private	void	SetUpAndDown(bool isFirst)
	{
		// After the first success SuccessCount is 1 and the lower row is asked; from the second
		// success on the row is chosen at random.
		if(isFirst == false) SuccessCount++;
		
		switch(SuccessCount)
		{
		case 0:
			isUp = true;
			break;
		case 1:
			isUp = false;
			break;
		default:
			if(UnityEngine.Random.Range(0,2)==0)
			{
				isUp = true;
			}
			else
			{
				isUp = false;
			}
			break;
		}
		
		// The game ends after the seventh success.
		if(SuccessCount == SUCCESS_MAX)
		{
			ActiveDialog( SCENE_TYPE.GameEnd, 1f );
		}
		else
		{
			if(isUp == true)
			{
				ActiveDialog( SCENE_TYPE.Question01, 1f );
			}
			else
			{
				ActiveDialog( SCENE_TYPE.Question02, 1f );
			}
		}

	}
	
	/// <summary>
	/// Reads isUp after the 0.9 s delay, so the note follows the row current then; index is the bar
	/// position 0 to 7 and a null prefab slot is skipped.
	/// </summary>
	IEnumerator AcitveEffectNote(float delay, int index)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log("ActiveEffectNote isUp="+isUp +" index="+index);
		if(isUp == true)
		{
			if(effectUpNotes[index] != null)
			{
				GameObject	noteEffect = Instantiate(effectUpNotes[index]) as GameObject;
				noteEffect.SetActive(true);
			}
		}
		else
		{
			if(effectDownNotes[index] != null)
			{
				GameObject	noteEffect = Instantiate(effectDownNotes[index]) as GameObject;
				noteEffect.SetActive(true);
			}
		}
	}
	
	
	/// <summary>
	/// Plays the upper-row hint animation for 0.7 s, then the lower-row one for 0.7 s, then shows
	/// the hand hint.
	/// </summary>
	IEnumerator ActiveWaitUpAndDown()
	{	
		if(effectUpWait != null)
		{
			if(!effectUpWait.activeSelf) effectUpWait.SetActive(true);
			
			effectUpWait.GetComponent<Animation>().Play("enable_fx_01");
		}
		
		yield return new WaitForSeconds(0.7f);
		
		if(effectUpWait != null)
		{
			effectUpWait.GetComponent<Animation>().Stop("enable_fx_01");
		}
		
		if(effectDownWait != null)
		{
			if(!effectDownWait.activeSelf) effectDownWait.SetActive(true);
			
			effectDownWait.GetComponent<Animation>().Play("enable_fx_01");
		}
		
		yield return new WaitForSeconds(0.7f);
		
		if(effectDownWait != null)
		{
			effectDownWait.GetComponent<Animation>().Stop("enable_fx_01");
		}
		
		StartCoroutine(ActiveEffHand_Touch(0f));
	}
	/// <summary>
	/// Each effect is hidden only if its animation is playing at the time; one already stopped by
	/// ActiveWaitUpAndDown stays active.
	/// </summary>
	private void DeActiveWaitUpAndDown()
	{
		if(effectUpWait != null && effectUpWait.GetComponent<Animation>().IsPlaying("enable_fx_01"))
		{
			effectUpWait.GetComponent<Animation>().Stop("enable_fx_01");
			
			if(effectUpWait.activeSelf) effectUpWait.SetActive(false);
		}
		
		if(effectDownWait != null && effectDownWait.GetComponent<Animation>().IsPlaying("enable_fx_01"))
		{
			effectDownWait.GetComponent<Animation>().Stop("enable_fx_01");
			
			if(effectDownWait.activeSelf) effectDownWait.SetActive(false);
		}
	}
	
	private	void	ResetWaitTime()
	{
		waitTime = 0f;
	}

	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log("EffHandTouch Enable");
			
		if(EffHandTouch != null)
		{
			EffHandTouch.SetActive(true);
		}
	}
	
	public void DeActiveEffHand_Touch()
	{
		if(EffHandTouch != null && EffHandTouch.activeSelf==true)
		{
			Debug.Log("EffHandTouch Disable");
			EffHandTouch.SetActive(false);
		}
	}
	
	private void ActiveDialog( SCENE_TYPE type, float delayTime )
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	/// <summary>
	/// The two-argument ActiveDialog defers to this coroutine, so delayed scene changes happen
	/// later and several can be pending at once.
	/// </summary>
	IEnumerator ActiveWaitingDialog( SCENE_TYPE type, float delayTime )
	{
		yield return new WaitForSeconds(delayTime);
		
		ActiveDialog(type);
	}
	public void ActiveDialog( SCENE_TYPE type )
	{
		Debug.Log("ActiveDialog type="+type);
		
		// Every call restarts the idle countdown, which is switched back on at the end whatever
		// the type.
		isStart_WaitTime = false;
		waitTime = 0f;
		
		switch(type)
		{
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
		case SCENE_TYPE.Start03:
		case SCENE_TYPE.Start04:			
			DialogData[((int)type)].SetActive(true);
			
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
			DialogData[((int)type)].SetActive(true);
			
			isActiveStart = false;
			sceneType = type;
			
			break;
		
		case SCENE_TYPE.Success01_01:
		case SCENE_TYPE.Success01_02:
		case SCENE_TYPE.Success01_03:
		case SCENE_TYPE.Success01_04:
		case SCENE_TYPE.Success01_05:
		case SCENE_TYPE.Success01_06:
		case SCENE_TYPE.Success01_07:
		case SCENE_TYPE.Success01_08:
			DialogData[((int)type)].SetActive(true);
			StartCoroutine(AcitveEffectNote(0.9f , ((int)type-((int)SCENE_TYPE.Success01_01))));
			
			isActiveStart = false;
			sceneType = type;
			break;
		
		case SCENE_TYPE.Success02_01:
		case SCENE_TYPE.Success02_02:
		case SCENE_TYPE.Success02_03:
		case SCENE_TYPE.Success02_04:
		case SCENE_TYPE.Success02_05:
		case SCENE_TYPE.Success02_06:
		case SCENE_TYPE.Success02_07:
		case SCENE_TYPE.Success02_08:
			DialogData[((int)type)].SetActive(true);
			StartCoroutine(AcitveEffectNote(0.9f , ((int)type-((int)SCENE_TYPE.Success02_01))));
			
			isActiveStart = false;
			sceneType = type;
			break;
		
		
			
		case SCENE_TYPE.Fail01 :
		case SCENE_TYPE.Fail02 :
			// Fail leaves sceneType unchanged, so the current question dialog is shown again after
			// 1.5 s, which reopens input once it is deactivated. The shake message is sent without
			// requiring a receiver.
			isInputUser = false;
			xylophone.SendMessage("ActionStartShaker", SendMessageOptions.DontRequireReceiver);
			
			DialogData[((int)type)].SetActive(true);
			
			ActiveDialog( sceneType, 1.5f );
			
			break;
		
		case SCENE_TYPE.Wait01:
			// Wait01 does not change sceneType, so the question stays current and input stays
			// enabled during the hint.
			StartCoroutine(ActiveWaitUpAndDown());
			DialogData[((int)type)].SetActive(true);
			break;
		
		case SCENE_TYPE.GameEnd :
			// sceneType becomes TheEnd while the GameEnd dialog (index 27) is shown, which stops
			// Update and FixedUpdate from acting further.
			sceneType = SCENE_TYPE.TheEnd;
			
			DialogData[((int)type)].SetActive(true);
			break;
			
			
		case SCENE_TYPE.TheEnd:
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
		case SCENE_TYPE.Non :
			
			break;
		}
		
		isStart_WaitTime = true;
	}
}
