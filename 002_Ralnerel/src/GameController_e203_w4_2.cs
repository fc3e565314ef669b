/*
 * Runs the drag-and-drop train game. DragAction_e203_w4_2 items call ClearTrain_ToBlock on a
 * correct drop and AcitveFailScene on a wrong one, and they read isInputUser, isWait_EffectAction
 * and nowTrainNumber. targetCount and TRAIN_LENGHT decide when a train counts as found. Some drops
 * on train 1 add to the counts of trains 2 and 3, and AcitveFailScene lowers counts again. Every
 * ClearTrain_ToBlock call ends by raising nowTrainNumber and queuing the matching Scene dialog,
 * and Update re-enables touch when a Scene01-03 dialog closes.
 */
using UnityEngine;
using System.Collections;

public class GameController_e203_w4_2 : MonoBehaviour
{
	// Scene Type
	public enum SCENE_TYPE
	{
		Scene01		= 0,
		Scene02		= 1,
		Scene03		= 2,
		Scene04		= 3,
		Fail		= 4,
		Gimmick1	= 5,
		Gimmick2	= 6,
		Wait01		= 7,
		SceneEnd	= 8,
		TheEnd		= 9,
		Non			= 10,
	};
	
	
	public	GameObject EffHand;
	public	GameObject[] DialogData;
	
	public	SCENE_TYPE sceneType;
	public	GameObject[] Trains;
	public	GameObject[] TrainsLadyBug;
	public	GameObject[] LadybugEnableObjects;
	public	Transform[] ladybugRandomPos;
	public	GameObject[] LastLadybugPos;
	
	
	private bool[] isFind;
	
	private bool isStart_WaitTime;
	public	bool isWait_EffectAction;
	private float waitTime;
	
	private int ladybugCount;
	private readonly int[] LADYBUG_POSITION			= 		{0, 0, 1, 1};
	/// <summary>
	/// Offset added to LastLadybugPos[4]'s local position to form the ladybug's end point in
	/// WaitClearScene.
	/// </summary>
	private readonly Vector3 TARGET_LADDYPOSITION	= 		new Vector3(0.3f, 0.0f, 0.12f);
	
	
	public	bool isInputUser;
	private bool isEndScene;
	
	/// <summary>
	/// Drops needed per train, compared with targetCount right after each increment.
	/// </summary>
	private readonly int[] TRAIN_LENGHT				= 		{1, 2, 2, 1};
	
	public	GameObject itemI; // From Heaven
	public	GameObject itemJ; // From the Sea
	public	GameObject itemK; // On the mountain
	public	GameObject itemL; // Under the Ground
	
	public 	AudioSource sndSceneClear;
	public	GameObject sceneClear;
	public 	AudioSource sndFriday;
	public 	AudioSource sndMonday;
	public 	AudioSource sndSaturday;
	public 	AudioSource sndSunday;
	public 	AudioSource sndSeptember;
	public 	AudioSource sndAugust;
	public 	AudioSource sndApril;
	public 	AudioSource sndMarch;
	public 	AudioSource sndClick;
	
	Vector3 handStartPosition			= Vector3.zero;
	Vector3 handGapPosition				= new Vector3(0.65f, 0.89f, -0.59f);
	
	public	int nowTrainNumber;
	
	private int[] targetCount;
	private int[] itemIndex;
	private int nowIndex;
	private int index;
	private int clearTrainNumber;
	
	
	
	// Use this for initialization
	void Start()
	{
		handStartPosition				= EffHand.transform.position;
		
		sceneType						= SCENE_TYPE.Scene01;
		isInputUser 					= false;
		isStart_WaitTime 				= false;
		isWait_EffectAction				= false;
		isEndScene 						= false;
		
		ladybugCount					= 0;
		waitTime 						= 0.0f;
		nowTrainNumber 					= 0;
		
		// Starting counts per train, compared after increment with TRAIN_LENGHT. Example: train 0
		// starts at 0 and needs 1, so its first drop matches.
		targetCount 					= new int[]	{0, 3, 2, 2};
		isFind							= new bool[]{false, false, false, false};
		
		StartCoroutine(ActiveTouch(4.5f));
	}
	
	
	
	
	void Update()
	{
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
					StartCoroutine(ActiveTouch(0.1f));
				}
				break;
			}
		}
	}
	
	void FixedUpdate()
	{
		// After the end dialog, both the idle timer and the item pulse stay off.
		if (sceneType == SCENE_TYPE.SceneEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime 			= false;
			isWait_EffectAction			= false;
			return;
		}
		
		if (isStart_WaitTime)
		{
			waitTime 					+= Time.fixedDeltaTime;
			// After ten idle seconds the items start pulsing and Wait01 opens. ActiveDialog resets
			// waitTime and restarts the timer, so this repeats every ten seconds. Within this
			// class, isWait_EffectAction is cleared only at the end or in WaitClearScene.
			if (waitTime >= 10.0f)
			{
				isWait_EffectAction		= true;
				ActiveDialog(SCENE_TYPE.Wait01);
			}
		}
	}
	
	// 허물벗기
	private void ClearScene()
	{
		sceneClear.SetActive(true);
		sndSceneClear.Play();
		ActiveDialog(SCENE_TYPE.SceneEnd, 1.0f);
	}
	
	public IEnumerator WaitClearScene()
	{
		// nowTrainNumber is copied before the first yield because ClearTrain_ToBlock raises it
		// right after starting this coroutine. The copy keeps the cleared train's index (3 when
		// started there) for the whole sequence.
		clearTrainNumber				= nowTrainNumber;
		yield return new WaitForSeconds(3.0f);
		
		// Three seconds later the train's ladybug appears and moves over 2 s to LastLadybugPos[4]
		// plus the offset, so LastLadybugPos needs at least five entries. FadeOut swaps the train
		// 2.5 s later, and SceneEnd opens without restarting the idle timer.
		TrainsLadyBug[clearTrainNumber].SetActive(true);
		
		// LadyBug 이동
		iTween.MoveTo(LastLadybugPos[clearTrainNumber], iTween.Hash("position", LastLadybugPos[4].transform.localPosition + TARGET_LADDYPOSITION,
																  "easetype", iTween.EaseType.linear, "time", 2.0f));
		
		StartCoroutine(FadeOut(2.5f));
		
		isWait_EffectAction				= false;
		isStart_WaitTime				= false;
		ActiveDialog(SCENE_TYPE.SceneEnd);
		sndSaturday.Play();
		
	}
	
	private IEnumerator FadeOut(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		// Only train 3 brings in Trains[4] when it is hidden, so Trains needs five entries.
		if (clearTrainNumber == 3)
			Trains[4].SetActive(true);
		
		Trains[clearTrainNumber].SetActive(false);
	}
	
	// Train별 무당벌레 위치 랜덤 지정
	public void ShuffleLadyBugPosition(int trainNo)
	{
		int randomIndex					= 0;
		// This draws until it finds a slot not yet taken, so a free slot must remain or the call
		// never returns. isFind has four entries, so ladybugRandomPos must not be longer than
		// four.
		do
		{
			randomIndex					= Random.Range(0, ladybugRandomPos.Length);
		} while (isFind[randomIndex]);
		
		isFind[randomIndex]				= true;
		
		Debug.Log("ShuffleLadyBugPosition :: trainNo=" + trainNo + " Rand Pos Number=" + randomIndex);
		LadybugEnableObjects[trainNo].transform.position		= ladybugRandomPos[randomIndex].position;
		
		// ladybugCount wraps from 4 back to 0.
		ladybugCount++;
		if (ladybugCount == 4)
			ladybugCount				= 0;
	}
	
	// FixedUpdate 기다림 false
	public void EndWaitTime()
	{
		// Resetting the count delays the next Wait01 prompt by a full ten seconds.
		waitTime						= 0.0f;
	}
	
	// 트레인 클리어 체크
	public void ClearTrain_ToBlock(int blockNo)
	{
		waitTime						= 0.0f;
		
		// Example: the first correct drop on train 0 raises targetCount[0] from 0 to 1, which
		// equals TRAIN_LENGHT[0]. The inner test moves nowTrainNumber to 1, and case 1 does
		// nothing. The tail below then raises it to 2 and queues Scene03 (value 2) after 1 s.
		if (++targetCount[nowTrainNumber] == TRAIN_LENGHT[nowTrainNumber])
		{
			Debug.Log("ClearTrain_ToBlock ::  NowTrain Find=" + (nowTrainNumber+1));
			
			// 일번째 열차 마지막 블록 모두 찾았을때, FailScene를 막기 위함
			if (nowTrainNumber == 0 && targetCount[nowTrainNumber] == TRAIN_LENGHT[nowTrainNumber])
			{
				nowTrainNumber++;
			}
			
			Debug.Log("nowTrainNumber=" + nowTrainNumber);
			// A found train at number 3 starts WaitClearScene, and a number of 4 or more goes
			// straight to ClearScene.
			switch (nowTrainNumber)
			{
			case 0:
				ActiveDialog(SCENE_TYPE.Gimmick1, 1.0f);
				break;
			case 1:
				break;
			case 2:
				ActiveDialog(SCENE_TYPE.Gimmick2, 1.0f);
				break;
			case 3:
				ActiveDialog(SCENE_TYPE.Gimmick2, 1.0f);
				StartCoroutine(WaitClearScene());
				break;
			default:
				ClearScene();
				break;
			}
		}
		else
		{
			// The train is not yet found. On train 1, blocks 2 and 3 reveal an item and add one to
			// the count of train 3 or train 2. On train 2, itemI is revealed. Trains 0 and 3, and
			// other train-1 blocks, only allow input again. Gimmick1 then opens after 1 s.
			switch (nowTrainNumber)
			{
			case 0:
				isInputUser 			= true;
				return;
			case 1:
				switch (blockNo)
				{
				case 2:
					itemJ.SetActive(true);
					sndMonday.Play();
					targetCount[3]++;
					break;
					
				case 3:
					itemK.SetActive(true);
					sndSunday.Play();
					targetCount[2]++;
					break;
				default:
					isInputUser 		= true;
					break;
				}
				break;
			case 2:
				itemI.SetActive(true);
				sndFriday.Play();
				break;
			case 3:
				isInputUser 			= true;
				break;
			}
			
			ActiveDialog(SCENE_TYPE.Gimmick1, 1.0f);
		}
		
		waitTime						= 0.0f;
		// Both branches reach this tail, so every call moves to the next train and queues the
		// dialog whose value equals the new number. For example, 2 becomes 3, which is Scene04.
		nowTrainNumber++;
		
		ActiveDialog((SCENE_TYPE)nowTrainNumber, 1.0f);
	}
	
	// 오답엔진.
	public void AcitveFailScene(int blockNo)
	{
		// The caller passes the dragged item's index as blockNo. On train 1, items 2 and 3 hide
		// itemJ or itemK and remove the credit ClearTrain_ToBlock gave to train 3 or train 2. On
		// train 2, itemI is hidden. On train 3, targetCount[0] drops by one.
		waitTime						= 0.0f;
		ActiveDialog(SCENE_TYPE.Fail);
		
		switch (nowTrainNumber)
		{
		case 0:
			break;
		case 1:
			switch (blockNo)
			{
			case 2:
				itemJ.SetActive(false);
				targetCount[3] -= 1;
				break;
			case 3:
				itemK.SetActive(false);
				targetCount[2] -= 1;
				break;
			}
			break;
		case 2:
			itemI.SetActive(false);
			break;
		case 3:
			targetCount[0]--;
			break;
		}
	}
	
	
	
	
	#region Coroutine
	IEnumerator ActiveTouch(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		// The hand hint appears 0.08 s after input and the idle timer turn on.
		StartCoroutine(ActiveEffHand());
		isInputUser 			= true;
		isStart_WaitTime 		= true;
	}
	
	IEnumerator ActiveEffHand()
	{
		yield return new WaitForSeconds(0.08f);
		
		Debug.Log("EffHand Enable");
		EffHand.SetActive(true);
	}
	
	/// <summary>
	/// Puts the hand hint back at its Start position before hiding it.
	/// </summary>
	public void DeActiveEffHand()
	{
		if (EffHand.activeSelf)
		{
			Debug.Log("EffHand Disable");
			
			EffHand.transform.position = handStartPosition;
			EffHand.SetActive(false);
		}
	}
	
	private IEnumerator ActiveEnd()
	{
		yield return new WaitForSeconds(1.0f);
		
		DialogData[10].SetActive(true);
		Debug.Log("TheEnd - NextScene Loading....");
	}
	
	private IEnumerator WaitActiveDialog(SCENE_TYPE type, float delay)
	{
		yield return new WaitForSeconds(delay);
		
		// Scene dialogs arm isEndScene so Update can wait for them to close, though Update acts
		// only on Scene01-03.
		switch (type)
		{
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
		// Pauses and resets the idle timer and shows DialogData at the enum's value, so the array
		// must follow the enum order up to SceneEnd (8). SceneEnd moves sceneType to TheEnd and is
		// the only type that leaves the timer off.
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
		case SCENE_TYPE.Gimmick1:
		case SCENE_TYPE.Gimmick2:
		case SCENE_TYPE.Fail:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.Wait01:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.SceneEnd:
			DialogData[(int)type].SetActive(true);
			sceneType				= SCENE_TYPE.TheEnd;
			break;
		case SCENE_TYPE.TheEnd:
			break;
		case SCENE_TYPE.Non:
			break;
		}
		
		if (type != SCENE_TYPE.SceneEnd)
		{
			isStart_WaitTime 		= true;
		}
	}
}
