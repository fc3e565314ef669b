/*
 * Drives a three-round shape-drawing game by sequencing dialog objects, guide effects and a hand
 * hint, and by counting shapes completed in CheckCollider_e203_w2. Start shows the first icon
 * dialog and the first Update schedules the guide effects. SelectedShape picks a guide shape and,
 * four seconds later, ActiveEffHand randomizes sizes and enables drawing. Each CheckSuccess counts
 * one shape, and every third shape ends a round: round 1 changes the offered shapes, round 2
 * forces the last unselected shape, and round 3 finishes the game. Meanwhile FixedUpdate runs an
 * idle timer that shows a waiting dialog and blinks the current guide, and each ActiveDialog call
 * restarts it.
 */
using UnityEngine;
using System.Collections;

public class GameController_e203_w2 : MonoBehaviour {

	/// <summary>
	/// Values 0–2 index targetGuide and isSelectedGuideTypes. Non means no guide has been chosen
	/// yet.
	/// </summary>
	public enum GUIDE_TYPE
	{
		Circle = 0,
		Triangle,
		Square,
		Non,
	};

    const float CHANGE_IMAGE_TIME = 0.3f;

	public GameObject MainCamera;

   	public GameObject[] targetGuide;
	public GameObject EffHand;
	public GameObject effectHandTouch;

	public GameObject[] targetShapes;

	public GameObject effectClear;
	public AudioSource sndClear;
	public AudioSource sndFeedBack;
	
	/// <summary>
	/// Every value up to Clear is used directly as an index into DialogData, so that array must
	/// follow this order.
	/// </summary>
	public enum SCENE_TYPE
	{
		IconUp_CTS = 0,
		 IconDown_CTS,
		IconUp_CT,
		IconDown_CT,
		IconUp_CS,
		IconDown_CS,
		IconUp_TS,
		IconDown_TS,
		SelectCircle,
		SelectTriangle,
		SelectSquire,
		Success01,
		Success02,
		Success03,
		Wait01,
		LastCircle,
		LastTriangle,
		LastSquire,
		GuideCircle,
		GuideTriangle,
		GudieSquire,
		Question,
		Clear,
		GameEnd,
		Non,
	};
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	public GUIDE_TYPE guideType = GUIDE_TYPE.Non;

	public GameObject[] DialogData;

    public GameObject[] guideEffect;

	public bool isActiveItem;
	public bool isDrawing;

    public int colorIndex;

	private bool[] isSelectedGuideTypes = new bool[3];

	private readonly float NEXT_WAITTIME = 10.0f;

	public bool isActvieTouch = false;
	
	private Vector3 handStartPosition = Vector3.zero;

	public readonly int MAX_SUCCESS = 3;

	private bool isStart_WaitTime = false;
	private float waitTime = 0.0f;
	private float waitCount = 1.0f;
	private bool isFirstSelected_UIGuide = false;
	private bool isFirstAuto_UIGuide = false;
	private bool isWait_UIGuide = false;
	
	/// <summary>
	/// Filled in by ActiveEffHand. Each CheckCollider_e203_w2 reads the entry at its 1-based paint
	/// index minus one.
	/// </summary>
	public bool[] isLargeSizeShapes = new bool[3];
	public int successCount = 0;
    void Awake()
    {
		// Saves the hand's start position so DeActiveEffHand can move it back before hiding it.
		handStartPosition = EffHand.transform.position;
    }
    
    void Start()
	{
		isStart_WaitTime = true;
		isFirstSelected_UIGuide = false;
		isFirstAuto_UIGuide = false;
		isActvieTouch = false;
		isDrawing = false;
		ActiveDialog (SCENE_TYPE.IconUp_CTS);
	}

	void Update()
	{
		if (sceneType == SCENE_TYPE.GameEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		// Runs once, on the first frame, to schedule the guide effects.
		if (!isFirstAuto_UIGuide)
		{
			isFirstAuto_UIGuide = true;
			ShowAutoUIGuide();
		}
	}
	
	void FixedUpdate()
	{
		if (sceneType == SCENE_TYPE.GameEnd)
		{
			isStart_WaitTime = false;
			isWait_UIGuide = false;
			return;
		}

		if (isStart_WaitTime)
		{
			waitTime += Time.fixedDeltaTime;
			// After 10 seconds the Wait01 dialog shows. That call resets the blink state, so the
			// blink is turned back on afterwards only when a guide is chosen and visible.
			if (waitTime >= NEXT_WAITTIME)
			{
				ActiveDialog (SCENE_TYPE.Wait01);
				if (guideType != GUIDE_TYPE.Non && targetGuide[(int)guideType].activeSelf)
				{
					isWait_UIGuide = true;
					waitCount = 1.0f;
				}
				waitTime = 0;
			}
			
			// Blink example: at 0.3, 0.6 … 1.8 seconds waitCount rises from 1 to 7, toggling the
			// guide's first three child renderers six times. After that,
			// ResetEnableMeshRenderer_Guide turns them all back on.
			if (isWait_UIGuide && waitTime >= (CHANGE_IMAGE_TIME * waitCount))
			{
				for(int i=0; i<3; i++)
				{
					targetGuide[(int)guideType].transform.GetChild(i).GetComponent<MeshRenderer>().enabled = !targetGuide[(int)guideType].transform.GetChild(i).GetComponent<MeshRenderer>().enabled;
				}
				waitCount += 1.0f;
				if (waitCount >= 7.0f)
				{
					ResetEnableMeshRenderer_Guide();
				}
			}
		}
	}

	private void ResetEnableMeshRenderer_Guide()
	{
		if (guideType == GUIDE_TYPE.Non)
			return;

		for(int i=0; i<3; i++)
		{
			targetGuide[(int)guideType].transform.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
		}
		isWait_UIGuide = false;
		waitCount = 1.0f;
		waitTime = 0.0f;
	}

	private void ShowAutoUIGuide()
	{
		// Effect i fires 2 + 1.5·i seconds after the first frame, for example at 2, 3.5 and 5
		// seconds for three effects. Each one shows the matching Guide dialog.
		float delayTime = 2.0f; 
		for(int i=0; i<guideEffect.Length; i++)
		{
			StartCoroutine (ActiveEffect (i, delayTime + (1.5f * i)));
		}
	}
	
	private IEnumerator ActiveEffect (int effectIndex, float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		guideEffect [effectIndex].SetActive (true);
		sndFeedBack.Play ();
		ActiveDialog ((SCENE_TYPE)(SCENE_TYPE.GuideCircle + effectIndex));

		// Only the last effect turns on the touch hint.
		if (effectIndex == (guideEffect.Length - 1))
		{
			isActvieTouch = true;
			IsShowHandTouch (isActvieTouch);
		}
	}

 	public void IsShowHandTouch(bool isShow)
	{
		effectHandTouch.SetActive (isShow);
	}
	
    
    public void SelectedShape(int shape)
    {
		Debug.Log ("GameController :: SelectedShape = " + shape);
		guideType = (GUIDE_TYPE)shape;
		isSelectedGuideTypes [shape] = true;
		ActiveDialog ((SCENE_TYPE)(SCENE_TYPE.SelectCircle + shape));
		// sceneType changes only on icon dialogs and GameEnd, so this shows the next dialog in
		// order, for example IconUp_TS (6) followed by IconDown_TS (7). The hand appears only for
		// the first selection.
		StartCoroutine( ActiveDialog ((SCENE_TYPE)sceneType+1, 4.0f));
		if (!isFirstSelected_UIGuide)
		{
			isFirstSelected_UIGuide = true;
			StartCoroutine (ActiveEffHand (4.0f, true));
		}
		else
		{
			StartCoroutine (ActiveEffHand (4.0f, false));
		}
    }

	/// <summary>
	/// Each call adds one. Counts 1, 2, 4, 5, 7 and 8 restart drawing with a random Success dialog,
	/// while 3, 6 and 9 end rounds 1, 2 and 3.
	/// </summary>
	public void CheckSuccess()
	{
 		successCount++;
		if (successCount % MAX_SUCCESS > 0)
		{
			MainCamera.SendMessage ("StartDrawing", true, SendMessageOptions.DontRequireReceiver);
            // Random.Range with ints excludes the upper bound, hence the +1 so that Success03 can
            // be picked.
            ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Success01, (int)SCENE_TYPE.Success03+1));
		}
		else
		{
			Debug.Log ("CheckSuccess :: Change Guide successCount=" + successCount );

			ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Success01, (int)SCENE_TYPE.Success03+1));
			
			isDrawing = false;
			switch (successCount/MAX_SUCCESS)
			{
			case 1:
				// After round 1 the first selected shape decides which pair of other shapes the
				// icon dialog offers. The inner break stops at that shape.
				for (int i=0; i<3; i++)
				{
					if (isSelectedGuideTypes[i])
					{
						switch ((GUIDE_TYPE)i)
						{
						case GUIDE_TYPE.Circle:
							ActiveDialog(SCENE_TYPE.IconUp_TS);
							break;
						case GUIDE_TYPE.Triangle:
							ActiveDialog(SCENE_TYPE.IconUp_CS);
							break;
						case GUIDE_TYPE.Square:
							ActiveDialog(SCENE_TYPE.IconUp_CT);
							break;
						}
						break;
					}
				}
				StartCoroutine (ActiveDialog (SCENE_TYPE.Question, 1.0f));
				break;
			case 2:
				// Round 2 takes the first shape not yet selected as the last guide and starts it
				// without the hand.
				for (int i=0; i<3; i++)
				{
					if (!isSelectedGuideTypes[i])
					{
						ActiveDialog((SCENE_TYPE)(SCENE_TYPE.LastCircle + i));
						guideType = (GUIDE_TYPE)i;
						isSelectedGuideTypes[i] = true;
						Debug.Log ("LastSelect ::Shape = " + guideType);

						StartCoroutine (ActiveEffHand (4.0f, false));
						break;
					}
				}
				break;
			case 3:
				Debug.Log ("Scene Clear");
				effectClear.SetActive (true);
				sndClear.Play ();
				ActiveDialog (SCENE_TYPE.GameEnd);
				StartCoroutine (ActiveDialog (SCENE_TYPE.Clear, 1.5f));
				break;
			}
		}
	}

	private IEnumerator ActiveEffHand(float delay, bool isShowHand)
	{
		yield return new WaitForSeconds (delay);
		Debug.Log ("EffHand Enable");
		targetGuide[(int)guideType].SetActive(true);
		if (isShowHand)
		{
			EffHand.SetActive(true);
		}

		// Sizes are random, but the three never all match: if the first two agree, the third is
		// forced to the opposite, so true, true gives false.
		int index = 0;
		while (index < 3)
		{
			if (Random.Range (0, 2) == 0)
			{
				isLargeSizeShapes[index] = false;
			}
			else
			{
				isLargeSizeShapes[index] = true;
			}
			if (index == 2)
			{
				if (isLargeSizeShapes[0] && isLargeSizeShapes[1])
				{
					isLargeSizeShapes[index] = false;
				}
				else if (!isLargeSizeShapes[0] && !isLargeSizeShapes[1])
				{
					isLargeSizeShapes[index] = true;
				}
			}
			index++;
		}

		// Starts the guide blink right away, then enables drawing and tells the camera to start.
		isWait_UIGuide = true;
		waitCount = 1.0f;
		waitTime = 0.0f;
		isDrawing = true;
		MainCamera.SendMessage ("StartDrawing", true, SendMessageOptions.DontRequireReceiver);
	}

    public void SetColor(int color)
    {
		colorIndex = color;
		Debug.Log("SetColor : " + colorIndex);
    }
	
	public void DeActiveEffHand()
	{
  		// Has an effect only while the hand is shown, so the calls made on every pointer frame
  		// reset it just once.
  		if(EffHand.activeSelf)
  		{
			Debug.Log ("EffHand Disable");
  			EffHand.transform.position = handStartPosition;
			EffHand.SetActive (false);
		}
	}
	
	private void CheckScene()
    {
    }
    
 	private IEnumerator ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		ActiveDialog (type);
		if (type == GameController_e203_w2.SCENE_TYPE.Question)
		{
			IsShowHandTouch(true);
		}
	}
	
	/// <summary>
	/// Every call stops the idle timer, resets the blink, and restarts the timer. When a guide is
	/// chosen it also zeroes waitTime, so any dialog restarts the 10-second countdown.
	/// </summary>
	private void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log ("ActiveDialog type=" + type);
		isStart_WaitTime = false;
		ResetEnableMeshRenderer_Guide ();
		switch(type)
		{
		case SCENE_TYPE.IconUp_CTS:
		case SCENE_TYPE.IconDown_CTS:

		case SCENE_TYPE.IconUp_CT:
		case SCENE_TYPE.IconDown_CT:

		case SCENE_TYPE.IconUp_CS:
		case SCENE_TYPE.IconDown_CS:

		case SCENE_TYPE.IconUp_TS:
		case SCENE_TYPE.IconDown_TS:
			// Only icon dialogs and GameEnd record sceneType. The other kinds just activate the
			// DialogData entry at their enum value.
			DialogData[(int)type].SetActive(true);
			sceneType = type;
			break;
		case SCENE_TYPE.LastCircle:
		case SCENE_TYPE.LastTriangle:
		case SCENE_TYPE.LastSquire:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.GuideCircle:
		case SCENE_TYPE.GuideTriangle:
		case SCENE_TYPE.GudieSquire:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.Question:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.SelectCircle:
		case SCENE_TYPE.SelectTriangle:
		case SCENE_TYPE.SelectSquire:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.Wait01:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.Clear:
			DialogData[(int)type].SetActive(true);
			break;
		// GameEnd shows no dialog. It only sets the state that stops Update and FixedUpdate.
		case SCENE_TYPE.GameEnd:
			sceneType = SCENE_TYPE.GameEnd;
			Debug.Log ("Game End~~~~~~~~~~~~~~~");
			break;
		case SCENE_TYPE.Non:
			break;
		}
		isStart_WaitTime = true;
	}
}
