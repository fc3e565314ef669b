/*
 * Runs a step-by-step train-building sequence through dialog objects indexed by SCENE_TYPE.
 * ActiveDialog shows a dialog, may change sceneType, nowTrainNumber and the sliding UI guides, and
 * restarts a ten-second idle timer that FixedUpdate turns into the Wait01 dialog. Update watches
 * the Start and MoveIn dialogs and, once one is hidden, enables input. ClearTrain_ToBlock handles
 * each finished block: block 0 leads to block 1 of the same train, block 1 moves the train out and
 * brings in the next, and after the fourth train the clear scene leads to GameEnd.
 */
using UnityEngine;
using System.Collections;

public class GameController_e203_w4_2 : MonoBehaviour {

	/// <summary>
	/// Values double as DialogData indices and are offset by train number (Success_I, Fail_I,
	/// MoveIn_J, MoveOut_I), so the order matters; DialogData needs at least 23 entries to reach
	/// GameEnd.
	/// </summary>
	public enum SCENE_TYPE
	{
		Start = 0,
		Start2,
		Train2,
		
		Success_I,
		Success_J,
		Success_K,
		Success_L,

		Fail_I,
		Fail_J,
		Fail_K,
		Fail_L,

		Clear01,
		Clear02,
		Clear03,

		Wait01,

		MoveIn_J,
		MoveIn_K,
		MoveIn_L,

		MoveOut_I,
		MoveOut_J,
		MoveOut_K,
		MoveOut_L,

		GameEnd,
		TheEnd,
		Non

	}

	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	
	public GameObject EffHand;
	private Vector3 handStartPosition = Vector3.zero;
	public GameObject[] DialogData;
	public GameObject[] TrainBlocks;
	public GameObject[] TrainCheckBoxes;

	public GameObject[] UI_Guides;
	
	public GameObject[] effectClearTrains;
	public GameObject effectClearScene;
	public AudioSource sndClearScene;

	public AudioSource sndTrainMoveIn;
	public AudioSource sndTrainMoveOut;


	public bool isInputUser;
	public bool isWait_EffectAction;
	
	
	
	public int nowTrainNumber;

	private bool isEndScene;
	private bool isStart_WaitTime;
	private readonly float NEXT_WAITTIME = 10.0f;
	private float waitTime;



	// Use this for initialization
	void Start () {
		handStartPosition = EffHand.transform.position;

		isInputUser = false;
		isStart_WaitTime = false;
		isWait_EffectAction = false;
		waitTime = 0.0f;
		isEndScene = true;

		nowTrainNumber = 0;

		ActiveDialog(SCENE_TYPE.Start);
	}
	
	// Update is called once per frame
	void Update () {
		// isEndScene is true at start and set again by WaitActiveDialog before a MoveIn dialog, so
		// each watched dialog is handled once; waitTime is held at zero while waiting.
		if(isEndScene)
		{
			waitTime = 0.0f;

			switch(sceneType)
			{
			case SCENE_TYPE.Start:
				if(!DialogData [(int)sceneType].activeSelf)
				{	
					Debug.Log ("===========Start Scene = " + sceneType);
					isEndScene = false;
					StartCoroutine(ActiveEffHand(0.1f));
				}
				break;
				
			case SCENE_TYPE.MoveIn_J:
			case SCENE_TYPE.MoveIn_K:
			case SCENE_TYPE.MoveIn_L:
				if(!DialogData [(int)sceneType].activeSelf)
				{	
					Debug.Log ("===========End Scene = " + sceneType);
					isEndScene = false;
					StartCoroutine(ActiveTouch(0.1f));
				}
				break;
				
			}
		}
	}

	/// <summary>
	/// Idle timer: 10 seconds without an ActiveDialog or ClearTrain_ToBlock call shows Wait01, and
	/// since ActiveDialog restarts the timer this repeats every 10 seconds until the end scenes.
	/// </summary>
	void FixedUpdate()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		if(isStart_WaitTime)
		{
			waitTime += Time.fixedDeltaTime;
			if(waitTime >= NEXT_WAITTIME)
			{
				isWait_EffectAction = true;

				StartCoroutine(StopEffectAction());

				ActiveDialog(SCENE_TYPE.Wait01);
				waitTime = 0.0f;
			}
		}
	}
	

	IEnumerator ClearScene(float delay)
	{
		yield return new WaitForSeconds (delay);
		
		effectClearScene.SetActive(true);

		sndClearScene.Play();

		ActiveDialog(SCENE_TYPE.GameEnd,1.0f);
		
	}

	/// <summary>
	/// Only blockNo 0 and 1 have steps; it also indexes effectClearTrains, which is shown for one
	/// second.
	/// </summary>
	public void ClearTrain_ToBlock(int blockNo)
	{
		Debug.Log ("ClearTrain_ToBlock :: trainNo=" + nowTrainNumber + " CanNo=" + blockNo);
		waitTime = 0.0f;

		effectClearTrains [blockNo].SetActive (true);

		StartCoroutine (StopEffect_ClearTrain(blockNo));

		switch(blockNo)
		{
		// First block: the train's block appears at TrainBlocks[train] while checkbox 0 toggles
		// after 0.1 s and checkbox 1 after 1 s, each setting isInputUser to its new state.
		case 0:
			StartCoroutine(CheckTrainBlockBox(0,0.1f));
			// BLOCK 클리어

			ActiveDialog (SCENE_TYPE.Success_I+nowTrainNumber);

			TrainBlocks [nowTrainNumber].SetActive (true);

			StartCoroutine(CheckTrainBlockBox(1,1.0f));

			break;
		// Second block uses TrainBlocks[train + 4], so TrainBlocks holds the four first blocks
		// followed by the four second blocks.
		case 1:

			StartCoroutine (CheckTrainBlockBox (1, 0.1f));

			ActiveDialog (SCENE_TYPE.Success_I + nowTrainNumber);
			TrainBlocks [nowTrainNumber + 4].SetActive (true);

			// Random.Range with ints excludes its maximum, so the +1 lets Clear03 be picked; this
			// dialog and the move-out both appear after 1 s and the next move-in after 2 s.
			ActiveDialog ((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Clear01,(int)SCENE_TYPE.Clear03+1), 1.0f);
			// MoveOut_I+train maps train 0 to MoveOut_I through train 3 to MoveOut_L.
			ActiveDialog (SCENE_TYPE.MoveOut_I + nowTrainNumber, 1.0f);

			// MoveIn_J+train gives MoveIn_J to MoveIn_L; after train 3 there is no next train, and
			// MoveOut_L starts the clear scene instead.
			if(nowTrainNumber < 3)
				ActiveDialog (SCENE_TYPE.MoveIn_J+nowTrainNumber, 2.0f);

			break;
		}



	}

	IEnumerator StopEffect_ClearTrain(int index)
	{
		yield return new WaitForSeconds (1.0f);

		effectClearTrains [index].SetActive (false);
		
	}

	IEnumerator CheckTrainBlockBox(int index,float delay)
	{
		yield return new WaitForSeconds (delay);

		// Flips the checkbox and makes isInputUser follow it: a checkbox that was shown becomes
		// hidden and input is turned off.
		TrainCheckBoxes [index].SetActive(!TrainCheckBoxes [index].activeSelf);

		if(TrainCheckBoxes [index].activeSelf)
		{
			isInputUser = true;

		}
		else
		{
			isInputUser = false;
		}

		Debug.Log ("CheckTrainBlockBox :: No=" + index + " isInputUser=" + isInputUser);
	}


	IEnumerator StopEffectAction()
	{
		yield return new WaitForSeconds (3.0f);

		isWait_EffectAction = false;
		
	}

	/// <summary>
	/// Runs after a MoveIn dialog is hidden: shows Start2, starts the idle timer, and toggles
	/// checkbox 0 one second later.
	/// </summary>
	IEnumerator ActiveTouch(float delay)
	{
		yield return new WaitForSeconds (delay);

		ActiveDialog(SCENE_TYPE.Start2);
		isStart_WaitTime = true;
		StartCoroutine(CheckTrainBlockBox(0,1.0f));
	}

	/// <summary>
	/// Runs after the Start dialog is hidden; input is enabled at once, then reset to the checkbox
	/// state when it toggles 0.1 s later.
	/// </summary>
	IEnumerator ActiveEffHand(float delay)
	{
		yield return new WaitForSeconds (delay);

		Debug.Log ("EffHand Enable");
		StartCoroutine(CheckTrainBlockBox(0,0.1f));
		EffHand.SetActive(true);
		isInputUser = true;
	}

	public void DeActiveEffHand()
	{
		if(EffHand.activeSelf)
		{
			Debug.Log ("EffHand Disable");
			EffHand.transform.position = handStartPosition;
			EffHand.SetActive(false);
		}

	}

	public void AcitveFailScene(int failIndex)
	{
		// Fail_I+failIndex maps 0 to 3 onto Fail_I to Fail_L.
		ActiveDialog (SCENE_TYPE.Fail_I + failIndex);
	}

	IEnumerator ActiveEnd()
	{
		yield return new WaitForSeconds (1.0f);


		DialogData [(int)SCENE_TYPE.GameEnd].SetActive (true);

		Debug.Log ("TheEnd - NextScene Loading....");
	}




	IEnumerator WaitActiveDialog(SCENE_TYPE type, float delay)
	{
		yield return new WaitForSeconds (delay);

		switch(type)
		{
		case SCENE_TYPE.MoveIn_J:
		case SCENE_TYPE.MoveIn_K:
		case SCENE_TYPE.MoveIn_L:
			Debug.Log ("===========Start Scene = " + type);
			isEndScene = true;
			break;
		}

		ActiveDialog(type);
	}

	private void ActiveDialog(SCENE_TYPE type,float delay)
	{	
		StartCoroutine (WaitActiveDialog (type, delay));
	}

	private void ActiveDialog(SCENE_TYPE type)
	{	
		Debug.Log ("ActiveDialog type=" + type);
		// Every call stops and zeroes the idle timer, then re-arms it at the end, whatever the
		// type.
		isStart_WaitTime = false;
		waitTime = 0.0f;

		switch(type)
		{
		case SCENE_TYPE.Start:
			DialogData [(int)type].SetActive (true);
			// Only Start, the MoveIn types and GameEnd change sceneType; other dialogs leave
			// Update's watch state as it is.
			sceneType = type;
			nowTrainNumber = 0;
			break;
		case SCENE_TYPE.MoveIn_J: 
			sndTrainMoveIn.Play();
			DialogData [(int)type].SetActive (true);
			sceneType = type;
			nowTrainNumber = 1;

			IsActiveUIGuide(nowTrainNumber,true);
			iTween.MoveTo(UI_Guides[nowTrainNumber],iTween.Hash("y",0,"time",1.0f,"easetype",iTween.EaseType.linear));
			break;
		case SCENE_TYPE.MoveIn_K:
			sndTrainMoveIn.Play();
			DialogData [(int)type].SetActive (true);
			sceneType = type;
			nowTrainNumber = 2;

			IsActiveUIGuide(nowTrainNumber,true);
			iTween.MoveTo(UI_Guides[nowTrainNumber],iTween.Hash("y",0,"time",1.0f,"easetype",iTween.EaseType.linear));
			break;
		case SCENE_TYPE.MoveIn_L:
			sndTrainMoveIn.Play();
			DialogData [(int)type].SetActive (true);
			sceneType = type;
			nowTrainNumber = 3;

			IsActiveUIGuide(nowTrainNumber,true);
			iTween.MoveTo(UI_Guides[nowTrainNumber],iTween.Hash("y",0,"time",1.0f,"easetype",iTween.EaseType.linear));
			break;

		case SCENE_TYPE.MoveOut_I:
		case SCENE_TYPE.MoveOut_J:
		case SCENE_TYPE.MoveOut_K:
			sndTrainMoveOut.Play();
			DialogData [(int)type].SetActive (true);

			IsActiveUIGuide(nowTrainNumber,false,1.0f);
			iTween.MoveTo(UI_Guides[nowTrainNumber],iTween.Hash("y",-4,"time",1.0f,"easetype",iTween.EaseType.linear));
			break;
		case SCENE_TYPE.MoveOut_L:
			sndTrainMoveOut.Play();
			DialogData [(int)type].SetActive (true);

			IsActiveUIGuide(nowTrainNumber,false,1.0f);
			iTween.MoveTo(UI_Guides[nowTrainNumber],iTween.Hash("y",-4,"time",1.0f,"easetype",iTween.EaseType.linear));
			
			// Timeline for the last train: clear effect and sound 1 s after MoveOut_L, GameEnd
			// dialog 1 s after that.
			StartCoroutine(ClearScene(1.0f));

			break;
			

		case SCENE_TYPE.GameEnd:
			DialogData [(int)type].SetActive (true);
			// sceneType becomes TheEnd, not GameEnd; FixedUpdate stops the idle timer for either.
			sceneType = SCENE_TYPE.TheEnd;
			break;

			
		case SCENE_TYPE.Wait01:
			DialogData [(int)type].SetActive (true);
			break;
		case SCENE_TYPE.TheEnd:
			break;

			
		case SCENE_TYPE.Non:
			break;
			
			
		default:
			DialogData [(int)type].SetActive (true);
			break;
		}

		isStart_WaitTime = true;
	}

	private void IsActiveUIGuide(int guideNo,bool isActive)
	{
		UI_Guides [guideNo].SetActive (isActive);
	}

	private void IsActiveUIGuide(int guideNo,bool isActive,float delay)
	{	

		StartCoroutine (WaitActiveUIGuide (guideNo, isActive, delay));
	}

	IEnumerator WaitActiveUIGuide(int guideNo,bool isActive, float delay)
	{
		yield return new WaitForSeconds (delay);
		
		UI_Guides [guideNo].SetActive (isActive);
	}

}
