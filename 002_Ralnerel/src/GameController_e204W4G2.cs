using UnityEngine;
using System.Collections;
/// <summary> 
/// Controller for e204w4g2
/// </summary>//
public class GameController_e204W4G2 : myTouchController
{

    public int maxPlayCount;
    public GameObject[] Color_balls;
    public Transform[] ball_Pos;
    public GameObject Dialog_Start;
    public GameObject[] Dialog_Success;
    public GameObject[] Dialog_Fail;
    public GameObject Dialog_Ending;

    //Sound
    public AudioSource Snd_Success;
    public AudioSource Snd_Fail;
    public AudioSource Snd_BollDrop;
    public AudioSource Snd_StartBall;

    //Dialog for actionWhen button clicked
    public GameObject[] Dialog_Action;
    public GameObject[] Eff_CorrectAction;
    public GameObject[] Eff_CanonAction;
    public GameObject[] Eff_WaitAction;


    public Transform[] LookPos;
    int[] ball_array;
    int failCounter;
    public GameObject[] Stack_Color_ball; //참조할 Ball Array로 바뀜

    public int game_count;
    bool isStop; float stime;
    public float waitTime;
    public GameObject[] Dialog_Waits;

    void timerStart()
    {
        stime = 0f;
        isStop = false;
    }

    void timerStop()
    {
        isStop = true;
        stime = 0f;
    }

    // Use this for initialization
    void Start()
    {
        Dialog_Start.SetActive(true);
        touchEnable = false;
        timerStop();
        ball_array = new int[maxPlayCount];
        Stack_Color_ball = new GameObject[Color_balls.Length];
        // Fills the array with indices cycling through the colours; with 4 colours and
        // maxPlayCount 6 you get 0,1,2,3,0,1 before shuffling.
        for (int i = 0; i < maxPlayCount; i++)
        {
            int pow = 0;
            if (i >= Color_balls.Length)
            {//겹치는 숫자 전부 제거
                pow = Mathf.Abs(i / Color_balls.Length);

            }
            ball_array[i] = i - pow * Color_balls.Length;


        }
        RandomSorting(ball_array);

        if (Snd_StartBall != null)
        {
            Snd_StartBall.Play();
        }
        // The first Color_balls.Length entries of the shuffled order are placed on the rack; this
        // needs maxPlayCount >= Color_balls.Length and enough ball_Pos entries.
        for (int i = 0; i < Color_balls.Length; i++)
        {
            GameObject clone = Instantiate(Color_balls[ball_array[i]]) as GameObject;
            clone.transform.position = ball_Pos[i].position;

            Stack_Color_ball[i] = clone;
        }


    }
    void GameStart()
    {
        touchEnable = true;
        for (int i = 0; i < 3; i++)
        {//색칠된 원 준비 완료 이펙트
            Eff_WaitAction[i].SetActive(true);

        }
    }

    // Update is called once per frame
    public override void update()
    {
        if (!isStop && Dialog_Waits[0] != null)
        {
            stime += Time.deltaTime;
            if (stime >= waitTime)
            {
                // The int upper bound is exclusive, so only Dialog_Waits 0 or 1 are shown.
                int randomIndex = UnityEngine.Random.Range(0, 2);

                Dialog_Waits[randomIndex].SetActive(true);

                stime = 0.0f;
            }

        }
    }


    public override void touchRelease(GameObject touchTarget)
    {
        if (touchTarget == null)
        {
            return;
        }
        //get number code from object that button have.
        timerStop();

        if (game_count >= maxPlayCount)
        {
            return;
        }
        // The name prefix must equal the expected colour index.
        if (touchTarget.name.Split('_')[0].Equals(ball_array[game_count].ToString()))
        {//체크 함수
            if (game_count < maxPlayCount)
            {
                touchEnable = false;
                int actionCheck = int.Parse(touchTarget.name.Split('_')[0]);
                StartCoroutine(shoot_Action(actionCheck));
                //1. diaglog show correct effect;
                Dialog_Action[actionCheck].SetActive(true);
                Snd_Success.Play();
                GameObject Effclone = Instantiate(Eff_CorrectAction[actionCheck]) as GameObject;
                Effclone.SetActive(true);
            }


        }
        else
        {
            Snd_Fail.Play();
            // Wrong answers alternate between two fail dialogs.
            if (failCounter == 0)
            {
                Dialog_Fail[0].SetActive(true);
                failCounter++;
            }
            else
            {
                Dialog_Fail[1].SetActive(true);
                failCounter = 0;
            }
        }




    }
    IEnumerator shoot_Action(int index)
    {
        yield return new WaitForSeconds(0.2f);
        // The ball at the front of the rack is launched away from LookPos, since the direction is
        // negated.
        Stack_Color_ball[0].rigidbody.isKinematic = false;
        Stack_Color_ball[0].rigidbody.useGravity = true;
        Vector3 dir = (Stack_Color_ball[0].transform.position - LookPos[index].position);
        Stack_Color_ball[0].rigidbody.AddForce(dir.normalized * (-300.0f));
        // pop shifts the rack and reads relative to game_count, so game_count must be incremented only
        // after it.
        pop();
        game_count++;


        //5. correct effect;
        yield return new WaitForSeconds(0.2f);
        foreach (Transform cannonEff in Eff_CanonAction[index].transform)
        {
            //canon Eff Spray
            cannonEff.gameObject.GetComponent<ParticleSystem>().Play();
        }

        //6. success dialog.
        yield return new WaitForSeconds(0.6f);
        Dialog_Success[index].SetActive(true);
        // Input is turned back on before the ending check, so a tap during the last 1 s reaches
        // the indexing guard above.
        touchEnable = true;
        if (game_count >= maxPlayCount)
        {
            //끝으로
            yield return new WaitForSeconds(1.0f);
            Dialog_Ending.SetActive(true);
            touchEnable = false;
            //game End
        }
    }
    void init()
    {
        ball_array = new int[] { 0, 1, 2, 3 };
        RandomSorting(ball_array);

        for (int i = 0; i < ball_array.Length; i++)
        {
            Debug.Log("Default [" + i + "] : " + ball_array[i]);
        }

    }
    public void RandomSorting(int[] ary)
    {
        // 큰 수부터 시작해서 1까지 모두 검사
        // i는 위치를 의미한다.
        for (int i = ary.Length - 1; i > 0; i--)
        {
            // 0부터 i까지 중에서 하나가 랜덤하게 선택됨
            // 그 값을 j에 저장한다.
            int j = Random.Range(0, i + 1);

            int temp = ary[i];
            ary[i] = ary[j];
            ary[j] = temp;

        }
    }
    private void pop()
    {

        for (int i = 0; i < Stack_Color_ball.Length; i++)
        {
            //1. update last object.
            //2. move all object to left
            if (i + 1 == Stack_Color_ball.Length)
            {
                // Refills the last slot with the next ball after the rack,
                // and the slot stays empty once the queue runs out.
                if (game_count + i < maxPlayCount-1)
                {
                    GameObject clone = Instantiate(Color_balls[ball_array[game_count + i + 1]]) as GameObject;
                    clone.transform.position = ball_Pos[i].position;
                    Stack_Color_ball[i] = clone;
                }
                else
                {//stack이 모자라게 될 경우에 object 총 갯수를 넘기게 됨으로 마지막까지 이미 다 진행함
                    Stack_Color_ball[i] = null;
                }


            }
            else
            {
                Stack_Color_ball[i] = Stack_Color_ball[i + 1];

                if (Stack_Color_ball[i + 1] != null)
                {
                    // Slides the shifted ball into the slot to its left.
                    iTween.MoveTo(Stack_Color_ball[i + 1], iTween.Hash("position", ball_Pos[i], "time", 1f, "easetype", iTween.EaseType.easeOutBounce));
                }
            }
            Debug.Log("pop[" + i + "] : " + ball_array[i]);
        }
        StartCoroutine(delayAfterSnd(0.3f));
    }
    IEnumerator delayAfterSnd(float delay)
    {
        yield return new WaitForSeconds(delay);
        Snd_BollDrop.Play();
    }
    private void push()
    {

    }
}
