/*
 * Runs a pair-matching round over four pairs of upper and lower animals, plus eight animal objects
 * that are shuffled and spun. Update handles taps and the idle timer, while the TimeCheck
 * coroutine sequences every delayed step. Flags such as bActionStart, bUnCorrectDelay,
 * bBackActionDelay and bWaitAction request a step, and each request stops and restarts TimeCheck
 * so only one copy runs. A round is two taps, an evaluation in SuccessAndFail, then either a match
 * or a fail sequence that sends the wrong picks back and reopens input. Four matches start
 * EndTimeCheck, which shows endObjectAction.
 */
using UnityEngine;
using System.Collections;

public class gameController_e203C1 : MonoBehaviour {

    //動物が上で止まった時用
    public GameObject[] animalAbove;
    //動物が下に行った時用
    public GameObject[] animalUnder;
    //動物
    public GameObject[] animal;
    //スタート時のサウンド用
    public GameObject soundStart;
    //失敗時のサウンド用
    public GameObject[] soundFail;
    //動物が回る時のサウンド用
    public GameObject failSound;
    //成功時のサウンド用
    public GameObject[] successSound;
    //動物がーま言ったまには鳴き声サウンド
    public GameObject[] waitSound;
    //動物が全て正解の同じサウンド用
    public GameObject endObjectAction;
    //回転サウンド用
    public AudioClip rotateSoundClip;
    //カメラ
    public Camera cam;
    //正解チェック用の位置情報
    private Vector3[] animalPosition = new Vector3[8];
    //タッチカウント用
    private int touchCount = 0;
    //Touch Enable用
    private bool bActionStart;
    /// <summary>
    /// Per-pair flags: bAbove and bUnder mark a selected upper or lower animal, and bRight marks a
    /// matched pair. Their size fixes the game at four pairs.
    /// </summary>
    private bool[] bAbove = new bool[4];
    private bool[] bUnder = new bool[4];
    private bool[] bRight = new bool[4];
    private int correctInt = 0;
    private int correctCount = 0;
    //TouchEnable制御用
    public bool isTouchEnable = false;
    //制限時間チェック用時間
    private float checkTime = float.MaxValue;
    //全部が正解の演出のonoffチェック
    private bool bEndAction = false;
    //スタート演出 delay off
    private bool bDelay = false;
    //不正解時のディレイ用
    private bool bUnCorrectDelay = false;
    private bool bBackActionDelay = false;
    private bool bFailSound = false;
    private bool bEndActionDelay = false;
    private bool bStartRoateSoud = false;
    //制限時間の秒数調整用
    public float waitActionDelay;
    private bool bWaitAction = false;

    /// <summary>
    /// Idle timer base: while taps are on, Update requests a wait sound once Time.time passes
    /// checkTime + waitActionDelay, and float.MaxValue keeps that from firing.
    /// </summary>
    void SetCheckTimeNow()
    {
        checkTime = Time.time;
    }

    void SetCheckTimeMax()
    {
        checkTime = float.MaxValue;
    }

    void Start()
    {
        // Input無効
        isTouchEnable = false;

        //正解位置チェック用のフラグ
        for (int i = 0; i < animalAbove.Length; i++)
        {
            // Starting every selection flag as true keeps all animals unselectable and unguided
            // until the intro's AnimalAllBack clears them.
            bAbove[i] = true;
            bUnder[i] = true;
            bRight[i] = false;
        }

        //座標制攻略用のposを確保
        for (int i = 0; i < 8; i++)
        {
            // Records the eight starting positions that Rearrangement shuffles the animals
            // between.
            animalPosition[i] = animal[i].transform.position;
        }

        bActionStart = true;

        //動物の入る演出
        StopCoroutine("TimeCheck");
        // Stopping before starting is done for every TimeCheck request, so a pending wait in an
        // older run is dropped.
        StartCoroutine("TimeCheck");
    }
    void Update()
    {
        if (bEndAction)
        {
            EndAction();
            return;
        }

        //測定した時間からwaitActionDelay秒が処理追加
        //waitのサウンドが出る
        if (isTouchEnable && (Time.time > (checkTime+waitActionDelay)))
        {
            // After waitActionDelay seconds without a tap, requests a wait sound and resets the
            // timer, so the sound repeats every waitActionDelay seconds.
            bWaitAction = true;

            StopCoroutine("TimeCheck");
            StartCoroutine("TimeCheck");
            //時間チェック開始
            SetCheckTimeNow();
        }

        // Evaluates the pair on the Update after the second tap; bDelay blocks a repeat until
        // TimeCheck's bBackActionDelay branch clears it.
        if (touchCount == 2 && !bDelay)
        {
            //touchDisable
            isTouchEnable = false;
            TouchGuideOnOff(false);

            //正解しているのかチェック
            SuccessAndFail();
            bDelay = true;
        }

        if (!isTouchEnable)
        {
            return;
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (isTouchEnable)
            {
                Ray ray = cam.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100))
                {
                    GameObject hitObj = hit.transform.gameObject;

                    // Taps are matched by object name, and a tap counts only when that animal's
                    // pair is unmatched and the animal is not already selected.
                    for (int i = 0; i < animalAbove.Length; i++)
                    {
                        //チェック始まり
                        if (hitObj.name == animalAbove[i].name)
                        {
                            //正しい場所にあるかのチェック
                            if (!bRight[i] && !bAbove[i])
                            {
                                touchCount++;
                                //上のフラグをオン
                                bAbove[i] = true;
                                //taptwice目
                                if (touchCount == 2)
                                {
                                    //touchDisable
                                    isTouchEnable = false;
                                    TouchGuideOnOff(false);
                                }
                                animalAbove[i].SendMessage("SelectFunction", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                        else if (hitObj.name == animalUnder[i].name)
                        {
                            //正しい場所にあるかのチェック
                            if (!bRight[i] && !bUnder[i])
                            {
                                touchCount++;
                                //下のフラグをオン
                                bUnder[i] = true;
                                //taptwice目
                                if (touchCount == 2)
                                {
                                    //touchDisable
                                    isTouchEnable = false;
                                    TouchGuideOnOff(false);
                                }
                                animalUnder[i].SendMessage("SelectFunction", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                    }

                    // Every raycast hit, counted or not, closes input and asks TimeCheck to reopen
                    // it after a second unless two picks are pending.
                    isTouchEnable = false;
                    bBackActionDelay = true;

                    StopCoroutine("TimeCheck");
                    StartCoroutine("TimeCheck");
                }
            }
        }
    }

    int getRandomNumber()
    {
        // Random.Range with int arguments excludes the upper bound, so this yields 0 to 7.
        return Random.Range(0, 8);
    }

    void Rearrangement()
    {
        int[] inta = { 0, 1, 2, 3, 4, 5, 6, 7 };

        // Swaps each slot with a random slot, which always gives a permutation of 0 to 7. Example:
        // if inta[0] ends as 3, animal[0] moves over 2 seconds to where animal[3] started.
        for (int i = 0; i < inta.Length; i++)
        {
            int intNum = getRandomNumber();
            int inttmp = inta[intNum];
            inta[intNum] = inta[i];
            inta[i] = inttmp;
        }

        for (int i = 0; i < 8; i++)
        {
            iTween.MoveTo(animal[i], animalPosition[inta[i]], 2.0f);
        }

        AudioSource.PlayClipAtPoint(rotateSoundClip, Vector3.zero);
    }

    void SuccessAndFail()
    {
        //上と下がタップされてたらIF

        for (int i = 0; i < animalAbove.Length; i++)
        {
            // Matches the first pair whose two animals are both selected and not yet marked right.
            // Example: picking animalAbove[1] and animalUnder[1] matches pair 1, while
            // animalAbove[1] and animalUnder[2] complete no pair and lead to the fail sequence.
            if (bAbove[i] && bUnder[i] && !bRight[i])
            {
                //rotateしないように
                bRight[i] = true;

                animalAbove[i].SendMessage("Correct", SendMessageOptions.DontRequireReceiver);
                animalUnder[i].SendMessage("Correct", SendMessageOptions.DontRequireReceiver);
                correctInt = i;
                correctCount++;

                //4回やって4回正解なら
                if (correctCount == 4)
                {
                    //しょりへ
                    bEndAction = true;
                }
                // A match makes no new TimeCheck request; the run already waiting from the second
                // tap reopens input, since touchCount is now 0.
                touchCount = 0;
                return;
            }
            else
            {
                //touch回数の初期化
                touchCount = 0;
            }
        }

        //正解でなければFalseのサウンド
        if (!bEndAction)
        {
            // A fail requests TimeCheck's bUnCorrectDelay branch, and the restart drops the run
            // that was waiting to reopen input.
            FailSoundAndAction();
        }
        //全部正解の処理
        else
        {
            isTouchEnable = false;
            EndAction();
        }
        
    }

    void EndAction()
    {
        //全て正解
        bEndAction = false;
        // EndTimeCheck shows endObjectAction once per request and then keeps idling.
        bEndActionDelay = true;

        StopCoroutine("EndTimeCheck");
        StartCoroutine("EndTimeCheck");
    }

    void SuccessSound()
    {
        successSound[correctInt].SetActive(true);
        isTouchEnable = true;

        TouchGuideOnOff(true);
    }

    void FailSoundAndAction()
    {
        bUnCorrectDelay = true;

        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    /// <summary>
    /// Guides are switched only on animals not yet selected; matched pairs keep both flags set and
    /// so never get guides again.
    /// </summary>
    void TouchGuideOnOff(bool touchOnOff)
    {
        if (touchOnOff)
        {
            for (int i = 0; i < animalAbove.Length; i++)
            {
                if (!bAbove[i])
                {
                    animalAbove[i].SendMessage("TouchGuideOn", SendMessageOptions.DontRequireReceiver);
                }
                if (!bUnder[i])
                {
                    animalUnder[i].SendMessage("TouchGuideOn", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
        else
        {
            for (int i = 0; i < animalAbove.Length; i++)
            {
                if (!bAbove[i])
                {
                    animalAbove[i].SendMessage("TouchGuideOff", SendMessageOptions.DontRequireReceiver);
                }
                if (!bUnder[i])
                {
                    animalUnder[i].SendMessage("TouchGuideOff", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    /// <summary>
    /// In start mode it clears all selections and rotates every animal. Otherwise it only sends
    /// back the selected animals of unmatched pairs and clears their flags.
    /// </summary>
    void AnimalAllBack()
    {
        if (bStartRoateSoud)
        {
            for (int i = 0; i < animalAbove.Length; i++)
            {
                bAbove[i] = false;
                bUnder[i] = false;
            }
            for (int i = 0; i < 8; i++)
            {
                animal[i].SendMessage("StartRoate", SendMessageOptions.DontRequireReceiver);
            }
            //円回
            AudioSource.PlayClipAtPoint(rotateSoundClip, Vector3.zero);
            bStartRoateSoud = false;
        }
        else
        {
            for (int i = 0; i < animalAbove.Length; i++)
            {
                //とどまっているのを帰る
                if (bAbove[i] && !bRight[i])
                {
                    animalAbove[i].SendMessage("UnSelectFunction", SendMessageOptions.DontRequireReceiver);
                    bAbove[i] = false;
                }
                if (bUnder[i] && !bRight[i])
                {
                    animalUnder[i].SendMessage("UnSelectFunction", SendMessageOptions.DontRequireReceiver);
                    bUnder[i] = false;
                }
            }
        }
        // Both modes end by requesting the bBackActionDelay step, which reopens taps after a
        // second.
        bBackActionDelay = true;

        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    IEnumerator EndTimeCheck()
    {
        while (true)
        {
            if (bEndActionDelay)
            {
                bEndActionDelay = false;
                endObjectAction.SetActive(true);
            }

            yield return null;
        }
    }

    IEnumerator TimeCheck()
    {
        while (true)
        {
            // Branches are checked in a fixed order and one request is served per pass; each
            // branch clears its flag first so it runs once.
            if (bActionStart)
            {
                bActionStart = false;

                // Intro: wait 3 s, shuffle, play the start sound 1 s later, and 5 s after that
                // spin every animal via AnimalAllBack, whose restart hands control to the
                // bBackActionDelay branch.
                yield return new WaitForSeconds(3f);
                //動く前の初期化のアニメ
                //アニメとみため動かす
                Rearrangement();
                yield return new WaitForSeconds(1f);
                //スタートサウンド（鳴き声）
                soundStart.SetActive(true);
                yield return new WaitForSeconds(5f);
                //丸くまわって
                bStartRoateSoud=true;
                AnimalAllBack();
                SetCheckTimeNow();
            }
            else if (bUnCorrectDelay)
            {
                bUnCorrectDelay = false;

                // Once four pairs are matched, the fail, back and wait branches end the coroutine
                // instead of scheduling more sound or input.
                if (correctCount >= 4)
                {
                    break;
                }
                yield return new WaitForSeconds(1.0f);

                // Fail timing: wait 1 s, turn the fail sound on, wait 1 s, play a random fail
                // voice and turn that sound off, wait 1.5 s, then send the wrong picks back.
                failSound.SetActive(true);
                yield return new WaitForSeconds(1.0f);

                //不正解のサウンド
                soundFail[Random.Range(0, soundFail.Length)].SetActive(true);
                failSound.SetActive(false);
                yield return new WaitForSeconds(1.5f);
                //回っている動く
                AnimalAllBack();
                SetCheckTimeNow();
            }
            else if (bBackActionDelay)
            {
                bBackActionDelay = false;

                if (correctCount >= 4)
                {
                    break;
                }
                yield return new WaitForSeconds(1.0f);

                // With two picks pending, input stays closed so SuccessAndFail can run first.
                if (touchCount != 2)
                {
                    TouchGuideOnOff(true);
                    //タップを有効化
                    isTouchEnable = true;
                    bDelay = false;
                }
                //時間計測をここで始める
                SetCheckTimeNow();
            }
            else if (bWaitAction)
            {
                bWaitAction = false;

                if (correctCount >= 4)
                {
                    break;
                }

                waitSound[Random.Range(0, waitSound.Length)].SetActive(true);

                SetCheckTimeNow();
            }

            yield return null;
        }
    }
}
