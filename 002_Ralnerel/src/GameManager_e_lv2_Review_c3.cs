/*
 * Runs a memorise-and-match round over four slots. Start draws a shape code for each slot and
 * plays the narration cue twice. Update counts down showTime, then reveals each slot's block; 6.5
 * seconds later, clicks and the idle timer are enabled. DragManager_e_lv2_Review_c3 reads
 * quizAnswer and b_enableClick, pauses the idle timer while dragging, and reports solved slots
 * through SuccessGame. The fourth success stops play and shows the end effect and then the end
 * screen.
 */
using UnityEngine;
using System.Collections;

public class GameManager_e_lv2_Review_c3 : MonoBehaviour {

    //운석 : 구
    //운석 2 : 원기둥
    //운석 4 : 삼각형
    //육면체
    //입체도형을 한 번 더 나타낸다.

    //택배상자 3개
    
    //보여졌던 도형을 모양별로 찾아간다.

    float checkTime;

    public Camera gameCamera;

    public GameObject parentBlock;

    /// <summary>
    /// While true the idle countdown runs; the drag script clears it while an object is held.
    /// </summary>
    public bool b_gameWait;

    public GameObject s_donotTouch;
    public GameObject s_start;
    public GameObject s_end;

    public bool b_enableClick;

    public GameObject[] animationBlock = new GameObject[4];

    public float showTime = 3.0001f;
    public bool b_Time = true;

    public GameObject[] quizBlock = new GameObject[4];

    public GameObject[] roulette = new GameObject[4];

    /// <summary>
    /// One shape code from 0 to 2 per slot. It selects the revealed block, the success effects and
    /// the drag check.
    /// </summary>
    public int[] quizAnswer = new int[4];

    public int successCount;
    public GameObject endEffect;
    public Transform gateUpTrans;
    public GameObject gateUp;

    public GameObject sound_intro;

    public GameObject dragSound;

    /// <summary>
    /// waitTime counts down to zero, then shows s_donotTouch and restarts from waitTouchMax.
    /// </summary>
    public float waitTouchMax = 7f;
    public float waitTime = 7f;

    public GameObject[] s_rightScene = new GameObject[3];

    public GameObject[] eff_successRoulette = new GameObject[4];

    public GameObject[] eff_game_0 = new GameObject[3];
    public GameObject[] eff_game_1 = new GameObject[3];
    public GameObject[] eff_game_2 = new GameObject[3];
    public GameObject[] eff_game_3 = new GameObject[3];

    public float introWait = 0.5f;
    public float introSoundTime = 2.5f;

    public float successGameEffect = 1f;

    public float endGameWait = 3f;
    public float openDoorTime = 2.5f;
    public float endEffectWait = 1f;
    void Awake()
    {
        checkTime = showTime;
    }

    void Start()
    {
        for(int i = 0; i <quizAnswer.Length; i++)
        {
            quizAnswer[i] = Random.Range(0, 3);
        }

        // After the draw, slot 0 is 0 or 2, slot 1 differs from slot 0, slot 2 is 1 or 2, and slot
        // 3 differs from slot 2. Redraws repeat until a permitted value comes up.
        while (quizAnswer[0] == 1)
        {
            quizAnswer[0] = Random.Range(0, 3);
        }

        while(quizAnswer[1] == quizAnswer[0])
        {
            quizAnswer[1] = Random.Range(0, 3);
        }

       while(quizAnswer[2] == 0)
        {
            quizAnswer[2] = Random.Range(0, 3);
        }

        while (quizAnswer[3] == quizAnswer[2])
        {
            quizAnswer[3] = Random.Range(0, 3);
        }

        StartCoroutine(SetIntroSound(introWait, introSoundTime));
    }

    IEnumerator SetIntroSound(float waitTime, float soundTime)    //나레이션 설정
    {
        yield return new WaitForSeconds(waitTime);

        sound_intro.SendMessage("ActionStart");

        // With the defaults 0.5 and 2.5, the two cues come at 0.5 s and 3.5 s.
        yield return new WaitForSeconds(soundTime + waitTime);

        sound_intro.SendMessage("ActionStart");
    }

    void Update()
    {
        if (b_Time)
        {
            ShowShape_TimeCheck();
        }

        if(b_gameWait)
        {
            TimeCheck();
        }
    }

    void ShowShape_TimeCheck()
    {
        checkTime -= Time.deltaTime;

        // Clearing b_Time below makes the reveal and StartGame happen once.
        if(checkTime < 0)
        {
            // quizAnswer and quizBlock are indexed by animationBlock's length, so all three arrays
            // must be equally long.
            for(int i =0; i<animationBlock.Length; i++)
            {
                animationBlock[i].SetActive(false);
                switch (quizAnswer[i])
                {
                    case 0: //구
                        quizBlock[i].transform.FindChild("block_circle").gameObject.SetActive(true);
                        break;
                    case 1://사각형
                        quizBlock[i].transform.FindChild("block_square").gameObject.SetActive(true);
                        break;
                    case 2://삼각형
                        quizBlock[i].transform.FindChild("block_triangle").gameObject.SetActive(true);
                        break;
                    default:
                        break;
                }
            }

            // SendMessage reaches aniStop and rotateX methods on parentBlock's components, as on
            // roulette_speed_01.
            parentBlock.SendMessage("aniStop");
            parentBlock.SendMessage("rotateX");
            b_Time = false;
            StartGame();
        }
    }
    void TimeCheck()
    {
        waitTime -= Time.deltaTime;

        if (waitTime < 0f)
        {
            waitTime = waitTouchMax;
            s_donotTouch.SetActive(true);
        }
    }

    void StartGame()
    {
        StartCoroutine(SetGame());
    }

    

    IEnumerator SetGame()
    {
        s_start.SetActive(true);

        yield return new WaitForSeconds(6.5f);

        b_enableClick = true;
        b_gameWait = true;
        waitTime = waitTouchMax;
    }

    public void SuccessGame(int gameNum)
    {
        StartCoroutine(SuccessRouletteGame(gameNum));
    }

    IEnumerator SuccessRouletteGame(int gameNum)
    {
        switch (gameNum)
        {
            case 0:
                StartCoroutine(SuccessEffGame_0());
                break;
            case 1:
                StartCoroutine(SuccessEffGame_1());
                break;
            case 2:
                StartCoroutine(SuccessEffGame_2());
                break;
            case 3:
                StartCoroutine(SuccessEffGame_3());
                break;
            default:
                break;
        }

        eff_successRoulette[gameNum].SetActive(true);

        yield return new WaitForSeconds(successGameEffect);

        successCount++;

        // The count passes 3 on the fourth solved slot; each slot succeeds once because the drag
        // script untags it.
        if(successCount >3)
        {
            b_gameWait = false;
            b_enableClick = false;
            Debug.Log("GameEnd");
            yield return new WaitForSeconds(endEffectWait);

            endEffect.SetActive(true);

            // Subtracting the first wait makes s_end appear endGameWait seconds after the count is
            // reached, 3 s with the defaults.
            yield return new WaitForSeconds(endGameWait - endEffectWait);

            s_end.SetActive(true);
        }
    }

    /// <summary>
    /// Loops assume four roulette effects and three entries in each game effect array.
    /// </summary>
    void SetClear()
    {
        for(int i =0; i<4; i++)
        {
            eff_successRoulette[i].SetActive(false);
        }

        for(int i= 0; i<3; i++)
        {
            eff_game_0[i].SetActive(false);
            eff_game_1[i].SetActive(false);
            eff_game_2[i].SetActive(false);
            eff_game_3[i].SetActive(false);
        }
    }

    /// <summary>
    /// Each SuccessEffGame coroutine indexes by its slot's answer, so s_rightScene and eff_game
    /// arrays need an entry for each code from 0 to 2.
    /// </summary>
    IEnumerator SuccessEffGame_0()
    {
        s_rightScene[quizAnswer[0]].SetActive(true);
        eff_game_0[quizAnswer[0]].SetActive(true);

        yield return new WaitForSeconds(0f);
    }

    IEnumerator SuccessEffGame_1()

    {

        s_rightScene[quizAnswer[1]].SetActive(true);

        eff_game_1[quizAnswer[1]].SetActive(true);
        yield return new WaitForSeconds(0f);
    }

    IEnumerator SuccessEffGame_2()
    {

        s_rightScene[quizAnswer[2]].SetActive(true);

        eff_game_2[quizAnswer[2]].SetActive(true);
        yield return new WaitForSeconds(0f);
    }

    IEnumerator SuccessEffGame_3()
    {

        s_rightScene[quizAnswer[3]].SetActive(true);

        eff_game_3[quizAnswer[3]].SetActive(true);
        yield return new WaitForSeconds(0f);

    }

    /// <summary>
    /// Reparents the four roulettes to gateUp so they move with it, then tweens gateUp linearly to
    /// gateUpTrans's height over openDoorTime.
    /// </summary>
    void MoveUpDoor()
    {
        for (int i = 0; i < 4; i++)
        {
            roulette[i].transform.parent = gateUp.transform;
        }

        iTween.MoveTo(gateUp, iTween.Hash("y", gateUpTrans.position.y, "time", openDoorTime, "delay", 0f, "easeType", iTween.EaseType.linear));
    }

}
