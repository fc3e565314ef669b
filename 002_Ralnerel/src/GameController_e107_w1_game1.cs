/*
 * Runs a number-picking quiz as a state machine driven by sceneType and the DialogData objects
 * indexed by that enum. ActiveDialog shows the dialog for a state and clears isActiveStart. Update
 * then waits for that dialog to go inactive and moves on once, either at once or through a delayed
 * ActiveDialog coroutine. During Question states, CheckInput turns a tap on a Numbers object into
 * the matching Success state. FixedUpdate shows the Wait01 reminder after ten idle seconds. Three
 * successes lead through Change back to Question01, and six end the game.
 */
using UnityEngine;
using System.Collections;

public class GameController_e107_w1_game1 : MonoBehaviour
{
    /// <summary>
    /// Values double as indices into DialogData, so that array must follow this order and hold an
    /// entry for every state that shows a dialog, up to GameEnd at index 14. The order of Success01
    /// to Success06 also matters because CheckInput adds a Numbers index to Success01.
    /// </summary>
    public enum SCENE_TYPE
    {
        Start01 = 0,
        Question01,
        Question02,
        Success01,
        Success02,
        Success03,
        Success04,
        Success05,
        Success06,
        SuccessMsg01,
        SuccessMsg02,
        SuccessMsg03,
        Wait01,
        Change,
        GameEnd,
        TheEnd,
        Non
    };

    // Inspector에서 입력받음
    public GameObject[] DialogData;
    public Camera GameCarema;
    public GameObject EffHandTouch;
    public GameObject effchFailTouch;
    /// <summary>
    /// Index i of this array leads to state Success01 + i, so only the first six entries map to a
    /// Success state; Start caches each entry's scale.
    /// </summary>
    public GameObject[] Numbers;

    /// <summary>
    /// Seconds of fixed-step time spent in a Question state before the Wait01 reminder is shown.
    /// </summary>
    private const float NEXT_WAITTIME = 10.0f;
    /// <summary>
    /// The count reaching 3 triggers Change; reaching 6 (2 × 3) ends the game.
    /// </summary>
    private const int SUCCESS_MAX = 3;
    private const float SCALE_RATE = 1.2f;	// 1.19를 넘어서면 레이케스트 안먹어서 제한

    private float waitTime = 0.0f;

    private bool isStart_WaitTime = false;
    private bool isInputUser = false;
    private int SuccessCount = 0;
    public SCENE_TYPE sceneType = SCENE_TYPE.Non;
	/// <summary>
	/// Makes each Update transition fire only once: ActiveDialog clears it when a state's dialog is
	/// shown, and Update sets it again as soon as it reacts to that dialog closing.
	/// </summary>
	private bool isActiveStart = false;
	private RaycastHit hit;
	Vector3[] scaleNumbers = null;
	/// <summary>
	/// Holds only the most recently spawned fail effect; each ActiveFailTouch call overwrites it.
	/// </summary>
	GameObject failTouch = null;


    void Start()
    {
        isInputUser = false;
        isActiveStart = true;
        isStart_WaitTime = true;
        SuccessCount = 0;

		// Original scales are cached so ActiveScale can pulse relative to each number's authored
		// size and later restore it.
		scaleNumbers = new Vector3[Numbers.Length];
		for(int i=0;i<Numbers.Length;i++)
		{
			scaleNumbers[i] = Numbers[i].transform.localScale;
		}
        ActiveDialog(SCENE_TYPE.Start01);

    }


    void Update()
    {
        // After GameEnd the state is already TheEnd, so from here on nothing advances and no input
        // is read.
        if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
        {
            isStart_WaitTime = false;
            return;
        }

        switch (sceneType)
        {
            case SCENE_TYPE.Start01:
                // Advances only once the state's dialog object has gone inactive; this class only
                // ever activates dialogs, so the closing comes from outside it.
                if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
                {
                    isActiveStart = true;
                    ActiveDialog(SCENE_TYPE.Question01, 0.1f);
                }
                break;

            case SCENE_TYPE.Question01:
            case SCENE_TYPE.Question02:
                if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
                {
                    isActiveStart = true;
                    // The hand hint appears after a short delay, and taps are accepted from here
                    // until a number is hit.
                    StartCoroutine(ActiveEffHand_Touch(0.01f));
                    isInputUser = true;
                }
                break;

            case SCENE_TYPE.Success01:
            case SCENE_TYPE.Success02:
            case SCENE_TYPE.Success03:
            case SCENE_TYPE.Success04:
            case SCENE_TYPE.Success05:
            case SCENE_TYPE.Success06:
                if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
                {
                    isActiveStart = true;
                    // Example: picks 1 and 2 lead to Question02 after 1 s, pick 3 to Change, picks
                    // 4 and 5 to Question02, and pick 6 to GameEnd.
                    SuccessCount++;
                    if (SuccessCount == SUCCESS_MAX)
                    {
                        ActiveDialog(SCENE_TYPE.Change, 0.1f);
                    }
                    else if (SuccessCount == 2 * SUCCESS_MAX)
                    {
                        ActiveDialog(SCENE_TYPE.GameEnd, 0.1f);
                    }
                    else
                        ActiveDialog(SCENE_TYPE.Question02, 1.0f);
                }
                break;

            case SCENE_TYPE.Change:
                if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
                {
                    isActiveStart = true;
                    // The second half starts again from Question01 once the Change dialog has
                    // closed.
                    ActiveDialog(SCENE_TYPE.Question01, 1.5f);
                }
                break;

            case SCENE_TYPE.GameEnd:
                break;
            case SCENE_TYPE.Non:
                break;
        }

		// Called every frame outside the end states; CheckInput itself returns early unless
		// isInputUser is set.
		CheckInput();
    }

    void FixedUpdate()
    {
        if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
        {
            isStart_WaitTime = false;
            return;
        }

        if (isStart_WaitTime == true)
        {
            waitTime += Time.fixedDeltaTime;
            if (waitTime >= NEXT_WAITTIME)
            {
                // Wait01 does not change sceneType, so the reminder repeats every 10 s until a
                // number is hit. In other states the timer just wraps back to zero.
                switch (sceneType)
                {
                    case SCENE_TYPE.Question01:
                    case SCENE_TYPE.Question02:
                        ActiveDialog(SCENE_TYPE.Wait01);
                        break;
                }
                waitTime = 0.0f;
            }
        }
    }

    void CheckInput()
    {
        // 확인인경우 터치 막음
        if (isInputUser == false)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = GameCarema.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
				// Taps are ignored while timeScale is zero, even though the raycast has already
				// run.
				if(Time.timeScale==0)
				{
					return;
				}
                Debug.Log("CheckInput :: Ray hit object=" + hit.transform.gameObject);
                if (hit.transform.gameObject.CompareTag ("TargetPoint") == true)
                {
					DeActiveEffHand_Touch();
                    // Input is closed before the lookup, so further taps are ignored until the
                    // next Question state reopens it.
                    isInputUser = false;
                    for (int i = 0; i < Numbers.Length; i++)
                    {
                        // 숫자를 선택했으면~
                        if (Numbers[i] == hit.transform.gameObject)
                        {
                            Debug.Log("CheckInput :: Number = " + i);
                            // Turning off the collider keeps later raycasts from hitting this
                            // number, so each number can be chosen only once.
                            hit.transform.gameObject.GetComponent<MeshCollider>().enabled = false;
                            // Example: a hit on Numbers[2] gives Success01 + 2 = Success03, which
                            // shows DialogData[5].
                            ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Success01 + i));
                            break;
                        }
                    }
                }
                else
                {
					// Any other surface that is hit gets a fail effect at the hit point.
					ActiveFailTouch(hit.point);
                }
            }
        }
    }

	void ResetWaitTime()
	{
		waitTime=0;
	}
		
	/// <summary>
	/// When true, starts an endless 0.2 s ping-pong between the cached scale and 1.2 times it on
	/// every active number. When false, tweens them back to the cached scale over 0.1 s with no
	/// loop.
	/// </summary>
	void ActiveScale(bool isScale)
	{
		for(int i=0;i<Numbers.Length;i++)
		{
			if(Numbers[i].activeSelf == true)
			{
				if(isScale==true)
				{
					iTween.ScaleTo(Numbers[i], iTween.Hash(
						"scale", scaleNumbers[i]*SCALE_RATE, 
						"time", 0.2f,
						"looptype", iTween.LoopType.pingPong,
						"easytype", iTween.EaseType.linear));
				}
				else	// 타입 변경은 값을 강제로 넣어줌
				{
					iTween.ScaleTo(Numbers[i], iTween.Hash(
						"scale", scaleNumbers[i], 
						"time", 0.1f,
						"looptype", iTween.LoopType.none));
				}
			}
		}
	}
	
	void ActiveFailTouch(Vector3 posHit)
	{
		// The effect is placed 2.5 units along negative z from the hit point.
		posHit.z = posHit.z -2.5f;
		failTouch = Instantiate(effchFailTouch, posHit, Quaternion.identity) as GameObject;
		failTouch.SetActive (true);
	}
	
	/// <summary>
	/// Hides the last spawned fail effect after delay and destroys it 0.2 s later. The null checks
	/// cover a field that was never set and, through Unity's null semantics, an object that is
	/// already destroyed.
	/// </summary>
	IEnumerator DeActiveFailTouch(float delay)
	{
		yield return new WaitForSeconds(delay);
		if(failTouch != null)
		{
			failTouch.SetActive(false);
		}
		yield return new WaitForSeconds(0.2f);
		if(failTouch != null)
		{
			DestroyObject(failTouch);
		}
	}

    IEnumerator ActiveEffHand_Touch(float delay)
    {
        yield return new WaitForSeconds(delay);
        Debug.Log("EffHandTouch Enable");
        EffHandTouch.SetActive(true);
    }

    public void DeActiveEffHand_Touch()
    {
        if (EffHandTouch.activeSelf == true)
        {
            Debug.Log("EffHandTouch Disable");
            EffHandTouch.SetActive(false);
        }
    }

    /// <summary>
    /// The delayed form defers the whole switch, including the timer reset. Meanwhile sceneType
    /// keeps its old value and isActiveStart stays set, so Update does not trigger again.
    /// </summary>
    void ActiveDialog(SCENE_TYPE type, float delayTime)
    {
        StartCoroutine(ActiveWaitingDialog(type,delayTime));
    }

    IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        ActiveDialog(type);
    }

    public void ActiveDialog(SCENE_TYPE type)
    {
        Debug.Log("ActiveDialog type=" + type);
        // The idle timer is paused and zeroed here and restarted at the end, so every dialog,
        // Wait01 included, restarts the 10 s count.
        isStart_WaitTime = false;
        waitTime = 0.0f;
        switch (type)
        {
            case SCENE_TYPE.Start01:
				DialogData[(int)type].SetActive(true);
                isActiveStart = false;
                sceneType = type;
                break;

            case SCENE_TYPE.Question01:
            case SCENE_TYPE.Question02:
				DialogData[(int)type].SetActive(true);
                isActiveStart = false;
				sceneType = type;
                break;

            case SCENE_TYPE.Success01:
            case SCENE_TYPE.Success02:
            case SCENE_TYPE.Success03:
            case SCENE_TYPE.Success04:
            case SCENE_TYPE.Success05:
            case SCENE_TYPE.Success06:
                DialogData[(int)type].SetActive(true);
                // Also shows one of SuccessMsg01 to SuccessMsg03 at random. The int Random.Range
                // excludes its upper bound, hence the +1 (indices 9 to 11).
                DialogData[Random.Range((int)SCENE_TYPE.SuccessMsg01, ((int)SCENE_TYPE.SuccessMsg03)+1)].SetActive(true);
                isActiveStart = false;
				sceneType = type;
                break;

            case SCENE_TYPE.Change:
				DialogData[(int)type].SetActive(true);
                isActiveStart = false;
				sceneType = type;
                break;

            // Shows the reminder without touching sceneType or isActiveStart, so the pending
            // question stays current.
            case SCENE_TYPE.Wait01:
				DialogData[(int)type].SetActive(true);
                break;

            case SCENE_TYPE.GameEnd:
				// The state becomes TheEnd before the GameEnd dialog is shown, which stops Update
				// and FixedUpdate from the next call on.
				sceneType = SCENE_TYPE.TheEnd;
				DialogData[(int)type].SetActive(true);
                break;

            case SCENE_TYPE.TheEnd:
                Debug.Log("Game End~~~~~~~~~~~~~~~");
				break;

            case SCENE_TYPE.Non:
                break;
        }
        isStart_WaitTime = true;
    }
}
