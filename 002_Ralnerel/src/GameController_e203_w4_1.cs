/*
 * Runs the leaf-tapping game, in which four trains are played in turn and dialogs indexed by
 * SCENE_TYPE are shown between them. DragAction_e203_w4_1 leaves read isInputUser and the shake
 * fields, and they call DeActiveEffHand, CheckMoveBug and ClearTrain_ToLeaf. An idle timer opens
 * Wait01 and picks leaves to shake after ten seconds. Clearing the lower-index half of a train's
 * leaves opens the next Scene dialog, and play resumes on the next train once that dialog closes.
 * After the fourth train the clear effect and the GameEnd dialog follow.
 */
using UnityEngine;
using System.Collections;

public class GameController_e203_w4_1 : MonoBehaviour
{
	// Scene Type
	public enum SCENE_TYPE
	{
		Scene00		= 0,	// Start Scene
		Scene01		= 1,	// Ligth Tunnel Train
		Scene02		= 2,	// Dark Soft Train
		Scene03		= 3,	// Bright Train
		Scene04		= 4,	// Fun Train
		
		Clear_half	= 5,	// Half Clear
		Gimmick01	= 6,
		Gimmick02	= 7,
		Wait01		= 8,
		GameEnd		= 9,
		TheEnd		= 10,
		Non			= 11,
	};
	
	
	
	public	GameObject EffHand;
	public	GameObject[] DialogData;
	
	public	GameObject[] Trains;
	public	GameObject[] Leaves;
	public	GameObject[] effectLeavesClear;
	
	public	SCENE_TYPE sceneType	= SCENE_TYPE.Non;
	
	public	AudioSource sndLeafClear;
	public 	AudioSource sndClearScene;

	public	GameObject effectClearScene;
	
	private bool isStart_WaitTime;
	private float waitTime;
	private	readonly float NEXT_WAITTIME = 10.0f;
	
	/// <summary>
	/// Leaf count per train, indexed by nowTrainNumber. Only four entries exist, so every read here
	/// needs nowTrainNumber below 4.
	/// </summary>
	private readonly int[] LEAVES_MAX	= {8, 8, 10, 10};
	private int leafCount;
	private	int	leafClearCount;
	
	private bool isEndScene;
	private bool[] isClearLeaves;
	/// <summary>
	/// This array is not allocated in this class, so it must hold at least MAX_SHAKE slots. A value
	/// of -1 marks an empty slot.
	/// </summary>
	public 	int[] leavesShakeNo;
	public	readonly int MAX_SHAKE		= 3;
	
	public	bool isInputUser;
	public	bool isWait_ShakeLeaves;
	public	bool isMoveLadyBug01;
	public	bool isMoveLadyBug02;
	
	Vector3 handStartPosition			= Vector3.zero;
	Vector3 handGapPosition				= new Vector3(0.65f, 0.89f, -0.59f);
	
	public	int nowTrainNumber;
	
	
	
	// Use this for initialization
	void Start()
	{
		handStartPosition				= EffHand.transform.position;
		
		sceneType						= SCENE_TYPE.Scene00;
		isInputUser 					= false;
		isStart_WaitTime 				= false;
		isWait_ShakeLeaves				= false;
		isMoveLadyBug01					= false;
		isMoveLadyBug02					= false;
		
		waitTime 						= 0.0f;
		leafCount						= 0;
		isEndScene 						= false;
		nowTrainNumber 					= 0;
		
		SetTrainLeaves();
		
		StartCoroutine(ActiveTouch(4.5f));
	}
	
	// Update is called once per frame
	void Update()
	{
		// isEndScene is armed when a Scene00-04 dialog opens, and this waits until that dialog
		// object is switched off elsewhere. For Scene01-03 it rebuilds the leaf flags for the new
		// nowTrainNumber and re-enables touch. Scene04 follows the fourth train, where
		// nowTrainNumber is 4 and SetTrainLeaves would index past LEAVES_MAX, so it goes to
		// ClearScene instead.
		if (isEndScene)
		{
			waitTime					= 0.0f;
			switch (sceneType)
			{
			case SCENE_TYPE.Scene01:
			case SCENE_TYPE.Scene02:
			case SCENE_TYPE.Scene03:
				if (!DialogData[(int)sceneType].activeSelf)
				{
					Debug.Log("===========End Scene = " + sceneType);
					isEndScene			= false;
					SetTrainLeaves();
					StartCoroutine(ActiveTouch(0.1f));
				}
				break;
			case SCENE_TYPE.Scene04:
				if (!DialogData[(int)sceneType].activeSelf)
				{
					Debug.Log("===========The End Scene = " + sceneType);
					isEndScene			= false;
					ClearScene();
				}
				break;
			}
		}
	}
	
	void FixedUpdate()
	{
		// Once the end dialog is up, the idle timer stays stopped.
		if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime 			= false;
			return;
		}
		
		if (isStart_WaitTime)
		{
			waitTime 					+= Time.fixedDeltaTime;
			// ActiveDialog(Wait01) resets waitTime and restarts the timer, so the prompt and the
			// shake repeat every ten seconds while no leaf is cleared.
			if (waitTime >= NEXT_WAITTIME)
			{
				ActiveDialog(SCENE_TYPE.Wait01);
				
				waitTime				= 0.0f;
				CheckShakeLeaves();
			}
		}
	}
	
	#region Set
	private void SetTrainLeaves()
	{
		// A fresh array is made per train, sized 8, 8, 10 or 10.
		isClearLeaves					= new bool[LEAVES_MAX[nowTrainNumber]];
		Debug.Log("SetTrainLeaves:: Set Flase count = " + isClearLeaves.Length);
		for (int i=0; i < isClearLeaves.Length; i++)
		{
			isClearLeaves[i]			= false;
		}
	}
	#endregion Set
	
	#region Wait
	private void CheckShakeLeaves()
	{
		int equel						= 0;
		int rand						= 0;
		int leavesClear					= 0;
		// leafClearCount counts every cleared leaf of this train, from either half. For example, 8
		// leaves with 6 cleared leaves 2.
		int leavesNotClear				= LEAVES_MAX[nowTrainNumber] - leafClearCount;
		
		for (int i=0; i < MAX_SHAKE; i++)
		{
			leavesShakeNo[i]			= -1;
		}
		
		// With more than three leaves left, three distinct uncleared indices are drawn by retrying
		// until a draw is neither cleared nor already picked. The loop ends because at least four
		// candidates exist.
		if (leavesNotClear > MAX_SHAKE)
		{
			for (int i=0; i < MAX_SHAKE; i++)
			{
				bool check 				= false;
				do
				{
					rand 				= Random.Range(0, LEAVES_MAX[nowTrainNumber]);
					if (!isClearLeaves[rand])
					{
						for (equel=0; equel < MAX_SHAKE; equel++)
						{
							if (rand == leavesShakeNo[equel])
							{
								break;
							}
						}
						
						if (equel == MAX_SHAKE)
						{
							check		= true;
						}
					}
				} while	(!check);
				
				leavesShakeNo[i]		= rand;
			}
		}
		else if (leavesNotClear > 0)
		{
			Debug.Log("CheckShakeLeaves ::  notClearCount=" + leavesNotClear);
			
			int j						= 0;
			for (int i=0; i < LEAVES_MAX[nowTrainNumber]; i++)
			{
				if (!isClearLeaves[i])
				{
					leavesShakeNo[j]	= i;
					Debug.Log("CheckShakeLeaves :: j=" + i);
					if (j++ == leavesNotClear)
						break;
				}
			}
		}
		
		// Leaves read this flag in FixedUpdate, and StopShakeLeaves clears it three seconds later.
		isWait_ShakeLeaves				= true;
		
		StartCoroutine(StopShakeLeaves());
	}
	#endregion Wait
	
	#region Clear
	private void ClearScene()
	{
		effectClearScene.SetActive(true);
		sndClearScene.Play();
		ActiveDialog(SCENE_TYPE.GameEnd, 1.0f);
	}
	
	public void CheckMoveBug(int trainNo, int leafNo)
	{
		// Raises the first or second ladybug flag when leaf 0 of train 0 or of train 2 is cleared.
		if (!isMoveLadyBug01 && trainNo == 0 && leafNo == 0)
		{
			isMoveLadyBug01				= true;
		}
		
		if (!isMoveLadyBug02 && trainNo == 2 && leafNo == 0)
		{
			isMoveLadyBug02				= true;
		}
	}
	
	public void ClearTrain_ToLeaf(int trainNo, int leafNo)
	{
		Debug.Log("ClearTrain_ToLeaf :: nowTrainNumber=" + nowTrainNumber +
			" trainNo=" + trainNo + " leafNo=" + leafNo);
		
		waitTime					= 0.0f;
		
		// A negative number comes from a ladybug. Random.Range with ints excludes its upper bound,
		// so this picks Gimmick01 or Gimmick02.
		if (leafNo < 0)
		{
			ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Gimmick01, (int)SCENE_TYPE.Wait01));
		}
		else
		{
			leafClearCount++;
			isClearLeaves[leafNo]	= true;
			
			// Up-Leaf
			if (leafNo < (LEAVES_MAX[nowTrainNumber] / 2))
			{
				leafCount++;
				// The second such leaf opens Clear_half. The train ends when leafCount reaches
				// half of LEAVES_MAX: 4 for trains 0-1 and 5 for trains 2-3, so case 4 does
				// nothing on 10-leaf trains. Input turns off and the next Scene dialog (sceneType
				// + 1) opens after 1 s. Update resumes play when that dialog closes.
				switch (leafCount)
				{
				case 2:
					ActiveDialog(SCENE_TYPE.Clear_half);
					break;
				case 4:
				case 5:
					if (leafCount == LEAVES_MAX[nowTrainNumber] / 2)
					{
						leafCount		= 0;
						leafClearCount	= 0;
						
						isInputUser		= false;
						
						Leaves[nowTrainNumber].SetActive(false);
						effectLeavesClear[nowTrainNumber].SetActive(true);
						sndLeafClear.Play();
						
						ActiveDialog((SCENE_TYPE)((int)sceneType+1), 1.0f);
						
						nowTrainNumber++;
					}
					break;
				}
			}
		}
	}
	#endregion Clear
	
	
	#region Coroutine
	private IEnumerator StopShakeLeaves()
	{
		yield return new WaitForSeconds(3.0f);
		
		isWait_ShakeLeaves		= false;
	}
	
	private IEnumerator ActiveTouch(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		StartCoroutine(ActiveEffHand(0.1f));
		isInputUser 			= true;
		isStart_WaitTime 		= true;
	}
	
	private IEnumerator ActiveEffHand(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Debug.Log("EffHand Enable");
		EffHand.SetActive(true);
	}
	
	/// <summary>
	/// Puts the hand hint back where Start found it before hiding it, so the next ActiveEffHand
	/// shows it from there.
	/// </summary>
	public void DeActiveEffHand()
	{
		if (EffHand.activeSelf)
		{
			Debug.Log("EffHand Disable");
			EffHand.transform.position				= handStartPosition;
			EffHand.SetActive(false);
		}
	}
	
	private IEnumerator ActiveEnd()
	{
		yield return new WaitForSeconds(1.0f);
		
		DialogData[(int)SCENE_TYPE.GameEnd].SetActive(true);
		Debug.Log("TheEnd - NextScene Loading....");
	}
	
	// Active Dialog
	private IEnumerator WaitActiveDialog(SCENE_TYPE type, float delay)
	{
		// Scene00-04 dialogs arm isEndScene, so Update can notice when they close. The dialog
		// itself is then shown by ActiveDialog(type).
		yield return new WaitForSeconds(delay);
		
		switch (type)
		{
		case SCENE_TYPE.Scene00:
		case SCENE_TYPE.Scene01:
		case SCENE_TYPE.Scene02:
		case SCENE_TYPE.Scene03:
		case SCENE_TYPE.Scene04:
			Debug.Log("===========Start Scene = " + type);
			isEndScene				= true;
			break;
		}
		
		ActiveDialog(type);
	}
	
	private void ActiveDialog(SCENE_TYPE type, float delay)
	{
		StartCoroutine(WaitActiveDialog(type, delay));
	}
	#endregion Coroutine
	
	// Active Dialog
	private void ActiveDialog(SCENE_TYPE type)
	{
		// Pauses and resets the idle timer, then shows DialogData at the enum's value, so that
		// array must follow the enum order up to GameEnd (9). GameEnd moves sceneType to TheEnd,
		// which FixedUpdate treats as finished. The timer restarts at the end for every type.
		Debug.Log("ActiveDialog type=" + type);
		
		isStart_WaitTime 			= false;
		waitTime 					= 0.0f;
		
		switch (type)
		{
		case SCENE_TYPE.Scene01:
		case SCENE_TYPE.Scene02:
		case SCENE_TYPE.Scene03:
		case SCENE_TYPE.Scene04:
			DialogData[(int)type].SetActive(true);
			sceneType				= type;
			break;
		case SCENE_TYPE.Clear_half:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.Gimmick01:
		case SCENE_TYPE.Gimmick02:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.Wait01:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.GameEnd:
			DialogData[(int)type].SetActive(true);
			sceneType				= SCENE_TYPE.TheEnd;
			break;
		case SCENE_TYPE.TheEnd:
			break;
		case SCENE_TYPE.Non:
			break;
		}
		
		isStart_WaitTime 			= true;
	}
}
