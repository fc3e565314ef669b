/*
 * Runs a four-round matching game: four cards are shuffled, dealt out, and each round brings the
 * card at cardIndex[gameIndex] forward under a camera zoom. The player drags a TouchAble object
 * hit through UICam, and CheckArea ray-casts through GameCam from the object's screen position to
 * find a drop area. A release over an area whose name shares the part before the first underscore
 * is correct, so the card's completion sequence plays and gameIndex advances; otherwise the object
 * returns. At gameIndex 4 the ending cards turn and this GameObject is deactivated. An idle timer
 * in Update shows Dialog_Wait every waitTime seconds while running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController_e209W4 : MonoBehaviour {

    /// <summary>
    /// Object being dragged: set by touchBegan, compared and moved on release, and cleared at the
    /// end of a completion sequence.
    /// </summary>
    private GameObject curTarget;
    /// <summary>
    /// Last drop area found by CheckArea during the drag; it keeps its value after the drag ends
    /// until it is cleared.
    /// </summary>
    private GameObject detectTarget;
    /// <summary>
    /// Read and flipped by BulkAction; Drag resets it to true on each new match so the first call
    /// after entry plays the sound.
    /// </summary>
    private bool isBulk = true;

    public Camera UICam;
    public Camera GameCam;

    public Transform Pos_OriginCam;
    public Transform Pos_PopCam;

    public Transform[] Origin_touchObj;

    public GameObject UI_Panal;
    public Transform Pos_UIOrigin;
    public Transform Pos_UIHide;

    /// <summary>
    /// True from a successful touch start until release; DragObject loops while it holds, and
    /// touchBegan ignores new touches meanwhile.
    /// </summary>
    private bool isTouch;
    /// <summary>
    /// True while the dragged object sits over a matching area, so the pulse starts once on entry
    /// and stops once on exit.
    /// </summary>
    private bool isDetected;
    private bool isDetectTargetSwitch;

    public GameObject[] Cards;
    /// <summary>
    /// Shuffled permutation of 0-3; cardIndex[gameIndex] picks which card each round presents.
    /// </summary>
    private int[] cardIndex;
    public GameObject[] CardRoots;

    public Transform[] Pos_StartCard;
    public Transform SpawnPos;
    public Transform SpawnPos_Second;

    public Transform Pos_CompleteAction_back;
    public Transform Pos_CompleteAction_Pop;
    public Transform Pos_CompleteAction_Exit;

    public GameObject[] CurrectObjects;
    public GameObject[] GuideGrid;
    public GameObject[] UnderLine;
    public GameObject[] EndingCard;
    public Transform[] Pos_EndingCard;
    public GameObject[] Dialog_Start;
    public GameObject[] Dialog_Success;

    /// <summary>
    /// Current round, from 0 to 4; currectAction increments it, and reaching 4 triggers the ending.
    /// </summary>
    public int gameIndex;

    public AudioSource Snd_Bulk;
    public GameObject Eff_Impact;
    public GameObject Eff_Complete;
    public GameObject Eff_Clear;

    public AudioSource Snd_ObjBulk;
    public AudioSource Snd_Appear;
    public AudioSource Snd_Touch;
    public AudioSource Snd_Sucess;
    public AudioSource Snd_Fail;
    public AudioSource Snd_CardSwip;
    public AudioSource Snd_Complete;
    public AudioSource Snd_Spin;
    public AudioSource Snd_DisAppear;

    /// <summary>
    /// Blocks touch handling in Update during the 0.5 s return animation.
    /// </summary>
    bool isReturn;

    /// <summary>
    /// Starts false, so the idle timer counts from the first frame; stime accumulates seconds
    /// toward waitTime.
    /// </summary>
    bool isStop;
    float stime;
    public float waitTime;
    public GameObject Dialog_Wait;

    public GameObject GuideHand;

    // Use this for initialization
    void Start () {
        // Shuffled before dealing, so the order in which cards are presented is random.
        cardIndex = new int[] { 0, 1, 2, 3 };
        RandomIndexSorting(cardIndex);

        CardSpawn();
        
	}

    IEnumerator Scheduler_CardSpawn()
    {
        // Deals one card root every 0.3 s onto the Pos_StartCard slot with the same index, so
        // Pos_StartCard needs at least as many entries as CardRoots.
        for (int i = 0; i < CardRoots.Length; i++)
        {
            yield return new WaitForSeconds(0.3f);
            iTween.MoveTo(CardRoots[i], iTween.Hash
                ("position", Pos_StartCard[i],
                 "time", 0.5f,
                 "easeType", iTween.EaseType.easeInOutSine));
            Snd_CardSwip.Play();

            // The game starts only after the card at index 3 is dealt, so with fewer than four
            // roots it never starts.
            if (i == 3)
            {
                StartCoroutine(StartGameScheduler());
            }
        }
    }

    void CardSpawn()
    {
        StartCoroutine(Scheduler_CardSpawn());
    }


    IEnumerator StartGameScheduler()
    {
        yield return new WaitForSeconds(1);

        GameStart();

        // Waits 2.5 s so GameStart's zoom and card moves (1 s plus 0.5 s when gameIndex is 0)
        // finish before the pulse begins.
        yield return new WaitForSeconds(2.5f);


        StartCoroutine(Action_Impact());
            
        // Shrinks the card by 0.2 per axis over 0.3 s; Action_Impact's first 0.3 s wait lets this
        // finish.
        iTween.ScaleTo(Cards[cardIndex[gameIndex]], iTween.Hash
            ("scale", new Vector3(Cards[cardIndex[gameIndex]].transform.localScale.x - 0.2f, Cards[cardIndex[gameIndex]].transform.localScale.y - 0.2f, Cards[cardIndex[gameIndex]].transform.localScale.z - 0.2f),
             "time", 0.3f,
             "easeType", iTween.EaseType.easeInOutSine));
        
    }

    /// <summary>
    /// Each ScaleTo target is read from the scale at call time, so the steps add up: from a scale
    /// of 1 the card goes to 0.8 (caller), 0.9, 0.8, 0.9, 0.8, 1.3 and ends at 1.1, assuming each
    /// tween has finished when the next reads the scale.
    /// </summary>
    IEnumerator Action_Impact()
    {
        yield return new WaitForSeconds(0.3f);
        // The start dialog belongs to this round's card, chosen through cardIndex.
        Dialog_Start[cardIndex[gameIndex]].SetActive(true);
        iTween.ScaleTo(Cards[cardIndex[gameIndex]], iTween.Hash
            ("scale", new Vector3(Cards[cardIndex[gameIndex]].transform.localScale.x + 0.1f, Cards[cardIndex[gameIndex]].transform.localScale.y + 0.1f, Cards[cardIndex[gameIndex]].transform.localScale.z + 0.1f),
             "time", 0.3f,
             "easeType", iTween.EaseType.easeInOutSine));

        yield return new WaitForSeconds(0.3f);
        Snd_Bulk.Play();
        iTween.ScaleTo(Cards[cardIndex[gameIndex]], iTween.Hash
            ("scale", new Vector3(Cards[cardIndex[gameIndex]].transform.localScale.x - 0.1f, Cards[cardIndex[gameIndex]].transform.localScale.y - 0.1f, Cards[cardIndex[gameIndex]].transform.localScale.z - 0.1f),
             "time", 0.3f,
             "easeType", iTween.EaseType.spring));

        yield return new WaitForSeconds(0.4f);
        iTween.ScaleTo(Cards[cardIndex[gameIndex]], iTween.Hash
            ("scale", new Vector3(Cards[cardIndex[gameIndex]].transform.localScale.x + 0.1f, Cards[cardIndex[gameIndex]].transform.localScale.y + 0.1f, Cards[cardIndex[gameIndex]].transform.localScale.z + 0.1f),
             "time", 0.3f,
             "easeType", iTween.EaseType.easeInOutSine));

        yield return new WaitForSeconds(0.3f);
        Snd_Bulk.Play();
        iTween.ScaleTo(Cards[cardIndex[gameIndex]], iTween.Hash
            ("scale", new Vector3(Cards[cardIndex[gameIndex]].transform.localScale.x - 0.1f, Cards[cardIndex[gameIndex]].transform.localScale.y - 0.1f, Cards[cardIndex[gameIndex]].transform.localScale.z - 0.1f),
             "time", 0.3f,
             "easeType", iTween.EaseType.spring));

        yield return new WaitForSeconds(0.4f);
        iTween.ScaleTo(Cards[cardIndex[gameIndex]], iTween.Hash
            ("scale", new Vector3(Cards[cardIndex[gameIndex]].transform.localScale.x + 0.5f, Cards[cardIndex[gameIndex]].transform.localScale.y + 0.5f, Cards[cardIndex[gameIndex]].transform.localScale.z + 0.5f),
             "time", 0.3f,
             "easeType", iTween.EaseType.easeInOutSine));

        yield return new WaitForSeconds(0.3f);
        // The impact effect appears at the peak of the +0.5 growth, as the card springs back down.
        Eff_Impact.SetActive(true);
        iTween.ScaleTo(Cards[cardIndex[gameIndex]], iTween.Hash
            ("scale", new Vector3(Cards[cardIndex[gameIndex]].transform.localScale.x - 0.2f, Cards[cardIndex[gameIndex]].transform.localScale.y - 0.2f, Cards[cardIndex[gameIndex]].transform.localScale.z - 0.2f),
             "time", 0.3f,
             "easeType", iTween.EaseType.spring));


        // The idle timer restarts from zero only once the intro animation is over.
        timerStart();
    }

    void GameStart()
    {
        StartCoroutine(Scheduler_StartGame());
        
    }

    IEnumerator Scheduler_StartGame()
    {
        // From gameIndex 1 on, the camera first returns to Pos_OriginCam for 1 s before zooming in
        // again.
        if (gameIndex > 0)
        {
            //화면에서 도구 사라지고 카메라 원위치로.
            iTween.MoveTo(GameCam.gameObject, iTween.Hash
                ("position", Pos_OriginCam,
                 "time", 1f,
                 "easeType", iTween.EaseType.easeInOutQuart));
            yield return new WaitForSeconds(1);
        }
        Snd_CardSwip.Play();
        //카메라 줌인 해면서 다음도구 출현
        iTween.MoveTo(GameCam.gameObject, iTween.Hash
            ("position", Pos_PopCam,
             "time", 1f,
             "easeType", iTween.EaseType.easeInOutQuart));

        // Moves only x and y toward SpawnPos_Second and matches its x rotation; the final move to
        // SpawnPos follows after 1 s.
        iTween.MoveTo(Cards[cardIndex[gameIndex]], iTween.Hash
            ("x", SpawnPos_Second.transform.position.x,
             "y", SpawnPos_Second.transform.position.y,
             "time", 1f,
             "easeType", iTween.EaseType.easeInOutQuart));

        iTween.RotateTo(Cards[cardIndex[gameIndex]], iTween.Hash
            ("x", SpawnPos_Second.eulerAngles.x,
             "time", 1f,
             "easeType", iTween.EaseType.easeInOutQuart));

        yield return new WaitForSeconds(1);

        iTween.MoveTo(Cards[cardIndex[gameIndex]], iTween.Hash
            ("position", SpawnPos,
             "time", 0.5f,
             "easeType", iTween.EaseType.easeOutQuart));
    }

    /// <summary>
    /// Brings the tool panel back and shows the guide hand again; Scheduler_check calls this 2.5 s
    /// after each later round starts.
    /// </summary>
    void UIPop()
    {
        GuideHand.SetActive(true);
        Snd_Appear.Play();
        iTween.MoveTo(UI_Panal, iTween.Hash
            ("position", Pos_UIOrigin,
             "time", 0.3f,
             "easeType", iTween.EaseType.easeInOutSine));
    }
    
    // Update is called once per frame
    void Update () {
        
        // The idle timer runs regardless of isReturn; when stime reaches waitTime the wait dialog
        // shows and counting restarts, so it reappears every waitTime seconds until timerStop.
        if (!isStop)
        {
            stime += Time.deltaTime;
            if (stime >= waitTime)
            {
                Dialog_Wait.SetActive(true);
                stime = 0;
            }
        }


        // Input is ignored while a rejected object slides back.
        if (isReturn)
        {
            return;
        }

        if (Input.touchCount > 0)
        {
            // Only the first touch that began or ended this frame is handled; the break skips the
            // rest.
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                {
                    touchBegan(touch.position);
                    break;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    touchRelease(touch.position);
                    break;
                }
            }
        }
    }

    void touchBegan(Vector3 position)
    {
        // A second touch start during a drag is ignored.
        if (!isTouch)
        {
            isTouch = true;
            curTarget = GetTouchObject(position);
            if (curTarget != null)
            {
                GuideHand.SetActive(false);
                // Grows the grabbed object by 0.1 per axis, hides the tool panel, and starts
                // following the pointer.
                iTween.ScaleTo(curTarget, iTween.Hash
                    ("scale", new Vector3(curTarget.transform.localScale.x + 0.1f, curTarget.transform.localScale.y + 0.1f, curTarget.transform.localScale.z + 0.1f),
                     "time", 0.3f));
                iTween.MoveTo(UI_Panal, iTween.Hash
                    ("position", Pos_UIHide,
                     "time", 0.3f,
                     "easeType", iTween.EaseType.easeInOutSine));
                Snd_Touch.Play();
                // Started by name; DragObject runs until touchRelease clears isTouch.
                StartCoroutine("DragObject");
            }
            else
            {
                // A miss clears isTouch so the next touch can try again.
                isTouch = false;
            }
        }
    }

    void touchRelease(Vector3 position)
    {
        // Clearing isTouch ends the DragObject loop on its next frame.
        isTouch = false;
        string curTargetName;
        string detectTargetName;

        if (curTarget != null)
        {
            // Matching uses the text before the first underscore; for example, i_obj over an area
            // named i_CheckArea gives i and i, which is a match.
            curTargetName = curTarget.name.Split('_')[0];
        }
        else
        {
            curTarget = null;
            detectTarget = null;
            return;
        }

        if (detectTarget != null)
        {
            detectTargetName = detectTarget.name.Split('_')[0];
            if (curTargetName.Equals(detectTargetName))
            {
                // A correct drop stops the idle timer until the next round restarts it.
                currectAction();
                timerStop();
            }
            else
            {
                // A wrong area restarts the idle timer; a drop outside any area returns the object
                // without touching the timer.
                returnOriginPos(curTargetName);
                timerStart();
            }
        }
        else
        {
            returnOriginPos(curTargetName);
        }
    }
    /// <summary>
    /// Returns the object hit by a UICam ray at the screen position when it is tagged TouchAble,
    /// otherwise null; the local curTarget shadows the field, which stays unchanged here.
    /// </summary>
    GameObject GetTouchObject(Vector3 position)
    {
        RaycastHit hit;
        GameObject curTarget = null;
        Ray ray = UICam.ScreenPointToRay(position);
        if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
        {
            if (hit.collider.gameObject.tag.Equals("TouchAble"))
            {
                curTarget = hit.collider.gameObject;
            }
        }
        return curTarget;
    }

    /// <summary>
    /// Runs every drag frame with the current area: entering a matching area starts one looping
    /// ping-pong pulse with BulkAction as its start callback, and leaving it for a wrong area or
    /// none stops the pulse.
    /// </summary>
    void Drag(GameObject detectTarget)
    {
        if (detectTarget != null)
        {
            if (curTarget.name.Split('_')[0].Equals(detectTarget.name.Split('_')[0]))
            {
                    if (!isDetected)
                    {
                        isDetected = true;
                        isBulk = true;
                        iTween.ScaleTo(curTarget, iTween.Hash
                            ("scale", new Vector3(curTarget.transform.localScale.x + 0.1f, curTarget.transform.localScale.y + 0.1f, curTarget.transform.localScale.z + 0.1f),
                             "time", 0.3f,
                             "loopType", iTween.LoopType.pingPong,
                             "onstart","BulkAction",
                             "onstarttarget",gameObject));
                    }
            }
            else
            {
                if (isDetected)
                {
                    isDetected = false;
                    iTween.Stop(curTarget);
                    // Scale goes back to exactly (1,1,1), not to the size before the touch
                    // enlarged it.
                    iTween.ScaleTo(curTarget, iTween.Hash
                        ("scale", new Vector3(1, 1, 1),
                         "time", 0.3f));
                }
            }
        }
        else
        {
            if (isDetected)
            {
                isDetected = false;
                Debug.Log("release");
                iTween.Stop(curTarget);
                iTween.ScaleTo(curTarget, iTween.Hash
                    ("scale", new Vector3(1, 1, 1),
                     "time", 0.3f));
            }
        }
    }

    /// <summary>
    /// Keeps the grab offset and the object's original screen depth, so the object follows the
    /// pointer without jumping or changing its distance from UICam.
    /// </summary>
    IEnumerator DragObject()
    {
        Vector3 originPos = curTarget.transform.position;
        Vector3 scrSpace = UICam.WorldToScreenPoint(curTarget.transform.position);
        Vector3 offset = curTarget.transform.position - UICam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z));

        while (isTouch)
        {
            Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
            curTarget.transform.position = UICam.ScreenToWorldPoint(curScreenSpace) + offset;

            // Projects the object's new position to screen space through UICam, then CheckArea
            // casts that screen point through GameCam, so the area found is the one seen under the
            // object in the game view.
            Vector3 gameAreaPos = UICam.WorldToScreenPoint(curTarget.transform.position);
            detectTarget = CheckArea(gameAreaPos);

            Drag(detectTarget);
            // Yielding 0 resumes on the next frame, giving one follow step per frame.
            yield return 0;
        }
    }

    /// <summary>
    /// Flips isBulk on each call and plays the sound only when it was true, so the sound plays on
    /// every second call.
    /// </summary>
    void BulkAction()
    {
        if (isBulk)
        {
            isBulk = false;
            Snd_ObjBulk.Play();
        }
        else
        {
            isBulk = true;
        }
    }

    /// <summary>
    /// Sends the object back to the Origin_touchObj slot picked by nameByIndex and restores the
    /// tool panel; isReturn blocks touches until delay_reTurn clears it 0.5 s later, matching the
    /// 0.5 s move.
    /// </summary>
    void returnOriginPos(string curTargetName)
    {
        isReturn = true;
        Snd_Fail.Play();
        iTween.Stop(curTarget);
        iTween.ScaleTo(curTarget, iTween.Hash
            ("scale", new Vector3(1, 1, 1),
             "time", 0.3f));
        iTween.MoveTo(curTarget, iTween.Hash
            ("position", Origin_touchObj[nameByIndex(curTarget.name)],
             "time", 0.5f));
        iTween.MoveTo(UI_Panal, iTween.Hash
            ("position", Pos_UIOrigin,
             "time", 0.3f,
             "easeType", iTween.EaseType.easeInOutSine));

        StartCoroutine("delay_reTurn");
    }

    /// <summary>
    /// Also shows the guide hand again if touchBegan had hidden it.
    /// </summary>
    IEnumerator delay_reTurn()
    {
        yield return new WaitForSeconds(0.5f);
        isReturn = false;
        if (!GuideHand.activeSelf)
        {
            GuideHand.SetActive(true);
        }
    }

    void currectAction()
    {
        iTween.Stop(curTarget);
        iTween.ScaleTo(curTarget, iTween.Hash
            ("scale", new Vector3(1, 1, 1),
             "time", 0.3f));
        // The exact object name (i_obj to l_obj give 0 to 3) picks which correct object, guide
        // grid and underline to toggle.
        int index = nameByIndex(curTarget.name);
        CurrectObjects[index].SetActive(true);
        GuideGrid[index].SetActive(false);
        UnderLine[index].SetActive(false);

        curTarget.SetActive(false);
        // gameIndex advances before Scheduler_check starts, so its check against 4 already counts
        // this success.
        gameIndex += 1;
        StartCoroutine(Scheduler_check(index));
    }

    /// <summary>
    /// Parents the current object under the tool panel and clears both targets.
    /// </summary>
    void UI_EndAction()
    {
        curTarget.transform.parent = UI_Panal.transform;
        curTarget = null;
        detectTarget = null;
    }


    /// <summary>
    /// Completion timeline for the card at the success index, used directly rather than through
    /// cardIndex: back 0.5 s, spin and pop 1 s, success sound, effect and dialog after 0.5 s, exit
    /// after 2 s, then the next round or the ending after 1 s more.
    /// </summary>
    IEnumerator Scheduler_check(int successIndex)
    {
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(Cards[successIndex], iTween.Hash
            ("position", Pos_CompleteAction_back,
             "time", 0.5f,
             "easeType", iTween.EaseType.easeInOutSine));
        yield return new WaitForSeconds(0.8f);

        Snd_Spin.Play();
        // iTween RotateBy amounts are in full turns, so z 3 spins the card three times.
        iTween.RotateBy(Cards[successIndex], iTween.Hash
            ("z", 3,
             "time", 1f,
             "easeType", iTween.EaseType.spring));
        iTween.MoveTo(Cards[successIndex], iTween.Hash
            ("position", Pos_CompleteAction_Pop,
             "time", 1f,
             "easeType", iTween.EaseType.spring));

        yield return new WaitForSeconds(1);
        Snd_Spin.Stop();
        Snd_Sucess.Play();

        yield return new WaitForSeconds(0.5f);
        // A fresh copy of the Eff_Complete template is placed at the template's position, so each
        // success gets its own effect.
        GameObject cloneEff = Instantiate(Eff_Complete) as GameObject;
        cloneEff.transform.position = Eff_Complete.transform.position;
        cloneEff.SetActive(true);
        Dialog_Success[successIndex].SetActive(true);
        yield return new WaitForSeconds(2);
        Snd_DisAppear.Play();
        iTween.MoveTo(Cards[successIndex], iTween.Hash
            ("position", Pos_CompleteAction_Exit,
             "time", 0.5f,
             "easeType", iTween.EaseType.linear));
        // Targets are cleared only now, after the exit move has started.
        curTarget = null;
        detectTarget = null;

        yield return new WaitForSeconds(1);
        // Later rounds run GameStart without Action_Impact and bring up the tool panel and idle
        // timer 2.5 s later; after four successes the ending plays.
        if (gameIndex < 4)
        {
            GameStart();
            yield return new WaitForSeconds(2.5f);

            UIPop();
            timerStart();
        }
        else
        {
            StartCoroutine(Ending());
        }
    }
    /// <summary>
    /// Turns each ending card to the rotation of its Pos_EndingCard at speed 50, 0.3 s apart.
    /// </summary>
    IEnumerator Ending()
    {
        for (int i = 0; i < EndingCard.Length; i++)
        {
            iTween.RotateTo(EndingCard[i], iTween.Hash
                ("rotation", Pos_EndingCard[i],
                 "speed", 50,
                 "easeType", iTween.EaseType.easeInOutSine));
            Snd_CardSwip.Play();
            yield return new WaitForSeconds(0.3f);

            // After the card at index 3, waits 1 s, shows the clear effect, and after 3 s
            // deactivates this GameObject, which also halts its Update and coroutines.
            if (i == 3)
            {
                yield return new WaitForSeconds(1);
                Snd_Complete.Play();
                Eff_Clear.SetActive(true);
                yield return new WaitForSeconds(3);
                gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Maps the four exact names to 0 to 3; any other name falls back to 0.
    /// </summary>
    int nameByIndex(string name)
    {
        if (name.Equals("i_obj"))
        {
            return 0;
        }
        else if (name.Equals("j_obj"))
        {
            return 1;
        }
        else if (name.Equals("k_obj"))
        {
            return 2;
        }
        else if (name.Equals("l_obj"))
        {
            return 3;
        }
        return 0;
    }

    /// <summary>
    /// Returns the object hit through GameCam only when the part of its name after the first
    /// underscore is exactly CheckArea, as in i_CheckArea; other hits and misses give null.
    /// </summary>
    GameObject CheckArea(Vector3 position)
    {
        RaycastHit hit;
        GameObject collObj = null;
        Ray ray = GameCam.ScreenPointToRay(position);
        Debug.DrawRay(ray.origin, ray.direction * 10);

        if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
        {
            if (hit.collider.gameObject.name.Split('_')[1].Equals("CheckArea"))
            {
                collObj = hit.collider.gameObject;
            }
            else
            {
                collObj = null;
            }
        }
        return collObj;
    }

    /// <summary>
    /// Forward shuffle in place: slot i swaps with a random slot from 0 to i, because Random.Range
    /// with ints excludes its maximum; for i = 0 the first slot swaps with itself.
    /// </summary>
    void RandomIndexSorting(int[] ary)
    {
        for (int i = 0; i < ary.Length; i++)
        {
            int index = Random.Range(0, i+1);

            int temp = ary[i];
            ary[i] = ary[index];
            ary[index] = temp;
        }
    }

    /// <summary>
    /// Zeroes the count and lets Update accumulate it.
    /// </summary>
    void timerStart()
    {
        stime = 0;
        isStop = false;
    }

    /// <summary>
    /// Halts accumulation, so Dialog_Wait does not show again until timerStart runs.
    /// </summary>
    void timerStop()
    {
        isStop = true;
        stime = 0;
    }
}
