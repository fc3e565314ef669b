/*
 * Runs a three-stage touch game. In each stage the player touches boxes from the group picked by
 * selectIndex, and each touch shows a dialog from DialogData, indexed by the SCENE_TYPE value.
 * ActiveDialog clears isActiveStart, and Update then waits for that dialog object to become
 * inactive before reopening input or giving a hint. The dialogs must therefore be closed from
 * elsewhere for play to move on. While input is awaited, FixedUpdate counts time; after
 * NEXT_WAITTIME seconds it shows the AutoWait dialog, and SwiperHintStart then touches a remaining
 * box on the player's behalf. GameEnd switches to TheEnd, which halts both update loops.
 */
using UnityEngine;
using System.Collections;

public class GameController_010_c3 : MonoBehaviour
{
	public enum SCENE_TYPE
    {
		Touch01 = 0,
		Touch02_01 = 1,
		Touch02_02 = 2,
		Touch03_01 = 3,
		Touch03_02 = 4,
		Touch03_03 = 5,
		AutoWait = 6,
		GameEnd = 7,
		TheEnd = 8,
		Non
    }
	private const int SUCCESS_MAX = 3;

	public GameObject[] DialogData;
	public Camera GameCamera;
	public GameObject EffHandTouch;

	/// <summary>
	/// These are arrays of groups indexed by selectIndex. Within a stage, the box at index i pairs
	/// with the animal, effect and wait marker at the same index i.
	/// </summary>
	public SecondStepArray[] seaAnimals;
	public SecondStepArray[] effSeaAnimals;
	public SecondStepArray[] effWaits;
	public SecondStepArray[] touchCheckBoxes;
	public AudioSource sndTouchWait;
	public AudioSource sndBlackWhale;
	public AudioSource sndTurtle;

	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	public int selectIndex = 0;
	public int selectNumber = 0;
	public float NEXT_WAITTIME = 10.0f;
	public float HINT2_WAITTIME = 5.0f;
	
	float waitTime = 0.0f;
	bool isStart_WaitTime = false;
	
	bool isInputUser = false;
	
	int SuccessCount = 0;

    bool isActiveStart = false;
	
	RaycastHit hit;
	RaycastHit hit2;

	bool isMove = false;
	
	void Start()
	{
		isActiveStart = true;
		isStart_WaitTime = false;
		SuccessCount = 0;
		isMove = false;
		selectIndex = 0;
		selectNumber = 0;
	}
	
	void Update()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
			isStart_WaitTime = false;
			return;
		}

		switch(sceneType) {
			case SCENE_TYPE.Touch01 :
			if(isActiveStart == false && DialogData[((int)sceneType)].activeSelf == false) {
				isActiveStart = true;
			}
			break;
			case SCENE_TYPE.Touch02_01 :
			case SCENE_TYPE.Touch02_02 :
			case SCENE_TYPE.Touch03_01 :
			case SCENE_TYPE.Touch03_02 :
			case SCENE_TYPE.Touch03_03 :
			// Closing a stage-two or stage-three dialog counts one success. Input reopens only
			// while boxes remain; for example, with three boxes the third success leaves input
			// off.
			if(isActiveStart == false && DialogData[((int)sceneType)].activeSelf == false) {
				isActiveStart = true;
				SuccessCount++;
				if(SuccessCount < touchCheckBoxes[selectIndex].Obj.Length) {
					IsActiveTouchWait(true);
				}
			}
			break;
			case SCENE_TYPE.AutoWait :
			if(isActiveStart == false && DialogData[((int)sceneType)].activeSelf == false) {
				isActiveStart = true;
				SwiperHintStart();
			}
			break;
		}
		
		CheckTouchInput();
	}

	void FixedUpdate()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
			isStart_WaitTime = false;
			return;
		}

		if(isStart_WaitTime) {
			// The timeout advances in fixed time steps, at the physics rate rather than once per
			// rendered frame.
			waitTime += Time.fixedDeltaTime;
			
			if(waitTime >= NEXT_WAITTIME) {
				ActiveDialog(SCENE_TYPE.AutoWait);
				waitTime = 0.0f;
				isStart_WaitTime = false;
			}
		}
	}

	void CheckTouchInput()
	{
		if( isInputUser == false )
			return;

		Ray ray;
		if(SHGameBase.GetTouch(GameCamera, out ray)) {
			if( Physics.Raycast(ray, out hit) ) {
				// Touches are ignored while the game is paused with a zero time scale.
				if( Time.timeScale == 0.0f )
					return;
				Debug.Log("CheckTouchInput :: Ray hit object=" + hit.transform.gameObject);
				for(int i=0; i<touchCheckBoxes[selectIndex].Obj.Length; i++) {
					if(hit.transform.gameObject == touchCheckBoxes[selectIndex].Obj [i]) {
						isMove = true;
						SuccessTouch(i);
					}
				}
			}
		}
		else {
			if(isMove && SHGameBase.GetTouchRelease(GameCamera, out ray)) {
				isMove = false;
			}
		}
	}

	void SuccessTouch(int index)
	{
		Debug.Log("SuccessTouch :: " + touchCheckBoxes[selectIndex].Obj [index] + " selectIndex=" + selectIndex + " selectNumber=" + index);
		selectNumber = index;
		IsActiveTouchWait(false);
		switch(selectIndex) {
			case 0 :
			ActiveDialog(SCENE_TYPE.Touch01);
			break;
			case 1 :
			effSeaAnimals[selectIndex].Obj[selectNumber].SetActive(true);
			seaAnimals[selectIndex].Obj[selectNumber].GetComponent<ActorChar>().Action(5, false, sndBlackWhale.clip);
			// Enum arithmetic picks the dialog from the successes so far: SuccessCount 0 gives
			// Touch02_01, and 1 gives Touch02_02.
			ActiveDialog(SCENE_TYPE.Touch02_01 + SuccessCount);
			break;
			case 2 :
			effSeaAnimals[selectIndex].Obj[selectNumber].SetActive(true);
			seaAnimals[selectIndex].Obj[selectNumber].GetComponent<ActorChar>().Action(1, false, sndTurtle.clip);
			// In the same way, SuccessCount 0, 1 or 2 maps to Touch03_01, Touch03_02 or
			// Touch03_03.
			ActiveDialog(SCENE_TYPE.Touch03_01 + SuccessCount);
			break;
		}
	}
    
	/// <summary>
	/// Each stage entry point resets the stage counters, shows every box in the stage's group and
	/// starts waiting for a touch through the main camera.
	/// </summary>
	void ActionTouch01()
    {
		selectIndex = 0;
		selectNumber = 0;
		SuccessCount = 0;
		Debug.Log("ActionTouch01 :: selectIndex=" + selectIndex + " selectNumber=" + selectNumber );

		ActiveCheckBox();

		GameCamera = Camera.main;
        IsActiveTouchWait(true);
    }

	void ActionTouch02()
    {
		selectIndex = 1;
		selectNumber = 0;
		SuccessCount = 0;
		Debug.Log("ActionTouch02 :: selectIndex=" + selectIndex + " selectNumber=" + selectNumber );
		
		ActiveCheckBox();

		GameCamera = Camera.main;
        IsActiveTouchWait(true);
    }

	void ActionTouch03()
    {
		selectIndex = 2;
		selectNumber = 0;
		SuccessCount = 0;
		Debug.Log("ActionTouch03 :: selectIndex=" + selectIndex + " selectNumber=" + selectNumber );
		
		ActiveCheckBox();

		GameCamera = Camera.main;
        IsActiveTouchWait(true);
    }

	void ActiveCheckBox()
	{
		for(int i=0; i<touchCheckBoxes[selectIndex].Obj.Length; i++) {
			touchCheckBoxes[selectIndex].Obj [i].SetActive(true);
		}
	}


	void SwiperHintStart()
	{
		int index = -1;
		// Keeps the last box that is still active, so boxes already hidden after a touch are
		// skipped. If none remain, only a log line is written.
		for(int i=0; i<touchCheckBoxes[selectIndex].Obj.Length; i++) {
			if(touchCheckBoxes[selectIndex].Obj [i].activeSelf == true) {
				index = i;
			}
		}
		if(index < 0) {
			Debug.Log("SwiperHintStart :: Hint Error..................Null Selected!!");
		}
		else {
			SuccessTouch(index);
		}
	}

    /// <summary>
    /// Turning the wait on restarts the timeout, plays the wait sound, shows the hand effect after
    /// a short delay, and shows wait markers for the boxes still active. Turning it off hides the
    /// hand and every marker. Unless the call is for a hint, it also hides the box just touched so
    /// that it cannot be chosen again.
    /// </summary>
    public void IsActiveTouchWait(bool isAcitve, bool isHint = false)
    {
        this.ResetWaitTime ();
        this.isStart_WaitTime = isAcitve;
        this.isInputUser = isAcitve;
        if (isAcitve == true)
        {
			sndTouchWait.Play();
            StartCoroutine(ActiveEffHand_Touch(0.010f));
			for(int i=0; i<touchCheckBoxes[selectIndex].Obj.Length; i++) {
				if(touchCheckBoxes[selectIndex].Obj [i].activeSelf) {
					effWaits[selectIndex].Obj[i].SetActive(isAcitve);
				}
			}
        }
        else
        {
            DeActiveEffHand_Touch ();
			if(!isHint) {
				touchCheckBoxes[selectIndex].Obj[selectNumber].SetActive(false);
			}
			for(int i=0; i<touchCheckBoxes[selectIndex].Obj.Length; i++) {
				effWaits[selectIndex].Obj[i].SetActive(isAcitve);
			}
        }
    }

    void ResetWaitTime()
    {
        this.waitTime = 0;
    }

	IEnumerator ActiveEffHand_Touch(float delay)
    {
        yield return new WaitForSeconds(delay);
		Debug.Log("EffHandTouch Enable");
		if(EffHandTouch != null) {
            this.EffHandTouch.SetActive (true);
		}
    }
	
	public void DeActiveEffHand_Touch()
    {
		if(EffHandTouch != null) {
			if(EffHandTouch.activeSelf) {
				Debug.Log("EffHandTouch Disable");
				this.EffHandTouch.SetActive (false);
			}
		}
	}
	
	/// <summary>
	/// This delayed variant shows the dialog after delayTime seconds, using a coroutine.
	/// </summary>
	void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}

	IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		
		ActiveDialog(type);
	}

	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type=" + type);
		waitTime = 0.0f;
		switch(type) {
			case SCENE_TYPE.Touch01 :
			this.DialogData[((int)type)].SetActive (true);
			isActiveStart = false;
			sceneType = type;
			break;
			case SCENE_TYPE.Touch02_01 :
			case SCENE_TYPE.Touch02_02 :
			this.DialogData[((int)type)].SetActive (true);
			isActiveStart = false;
			sceneType = type;
			break;
			case SCENE_TYPE.Touch03_01 :
			case SCENE_TYPE.Touch03_02 :
			case SCENE_TYPE.Touch03_03 :
			this.DialogData[((int)type)].SetActive (true);
			isActiveStart = false;
			sceneType = type;
			break;
			case SCENE_TYPE.AutoWait:
			// The hint path stops input but leaves the boxes visible, so SwiperHintStart can still
			// find one when the AutoWait dialog closes.
			IsActiveTouchWait(false, true);
			this.DialogData[((int)type)].SetActive (true);
			isActiveStart = false;
			sceneType = type;
			break;
			case SCENE_TYPE.GameEnd :
			// Moving straight to TheEnd makes Update and FixedUpdate return early from then on.
			sceneType = SCENE_TYPE.TheEnd;
			this.DialogData[((int)type)].SetActive (true);
			break;
			case SCENE_TYPE.TheEnd :
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
			case SCENE_TYPE.Non :
			break;
		}		
	}
}
