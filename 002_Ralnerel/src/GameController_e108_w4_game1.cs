/*
 * Runs a vase-decorating sequence whose scene objects are driven through objController: a start
 * dialog, then rounds that begin at Question01 and end each time ClearTarget is called. Every step
 * goes through ActiveDialog, which shows DialogData[type] and records sceneType. Update waits for
 * that dialog object to become inactive and then advances, with isActiveStart as a one-shot latch.
 * FixedUpdate shows a Wait01 or Wait02 hint after ten seconds with no new dialog. After
 * SUCCESS_MAX clears, a copy of VaseObject is kept across scene loads and GameEnd is shown.
 */
using UnityEngine;
using System.Collections;

public class GameController_e108_w4_game1 : MonoBehaviour
{
    private const float NEXT_WAITTIME = 10.0f;		// 10초가 경과하면 다음 힌트로 statusMSG변경
	private const float SCALE_RATE = 1.1f;

    /// <summary>
    /// Indexed by (int)SCENE_TYPE, so it needs entries at every index up to GameEnd (18).
    /// </summary>
    public GameObject[]			DialogData;
    public ObjController_e108_w4_1 objController;
    public Camera				GameCamera;
    public GameObject			EffHandTouch;
    public GameObject           VaseObject;

    public AudioSource			sndFail;
    public AudioSource			sndClick;

    private float				waitTime;
    private bool 				isStart_WaitTime;
    private bool 				isInputUser;

    public SCENE_TYPE			sceneType = SCENE_TYPE.Non;
    public int					SuccessCount;
    /// <summary>
    /// Also marks the last round: Question01 shows its dialog and the hand hint only while
    /// SuccessCount &lt; SUCCESS_MAX - 1, so with 3 the third round starts with no dialog.
    /// </summary>
    public int					SUCCESS_MAX = 3;
    private bool     			isActiveStart;

    /// <summary>
    /// This class only ever sets it to true, in AciveQuestion(false); the Question03 step passes it
    /// on to objController.AcitveStartPanel.
    /// </summary>
    public bool                 isFirstDecoSticker;

    private RaycastHit hit;
    private RaycastHit hit2;
    private bool isMove = false;

    /// <summary>
    /// Values double as DialogData indices, Start01 0 through TheEnd 19 with Non 20. The last three
    /// names are aliases for the values 7, 10 and 15, so a switch on them lands in the Success01,
    /// Fail01 and Select01 cases.
    /// </summary>
    public enum SCENE_TYPE
    {
        Start01 = 0,
        Start02,

        Question01,
        Question02_01,
        Question02_02,
        Question03_01,
        Question03_02,

        Success01,
        Success02,
        Success03,
        Fail01,
        Fail02,
        Fail03,

        Wait01,
        Wait02,

        Select01,
        Select02,
        Select03,

        GameEnd,
        TheEnd,
        Non = 20,
        // ObjController_e108_w4_1 adds the glass or vase index to these names.
        SELECT_EF_GLASS_R1 = Success01,
        SELECT_EF_GLASS = Fail01,
        DEFAULT_VASE = Select01
    };

    // Use this for initialization
    void Start()
    {
        isInputUser = false;
        isActiveStart = true;
        isStart_WaitTime = true;
        SuccessCount = 0;

        ActiveDialog(SCENE_TYPE.Start01, 0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
        {
            isStart_WaitTime = false;
            return;
        }

        switch (sceneType)
        {
            case SCENE_TYPE.Start01:
                if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
                {
                    isActiveStart = true;
                    ActiveDialog(SCENE_TYPE.Question01, 0.01f);
                }
                break;
            case SCENE_TYPE.Question01:
                // On the last round ActiveDialog leaves the Question01 dialog hidden, so this
                // condition already holds on the next frame and the vase starts without waiting.
                if (!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
                    isActiveStart = true;
					
					objController.ActiveStartVase();
					
					if(SuccessCount < SUCCESS_MAX -1) {
						// 일정 시간 경과 후 HandTouch 출력 
						StartCoroutine(ActiveEffHand_Touch(0.1f));
					}
                }
                break;

            case SCENE_TYPE.Question02_01:
            case SCENE_TYPE.Question02_02:
                if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
                {
                    isActiveStart = true;
                    // Both Question02 variants open the panel with true; the Question03 variants
                    // below pass isFirstDecoSticker instead.
                    objController.AcitveStartPanel(true);
                }
                break;

            case SCENE_TYPE.Success01:
            case SCENE_TYPE.Success02:
            case SCENE_TYPE.Success03:
                if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
                {
                    isActiveStart = true;
                    // A success dialog leads to Start02, and Start02 leads to a random Question03
                    // variant through AciveQuestion(false).
                    ActiveDialog(SCENE_TYPE.Start02, 0.1f);
                }
                break;

            case SCENE_TYPE.Start02:
                if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
                {
                    isActiveStart = true;

                    AciveQuestion(false);
                }
                break;

            case SCENE_TYPE.Question03_01:
            case SCENE_TYPE.Question03_02:
                if (!isActiveStart && !DialogData[(int)sceneType].activeSelf)
                {
                    isActiveStart = true;
                    objController.AcitveStartPanel(isFirstDecoSticker);
                }
                break;
        }
    }

    void FixedUpdate()
    {
        if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd)
        {
            isStart_WaitTime = false;
            return;
        }

        if (isStart_WaitTime)
        {
            waitTime += Time.fixedDeltaTime;
            // Ten fixed-time seconds with no new dialog show Wait01 during Question01 and Wait02
            // during the Question02 and Question03 steps; because ActiveDialog resets waitTime and
            // turns counting back on, the hint repeats every ten seconds.
            if (waitTime >= NEXT_WAITTIME)
            {
                switch (sceneType)
                {
                    case SCENE_TYPE.Question01:
                        ActiveDialog(SCENE_TYPE.Wait01);
                        break;
                    case SCENE_TYPE.Question02_01:
                    case SCENE_TYPE.Question02_02:
                    case SCENE_TYPE.Question03_01:
                    case SCENE_TYPE.Question03_02:
                        ActiveDialog(SCENE_TYPE.Wait02);
                        break;
                }
                waitTime = 0;
            }
        }
    }

    // 타겟위치 터치 체크
    void CheckTouchInput()
    {
        if (!isInputUser) return;

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = GameCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {

                if (Time.timeScale == 0) return;

                if (hit.transform.gameObject.CompareTag("TargetPoint"))
                {
                    isInputUser = false;
                }
                else
                {
                }
            }
        }
    }

    /// <summary>
    /// Picks one variant of a question pair at random: on ints, Random.Range(3, 5) yields 3 or 4
    /// for Question02_01/_02, and the other branch yields 5 or 6 for the Question03 pair.
    /// </summary>
    public void AciveQuestion(bool isFirst)
    {
        if (isFirst)
        {
            ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Question02_01, (int)SCENE_TYPE.Question02_02 + 1));

        }
        else
        {
            // Set before the dialog, so it is already true when the Question03 step hands it to
            // AcitveStartPanel.
            isFirstDecoSticker = true;
            ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Question03_01, (int)SCENE_TYPE.Question03_02 + 1));
        }
    }

    public void ClearTarget()
    {
        SuccessCount++;
		// The end branch runs on the call that makes the count equal SUCCESS_MAX; sceneType is set
		// at once, so Update and FixedUpdate stop reacting during the one-second wait before the
		// GameEnd dialog.
		if(SuccessCount == SUCCESS_MAX) {
			sceneType = SCENE_TYPE.GameEnd;
			
			
			// The clone is renamed, tagged and passed to DontDestroyOnLoad so it survives loading
			// the next scene.
			GameObject vase = (Instantiate(VaseObject) as GameObject);
			vase.name = "VaseObject";
			vase.tag = "DontDestroyObject";
			
			DontDestroyOnLoad(vase);
			
			ActiveDialog(SCENE_TYPE.GameEnd, 1f);
		}
		else {
			ActiveDialog(SCENE_TYPE.Question01, 0.1f);
		}
		

    }

    public void ResetWaitTime()
    {
        waitTime = 0;
    }

    public IEnumerator ActiveEffHand_Touch(float delay)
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
        if (EffHandTouch != null && EffHandTouch.activeSelf)
        {
            Debug.Log("EffHandTouch Disable");
            EffHandTouch.SetActive(false);
        }
    }

    public void ActiveDialog(SCENE_TYPE type, float delayTime)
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

        isStart_WaitTime = false;
        waitTime = 0;

        switch (type)
        {
            // 시작 대사
            case SCENE_TYPE.Start01:
                DialogData[(int)type].SetActive(true);
                isActiveStart = false;
                sceneType = type;
                break;
            // 문제
            case SCENE_TYPE.Question01:
			
				// Hidden on the final round, but sceneType still changes, so Update proceeds as if
				// the dialog had already closed.
				if(SuccessCount < SUCCESS_MAX -1) {
					DialogData[(int)type].SetActive(true);
			   }
                isActiveStart = false;
                sceneType = type;
                break;
            case SCENE_TYPE.Question02_01:
            case SCENE_TYPE.Question02_02:
                DialogData[(int)type].SetActive(true);
                isActiveStart = false;
                sceneType = type;
                break;

            case SCENE_TYPE.Success01:
            case SCENE_TYPE.Success02:
            case SCENE_TYPE.Success03:
                DialogData[(int)type].SetActive(true);
                isActiveStart = false;
                sceneType = type;
                break;

            // Fail, Wait and Select dialogs only show their object; sceneType and isActiveStart
            // stay as they were, so Update keeps waiting on the current step's dialog.
            case SCENE_TYPE.Fail01:
            case SCENE_TYPE.Fail02:
            case SCENE_TYPE.Fail03:
                DialogData[(int)type].SetActive(true);
                break;

            case SCENE_TYPE.Start02:
                DialogData[(int)type].SetActive(true);
                isActiveStart = false;
                sceneType = type;
                break;
            case SCENE_TYPE.Question03_01:
            case SCENE_TYPE.Question03_02:
                DialogData[(int)type].SetActive(true);
                isActiveStart = false;
                sceneType = type;
                break;

            case SCENE_TYPE.Wait01:
            case SCENE_TYPE.Wait02:
                DialogData[(int)type].SetActive(true);
                break;

            case SCENE_TYPE.Select01:
            case SCENE_TYPE.Select02:
            case SCENE_TYPE.Select03:
                DialogData[(int)type].SetActive(true);
                break;
            case SCENE_TYPE.GameEnd:
                // sceneType jumps to TheEnd, so Update and FixedUpdate return early from then on.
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
