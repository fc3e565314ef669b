/*
 * Runs a three-choice hand game whose outcomes are fixed in advance: SetGawiBawiBo fills
 * gawibawiboIndexes with one win, draw or loss per round, and the player's pick only decides which
 * hand the opponent shows. Scenes advance in a loop. ActiveDialog opens the dialog for a
 * SCENE_TYPE and records it in sceneType, and Update waits until that dialog object is deactivated
 * elsewhere before moving on. ShowUIPanel, ShowWaitEffect and CheckTouchInput allow a single touch
 * per round. ResultGawiBawiBo shows both hands and the result, MoveActors reacts to it, and the
 * game ends after COUNT_MAX rounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GameController_e108_w2_game2 : MonoBehaviour
{
	private float waitTime;
	private bool isStart_WaitTime = false;

	private bool isInputUser;
	
	private	int SuccessCount;
	/// <summary>
	/// False while the current scene's dialog is open and not yet handled; Update sets it back to
	/// true as soon as it reacts to the dialog closing, so each close advances the flow only once.
	/// </summary>
	private bool isActiveStart = true;
	
	private RaycastHit hit;
	private RaycastHit hit2;
	
	public enum SCENE_TYPE
	{
		Start01,
		Question01,
		Question02,
		Success01,
		Fail01,
		Same01,
		Wait01,
		
		GameEnd,
		TheEnd,
		
		Non
	};
	
	
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	/// <summary>
	/// Overwritten in SetGawiBawiBo as SUCCESS_MAX + 2*FAIL_MAX + SAME_MAX, so the Inspector value
	/// has no effect; it is the number of rounds played.
	/// </summary>
	public int COUNT_MAX = 10;
	public int SUCCESS_MAX = 5;
	public int FAIL_MAX = 2;
	public int SAME_MAX = 1;
	
	
	private int NON_INDEX = -99;
	
	private const float NEXT_WAITTIME = 10f;
	private const float SCALE_RATE = 1.1f;
	
	
	/// <summary>
	/// Indexed by (int)SCENE_TYPE, so entries must follow the enum order, from Start01 at 0 through
	/// GameEnd at 7.
	/// </summary>
	public GameObject[] DialogData;
	
	public Camera GameCamera;
	public Camera GameCamera2D;
	
	public GameObject EffHandTouch;
	
	public AudioSource sndFail;
	public AudioSource sndClick;
	public AudioSource sndShowUIPanel;
	public AudioSource sndWin;
	public AudioSource sndLose;
	public AudioSource sndSame;
	
	// Character
	public GameObject[] Actors;
	public GameObject effWin;
	public GameObject effLose;
	public GameObject effSame;
	public GameObject effResultAppear;
	
	public GameObject UIPanel;
	public float moveGapPanel = 0.2f;
	
	public GameObject[] GawiBawiBo;
	public GameObject[] GawiBawiBo_Create;
	/// <summary>
	/// Planned outcome per round, read at SuccessCount: 1 means the player wins, 0 a draw, -1 the
	/// player loses.
	/// </summary>
	public int[] gawibawiboIndexes;
	
	public Transform targetPointPc;
	public Transform targetPointNpc;
	
	
	
	private bool isMove = false;
	private int nowSelectIndex;
	private int nowNpcIndex;
	
	private GameObject resultPc;
	private GameObject resultNpc;
	
	
	
	void Start()
	{
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		nowSelectIndex = NON_INDEX;
		SuccessCount = 0;
		
		
		SetGawiBawiBo();
		
		ActiveDialog(SCENE_TYPE.Start01, 0.1f);
	}
	
	
	float breakTime = 0;
	
	
	/// <summary>
	/// Draws distinct random rounds for draws and losses and marks every other round as a win. With
	/// the defaults 5, 2 and 1 there are 10 rounds: one draw in rounds 3 to 8, two losses in rounds
	/// 2 to 5 that avoid the draw, and seven wins; rounds 0 and 1 are always wins.
	/// </summary>
	private void SetGawiBawiBo()
	{
		COUNT_MAX = SUCCESS_MAX + (FAIL_MAX * 2) + SAME_MAX;
		
		gawibawiboIndexes = new int[COUNT_MAX];
		
		int[] sames = new int[SAME_MAX];
		int[] fails = new int[FAIL_MAX];
		
		int ranNum = 0;
		bool isSA = false;
		
		breakTime = 0f;
		
		
		for (int i=0; i<SAME_MAX; i++)
		{
			isSA = false;
			
			do
			{
				// The int overload of Random.Range excludes the upper bound, so draws fall in 3 to
				// COUNT_MAX-2.
				ranNum = UnityEngine.Random.Range( 3, COUNT_MAX-1);
				
				
				if (i > 0)
				{
					int j=0;
					for (j=0; j<i; j++)
					{
						if (sames[j] == ranNum)
						{
							break;
						}
					}
					
					if (i == j)
					{
						isSA = true;
					}
					
					
					
					// Each retry adds the frame's deltaTime; once the sum reaches 5 the method
					// returns before any slot is filled.
					if ( (breakTime += Time.deltaTime) >= 5f )
					{
						Debug.Log("Do...While :: Infinite Loop.....End!!---1");
						return;
					}
				}
				else
				{
					isSA = true;
				}
				
				
			}while(isSA != true);
			
			sames[i] = ranNum;
		}
		
		
		
		breakTime = 0f;
		
		
		
		for (int i=0; i<FAIL_MAX; i++)
		{
			isSA = false;
			
			do
			{
				// Losses fall in 2 to COUNT_MAX-5 and must differ from earlier losses and from
				// every draw round.
				ranNum = UnityEngine.Random.Range( 2, COUNT_MAX-4);
				
				int j=0;
				for (j=0; j<i; j++)
				{
					if (fails[j] == ranNum)
					{
						break;
					}
				}
				
				if (i == j)
				{
					
					int k=0;
					for (k=0; k<sames.Length; k++)
					{
						if (sames[k] == ranNum)
						{
							break;
						}
					}
					
					
					if (k == sames.Length)
					{
						isSA = true;
					}
					
					
					
				}
				
				
				if ( (breakTime += Time.deltaTime) >= 5f )
				{
					Debug.Log("Do...While :: Infinite Loop.....End!!---2");
					return;
				}
				
				
			}while(isSA != true);
			
			fails[i] = ranNum;
		}
		
		
		// Every slot is first marked unset, so the last pass can tell untouched rounds from draws
		// and losses.
		for (int i=0; i<gawibawiboIndexes.Length; i++)
		{
			gawibawiboIndexes[i] = NON_INDEX;
		}
		
		
		for (int i=0; i<sames.Length; i++)
		{
			gawibawiboIndexes[ sames[i] ] = 0;
		}
		
		for (int i=0; i<fails.Length; i++)
		{
			gawibawiboIndexes[ fails[i] ] = -1;
		}
		
		
		// Any round not chosen as a draw or loss becomes a win.
		for (int i=0; i<gawibawiboIndexes.Length; i++)
		{
			if (gawibawiboIndexes[i] == NON_INDEX)
			{
				gawibawiboIndexes[i] = 1;
			}
		}
	}
	
	
	void Update()
	{
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		
		// Each case fires once after its dialog has closed: Start01 and Question01 lead to
		// Question02, Question02 raises the choice panel, and the three result scenes pass 1, -1
		// or 0 to MoveActors.
		switch(sceneType)
		{
		case SCENE_TYPE.Start01:
			if (isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				ActiveDialog(SCENE_TYPE.Question02, 0.1f);
			}
			break;
		case SCENE_TYPE.Question01:
			if (isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				ActiveDialog(SCENE_TYPE.Question02, 0.1f);
			}
			break;
		case SCENE_TYPE.Question02:
			if (isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				ShowUIPanel(true);
			}
			break;
		case SCENE_TYPE.Success01:
			if (isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				effWin.SetActive(false);
				
				MoveActors(1);
			}
			break;
		case SCENE_TYPE.Fail01:
			if (isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				effLose.SetActive(false);
				
				MoveActors(-1);
			}
			break;
		case SCENE_TYPE.Same01:
			if (isActiveStart == false && this.DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				MoveActors(0);
			}
			break;
		}
		
		
		// Touch is polled every frame but only acts while ShowWaitEffect has set isInputUser.
		CheckTouchInput();
	}
	
	
	private void FixedUpdate()
	{
		//wait 
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}
			
		
		// Idle timer: it counts only while isStart_WaitTime is set, and every ActiveDialog call
		// resets it, so Wait01 appears after 10 seconds in Question01 and again every 10 seconds
		// after that.
		if (isStart_WaitTime == true)
		{
			waitTime += Time.fixedDeltaTime;
			
			if (waitTime >= NEXT_WAITTIME)
			{
				switch(sceneType)
				{
				case SCENE_TYPE.Question01:
				{
					this.ActiveDialog(SCENE_TYPE.Wait01);
				}
				break;
				}
				
				waitTime = 0;
			}
		}
	}
	
	
	
	private void CheckTouchInput()
	{
		if (isInputUser == false)
		{
			return;
		}
		
		
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = GameCamera2D.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit))
			{
				// Hits are ignored while the game is paused.
				if (Time.timeScale == 0)
				{
					return;
				}
				
				Debug.Log("CheckTouchInput :: Ray hit object=" + hit.transform.gameObject);
				
				
				
				if (hit.transform.gameObject.CompareTag("TargetPoint"))
				{
					ShowWaitEffect(false);
					
					
					// Reset before matching, so a tagged object that is not one of the hands
					// leaves the index at NON_INDEX.
					nowSelectIndex = NON_INDEX;
					
					for(int i=0; i<GawiBawiBo.Length; i++)
					{
						if (hit.transform.gameObject == GawiBawiBo[i])
						{
							nowSelectIndex = i;
						}
					}
					
					
					
					if (nowSelectIndex != NON_INDEX)
					{
						// The opponent's hand comes from the planned outcome: on a win round it
						// gets the next index, wrapping 2 to 0; on a loss the previous index,
						// wrapping 0 to 2; on a draw the same index. Example: picking 1 gives 2, 0
						// or 1 respectively.
						switch( gawibawiboIndexes[ SuccessCount ] )
						{
						case  1:
							if (nowSelectIndex == 2)
							{
								nowNpcIndex = 0;
							}
							else
							{
								nowNpcIndex = nowSelectIndex + 1;
							}
							break;
						case  0:
							nowNpcIndex = nowSelectIndex;
							break;
						case -1:
							if (nowSelectIndex == 0)
							{
								nowNpcIndex = 2; 
							}
							else
							{
								nowNpcIndex = nowSelectIndex - 1;
							}
							break;
						}
						
						// ShowWaitEffect(false) has already switched input off, so one touch
						// yields one result.
						StartCoroutine(ResultGawiBawiBo());
					}
					else
					{
						Debug.Log("TagetPoint is not Same Result.............");
					}
					
					
				}
			}
		}
	}
	
	
	
	
	
	
	
	
	private void ShowUIPanel(bool isShow)
	{
		if (isShow)
		{
			sndShowUIPanel.Play();
			
			// Moves the panel up by moveGapPanel from its current position over 0.5 s; iTween then
			// calls OnCompleteShowUIPanel on this object, which enables input.
			iTween.MoveTo(UIPanel, iTween.Hash("y",(UIPanel.transform.position.y + moveGapPanel),"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","OnCompleteShowUIPanel","oncompletetarget",this.gameObject));
		}
		else
		{
			// The hide path moves the panel down by the same gap and has no callback.
			iTween.MoveTo(UIPanel, iTween.Hash("y",(UIPanel.transform.position.y - moveGapPanel),"time",0.5f,"easetype",iTween.EaseType.linear));
		}
		
	}
	
	private void OnCompleteShowUIPanel()
	{
		ShowWaitEffect(true);
	}
	
	
	private void ShowWaitEffect(bool isShow)
	{
		for (int i=0; i<GawiBawiBo.Length; i++)
		{
			// Child 0 of each hand object is switched together with input, so every hand needs at
			// least one child.
			GawiBawiBo[i].transform.GetChild(0).gameObject.SetActive(isShow);
		}
		
		if (isShow == true)
		{
			StartCoroutine( ActiveEffHand_Touch(0.01f) );
			isInputUser = true;
		}
		else
		{
			DeActiveEffHand_Touch();
			isInputUser = false;
			
			// Hiding also slides the panel back down, so a touch closes the panel.
			ShowUIPanel(isShow);
		}
		
		
	}
	
	
	
	
	#region "CHARACTER ACTION"
	/// <summary>
	/// Plays one round: the effect appears at about 0.01 s, both hands at 0.51 s, the result dialog
	/// 0.1 s later and the sound at 0.71 s; then SuccessCount moves on to the next planned round.
	/// </summary>
	private IEnumerator ResultGawiBawiBo()
	{
		yield return new WaitForSeconds(0.01f);
		
		(Instantiate(effResultAppear) as GameObject).SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		resultPc = Instantiate(GawiBawiBo_Create[nowSelectIndex], targetPointPc.position, targetPointPc.rotation) as GameObject;
		resultPc.transform.localScale = GawiBawiBo_Create[nowSelectIndex].transform.localScale;
		resultPc.SetActive(true);
		
		resultNpc = Instantiate(GawiBawiBo_Create[nowNpcIndex], targetPointNpc.position, targetPointNpc.rotation) as GameObject;
		resultNpc.transform.localScale = GawiBawiBo_Create[nowNpcIndex].transform.localScale;
		resultNpc.SetActive(true);
		
		
		
		switch( gawibawiboIndexes[ SuccessCount ] )
		{
		case  1:
			ActiveDialog(SCENE_TYPE.Success01, 0.1f);
			
			// ActionStart goes to the winning hand's object; with DontRequireReceiver, an object
			// without that method raises no error.
			resultPc.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			break;
		case  0:
			ActiveDialog(SCENE_TYPE.Same01, 0.1f);
			break;
		case -1:
			ActiveDialog(SCENE_TYPE.Fail01, 0.1f);
			
			resultNpc.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			break;
		}
		
		
		yield return new WaitForSeconds(0.2f);
		
		
		switch( gawibawiboIndexes[ SuccessCount ] )
		{
		case  1:
			sndWin.Play();
			break;
		case  0:
			sndSame.Play();
			break;
		case -1:
			sndLose.Play();
			break;
		}
		
		
		
		// Counts every round played, not only wins; both switches above read it before this
		// increment.
		SuccessCount++;
	}
	
	
	/// <summary>
	/// Runs once the result dialog has closed: every Actor gets ActiveActionStart with true on a
	/// win and false on a loss, nothing happens on a draw, and the next dialog opens after 1.3 s.
	/// </summary>
	private void MoveActors(int UpAndDown)
	{
		switch(UpAndDown)
		{
		case 1:
			for (int i=0; i<Actors.Length; i++)
			{
				Actors[i].GetComponent<ActiveAction_e108_w2>().ActiveActionStart(0.01f, true);
			}
			break;
		case -1:
			for (int i=0; i<Actors.Length; i++)
			{
				Actors[i].GetComponent<ActiveAction_e108_w2>().ActiveActionStart(0.01f, false);
			}
			break;
		case 0:
			break;
		default:
			break;
		}
		
		
		// SuccessCount has already been incremented, so after the last of COUNT_MAX rounds this
		// opens the end dialog.
		if (SuccessCount == COUNT_MAX)
		{
			ActiveDialog(SCENE_TYPE.GameEnd, 1.3f);
		}
		else
		{
			// Range(1, 3) returns 1 or 2, which cast to Question01 or Question02.
			int ranDiaNum = UnityEngine.Random.Range(1, 3);
			
			ActiveDialog( (SCENE_TYPE)ranDiaNum, 1.3f);
		}		
	}
	
	#endregion
	
	
	
	
	
	
	#region "ACTIVE Common func"
	
	
	private void ResetWaitTime()
	{
		waitTime = 0;	
	}
	
	
	private IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log("EffHandTouch Enable");
		
		if (EffHandTouch != null)
		{
			EffHandTouch.SetActive(true);
		}
	}
	
	public void DeActiveEffHand_Touch()
	{
		if (EffHandTouch != null && EffHandTouch.activeSelf == true)
		{
			Debug.Log("EffHandTouch Disable");
			
			EffHandTouch.SetActive(false);
		}
	}

	
	/// <summary>
	/// Returns at once; the coroutine opens the dialog after delayTime seconds.
	/// </summary>
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		
		this.ActiveDialog(type);
	}
	
	
	
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type=" + type);
		
		// The idle timer is stopped and cleared while the scene changes and restarted at the end,
		// so every dialog begins a fresh 10-second window.
		isStart_WaitTime = false;
		waitTime = 0;
		
		switch(type)
		{
		case SCENE_TYPE.Start01:
			
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			
			sceneType = type;
			
			break;
			
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
			
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			
			sceneType = type;
			
			break;
			
		case SCENE_TYPE.Success01:
			
			effWin.SetActive(true);
			
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			
			sceneType = type;
			
			break;
			
		case SCENE_TYPE.Fail01:
			
			effLose.SetActive(true);
			
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			
			sceneType = type;
			
			break;
			
		case SCENE_TYPE.Same01:
			
			this.DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			
			sceneType = type;
			
			break;
			
		// Wait01 shows its dialog without touching sceneType or isActiveStart, so the current
		// scene keeps waiting for its own dialog.
		case SCENE_TYPE.Wait01:
			
			this.DialogData[(int)type].SetActive(true);
			
			break;
			
		case SCENE_TYPE.GameEnd:
			
			// sceneType goes straight to TheEnd, which makes Update and FixedUpdate return early
			// from then on; the dialog shown is still the GameEnd entry.
			sceneType = SCENE_TYPE.TheEnd;
			
			this.DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.TheEnd:
			
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			
			break;
			
		case SCENE_TYPE.Non:
			
			
			
			break;
			
		}
		
		
		
		// This is also set after GameEnd, but Update clears it again on the next frame.
		isStart_WaitTime = true;
	}
	#endregion
	
	
	
}
