/*
 * Runs a six-step game. While input is on, a touch on a MiniGameItem with a ParticleSystem starts
 * MakeParticleScaleDown, which fades that bubble, shows its clean effect, marks it done and sends
 * an answer or success action. Other hits trigger the fail action once until EndFailAction. Two
 * countdowns, reset by any hit, show the wait action after waitDelayTime and start ForcedAction
 * after forcedActionTime. CheckEndGame counts finished steps, ending the game at six.
 */
using UnityEngine;
using System.Collections;

public class GameController_001_c3 : MonoBehaviour {
    public Camera cam;
    private Ray ray;
    private RaycastHit hit;
    public GameObject startActionItem;
    public GameObject endActionItem;
    public GameObject successActionItem;
    public GameObject failActionItem;
    public GameObject waitActionItem;
    public GameObject answerActionItem;
    

    public float waitDelayTime;
    private float limitTime;

    private bool bActionStart;
    public GameObject touchSound;
    public GameObject guide;

    private int gameState;
    private int MaxGameNum;
    private GameObject target;

    public GameObject endEff;
    public BGMSoundCon_001_c3 bgmSoundCon;

    public GameObject[] bubble;
    public GameObject[] waterEff;
    public GameObject waterSound;
    public GameObject[] cleanEff;
    public GameObject endGameSound;


    private bool isFailAction;
    public int forcedActionTime;
    private float forcedLimitTime;

    public bool[] gameStateCheck;
    private int forcedNum;

    public GameObject swiperTouchEff;
    public Transform[] trans_swiper_origin;
    public Transform[] trans_swiper_up;
    public GameObject[] swiperActionScene;
    public GameObject swiper;
	// Use this for initialization

    void Start()
    {
        Init();
    }

    void Init()
    {
        limitTime = waitDelayTime;
        forcedLimitTime = forcedActionTime;

        if (startActionItem != null)
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        
        gameState = 0;
        // The step count is fixed here, and gameStateCheck is reallocated to that size, replacing
        // any array set in the inspector.
        MaxGameNum = 6;

        gameStateCheck = new bool[MaxGameNum];
        for (int i = 0; i < MaxGameNum; i++)
        {
            gameStateCheck[i] = false;
        }
        swiper.transform.position = trans_swiper_origin[0].position;

        // BGMSoundOn is private on BGMSoundCon_001_c3, so it is reached by message; it also sets
        // the end flag so the sound restarts the next time it goes inactive.
        bgmSoundCon.gameObject.SendMessage("BGMSoundOn");
    }

    void ActionStart()
    {
        bActionStart = true;
        guide.SetActive(true);
    }
	
	// Update is called once per frame
	void Update ()
	{
        // Input and both countdowns run only while bActionStart is set; a MiniGameItem hit,
        // ForcedAction or CheckEndGame clears it, and ActionStart sets it again.
        if( !bActionStart )
            return; 

		// 단일 터치 입력이 있으면
		if( Input.touchCount > 0 )
		{
			// 마지막 검출된 터치를 기준으로 판단
			Touch touchItem = Input.GetTouch(Input.touchCount-1);
			// 손가락을 처음 댔을 때 한번만 판단한다.
			if( touchItem.phase == TouchPhase.Began )
			{
				// 터치된 손가락의 스크린 좌표로 ray를 생성
				ray = cam.ScreenPointToRay(touchItem.position);

				// 발사된 ray에 뭔가 터치된게 있으면
				if( Physics.Raycast(ray, out hit) )
				{
                    // With the game paused the frame ends here, before the countdowns advance.
                    if (Time.timeScale == 0)
                    {
                        return;
                    }
                    limitTime = waitDelayTime;
                    forcedLimitTime = forcedActionTime;
                    touchSound.SendMessage("ActionStart");
                    if(hit.transform.gameObject.tag == "MiniGameItem")
					{
                        // Input is closed on the frame the item is hit, so a second touch cannot
                        // start another item before ActionStart reopens it.
                        bActionStart = false;
						target  	= hit.transform.gameObject;
                        guide.SetActive(false);
                        ObjectTouch(target);
					}
                    else
                    {
                        if( !isFailAction )
                        {
                            isFailAction = true;
                            failActionItem.SendMessage("ActionStart");
                        }
                    }
				}
			}

		}
        limitTime -= Time.deltaTime;
        forcedLimitTime -= Time.deltaTime;

        if (limitTime < 0)
        {
            limitTime = waitDelayTime;
            if (waitActionItem != null)
            {
                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                guide.SetActive(true);
            }
        }
        if (forcedLimitTime < 0)
        {
            limitTime = waitDelayTime;
            forcedLimitTime = forcedActionTime;
            guide.SetActive(false);
            bActionStart = false;
            ForcedAction();
        }
	}

    void StartCheckEndGame()
    {
        StartCoroutine("CheckEndGame");
    }

    IEnumerator CheckEndGame()
    {
        bActionStart = false;
        gameState++;
        Debug.Log("gamestate :::::::::::::::::: " + gameState);
        yield return new WaitForSeconds(0f);
        // With MaxGameNum at 6, the end sequence starts on the sixth increment; ShowTutorial also
        // increments gameState, so its step counts as one of the six.
        if(gameState - MaxGameNum >= 0)
        {
            bgmSoundCon.gameObject.SendMessage("BGMSoundOff");
            yield return new WaitForSeconds(1f);
            endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            endEff.SetActive(true);
            endGameSound.SendMessage("ActionStart");
            yield return new WaitForSeconds(0f);
        }
        else
        {
            
            yield return new WaitForSeconds(0f);
            ActionStart();
        }
    }

    void ObjectTouch(GameObject obj)
	{
        // Only objects with a ParticleSystem react; bubble 0 is not matched here, so touching it
        // only turns on the water sound.
        if( obj.GetComponent<ParticleSystem>() )
        {
            waterSound.SetActive(true);
            if (obj == bubble[1])
            {
                waterEff[1].SetActive(true);
                StartCoroutine("MakeParticleScaleDown", 1);
            }
            else if (obj == bubble[2])
            {
                waterEff[2].SetActive(true);
                StartCoroutine("MakeParticleScaleDown", 2);
            }
            else if (obj == bubble[3])
            {
                waterEff[3].SetActive(true);
                StartCoroutine("MakeParticleScaleDown", 3);
            }
            else if (obj == bubble[4])
            {
                waterEff[4].SetActive(true);
                StartCoroutine("MakeParticleScaleDown", 4);
            }
            else if (obj == bubble[5])
            {
                waterEff[5].SetActive(true);
                StartCoroutine("MakeParticleScaleDown", 5);
            }
        }
	}
	

	void ShowCleanFx()
	{
        // The clone is parented like the template and moved to its position, so repeated calls
        // stack fresh copies of the effect.
        GameObject newObj = Instantiate(swiperTouchEff) as GameObject;
        newObj.transform.parent = swiperTouchEff.transform.parent;
        newObj.SetActive(true);
        newObj.transform.position = swiperTouchEff.transform.position;
	}


    void ForcedAction()
    {
        // Random.Range with ints returns 0 to MaxGameNum - 1; draws repeat until they land on a
        // step not yet marked done.
        forcedNum = Random.Range(0, MaxGameNum);
        while (gameStateCheck[forcedNum])
        {
            forcedNum = Random.Range(0, MaxGameNum);
        }
        // The swiper is placed at the chosen step's origin and that step's scene is shown;
        // NextProcess finishes the same step using forcedNum.
        swiper.transform.position = trans_swiper_origin[forcedNum].position;
        swiperActionScene[forcedNum].SetActive(true);
    }

    void NextProcess()
    {
        waterEff[forcedNum].SetActive(true);
        waterSound.SetActive(true);
        StartCoroutine("MakeParticleScaleDown", forcedNum);
    }

    void ShowTutorial()
    {
        waterEff[0].SetActive(true);
        waterSound.SetActive(true);
        gameState++;
        StartCoroutine("MakeParticleScaleDown", 0);
    }

    /// <summary>
    /// Each step takes about two seconds: emission drops to 2 at once, maxParticles goes to 0 after
    /// 1 s, and after another second the bubble is hidden and its clean effect shown.
    /// </summary>
    IEnumerator MakeParticleScaleDown( int index )
    {
        yield return new WaitForSeconds(0f);
        bubble[index].GetComponent<ParticleSystem>().emissionRate = 2;
        yield return new WaitForSeconds(1f);
        bubble[index].GetComponent<ParticleSystem>().maxParticles = 0;
        yield return new WaitForSeconds(1f);
        bubble[index].SetActive(false);
        cleanEff[index].SetActive(true);
        gameStateCheck[index] = true;
        // Index 0 is the one ShowTutorial uses, and it gets no answer or success action.
        if (index != 0)
        {
            AnswerGame(index);
        }
    }

    void AnswerGame( int index )
    {
        // Steps 1 to 3 pass their index to answerActionItem before starting it; steps 4 and 5
        // start the success action instead.
        if( index < 4 )
        {
            answerActionItem.SendMessage("SetIndex", index);
            answerActionItem.SendMessage("ActionStart");
        }
        else
        {
            successActionItem.SendMessage("ActionStart");
        }
        
    }

    void FailAction()
    {
        isFailAction = true;
    }

    void EndFailAction()
    {
        isFailAction = false;
    }
}
