/*
 * Runs a photo-matching round and then hands off to a second game. Guide cut scenes introduce the
 * board, then four photo pairs are shown one at a time, and the player must tap either the before
 * or the after photo, as drawn at random. Coroutines drive the sequence, each started by name, and
 * most of them wait on cut-scene objects from the SE manager until those objects deactivate
 * themselves. Update reads touch input only while isTouchEnable is set, which NextPritevioPoto
 * turns on and CorrectPotoCoroutine turns off. After the fourth pair the clear cut plays, nStep
 * advances and StartStep runs the Boots step, which activates BootsGameManager and deactivates
 * this object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class EP225_C3_2_GameManager : MonoBehaviour
{
    public GameObject Pritevio;
    public GameObject PritevioFrame;
    public GameObject PritevioSelectFrame;

    public GameObject[] SelectPotoPositions;
    public GameObject[] SelectedPotoPositionRects;

    public GameObject[] PritevioPotoPosition_Before_Array;
    public GameObject[] PritevioPotoPosition_After_Array;

    public GameObject[] PritevioPoto_Before_Array;
    public GameObject[] PritevioPoto_After_Array;

    /// <summary>
    /// Pool of question types that NextPritevioPoto draws from without replacement, where 0 asks
    /// for the before photo and 1 for the after photo; across the four pairs each type is asked
    /// exactly twice in random order, and the list is empty after the fourth draw.
    /// </summary>
    private List<int> RandomSelect_List = new List<int> { 0, 0, 1, 1 };

    /// <summary>
    /// Type of the current question (0 before, 1 after); it also indexes the hint cut, the target
    /// slot in SelectPotoPositions and the rectangle in SelectedPotoPositionRects.
    /// </summary>
    private int nGameOrder;
    /// <summary>
    /// Advanced only in CorrectPotoCoroutine, after the clear cut of the fourth pair has finished.
    /// </summary>
    private int nStep;

    /// <summary>
    /// Index of the current photo pair, from 0 to 3, shared by the before and after photo arrays
    /// and their board markers; moving past 3 ends the step.
    /// </summary>
    private int nPritevioPotoNumber;

    private Vector3 CenterPosition;
    private Vector3 DefaultScale;

    public GameObject BootsGameManager;

    public EP225_C3_2_SEManager SEManager;

    public Camera UICamera;
    private GameObject HitObj;

    private bool isTouchEnable;

    /// <summary>
    /// Seconds since the last raycast hit while touch is enabled; reaching 10 plays a hint and
    /// restarts the count.
    /// </summary>
    private float fWait_Time;

    enum PotoType
    {
        jaguar,
        butterfly,
        parrot,
        spider
    }

    // Use this for initialization
    void Start()
    {
        // Camera x and y combined with the frame's z; photos zoom to this centre point, and the
        // frame returns to it at the end.
        CenterPosition = new Vector3(UICamera.gameObject.transform.position.x, UICamera.gameObject.transform.position.y, PritevioFrame.transform.position.z);
        // Every photo shown later is scaled from this base, the scale of the first before photo,
        // and not from its own scale.
        DefaultScale = PritevioPoto_Before_Array[0].transform.localScale;
        SetFrameNumber();
        StartStep();
    }

    // Update is called once per frame
    void Update()
    {
        // Input and the idle timer run only between the end of the question cut and a correct
        // answer.
        if (isTouchEnable)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray sRay = UICamera.ScreenPointToRay(Input.mousePosition);
                HitObj = null;
                RaycastHit Hit;
                if (Physics.Raycast(sRay, out Hit, Mathf.Infinity))
                {
                    // Any click whose ray hits a collider resets the idle timer, even off the
                    // photos; a hit on an object whose tag contains CollisionBox is handled as a
                    // choice and returns before the timer advances this frame.
                    fWait_Time = 0;
                    if (Hit.collider.gameObject.tag.Contains("CollisionBox"))
                    {
                        HitObj = Hit.collider.gameObject;
                        SelectPoto(HitObj);
                        return;
                    }
                }
            }
            fWait_Time += Time.deltaTime;
            // For example, with no hit for 10 seconds of frames, the hint for the current question
            // type plays and the timer restarts from 0.
            if (fWait_Time >= 10)
            {
                fWait_Time = 0;
                SEManager.PlayPritevioHints(nGameOrder);
            }
        }
    }

    void SetFrameNumber()
    {
        int FrameNumber = 0;
        // With no SaveFrameNumber object, FrameNumber stays 0; otherwise it is the first saved
        // value plus one, so a saved 2 selects frame 3.
        GameObject SaveFrameNumber = GameObject.Find("SaveFrameNumber");
        if (SaveFrameNumber != null)
        {
            EP225_C3_1_SaveFrameNumber SFN = SaveFrameNumber.GetComponent<EP225_C3_1_SaveFrameNumber>();
            FrameNumber = SFN.GetFrameNumArray()[0] + 1;
        }
        for (int i = 0; i < PritevioSelectFrame.transform.childCount; i++)
        {
            // Matching is by substring on the child name and stops at the first child, in
            // hierarchy order, that contains the number.
            if (PritevioSelectFrame.transform.GetChild(i).name.Contains(FrameNumber.ToString()))
            {
                PritevioSelectFrame.transform.GetChild(i).gameObject.SetActive(true);
                break;
            }
        }
    }

    void SetPotoSize(GameObject potoObj)
    {
        float DefaultRatio = 4f / 3f;
        float ScreenRatio = (float)Screen.height / (float)Screen.width;
        // Only x is widened by 4/3, so a scale of (2.5, 2.5, 2.5) becomes about (3.33, 2.5, 2.5).
        potoObj.transform.localScale = new Vector3(potoObj.transform.localScale.x * DefaultRatio, potoObj.transform.localScale.y, potoObj.transform.localScale.z);
    }

    //Pritevio Step
    void StartStep()
    {
        if (nStep == 0)
        {
            // Coroutines here are started by name string, so renaming one of these methods breaks
            // the call without a compile error.
            StartCoroutine("StartPritevioStepCoroutine");
        }
        else if (nStep == 1)
        {
            // BootsStep
            StartCoroutine("StartBootsStepCoroutine");
        }
        else
        {
            Debug.Log("Clear");
        }
    }
    IEnumerator StartPritevioStepCoroutine()
    {
        // Pritevio Guides 1
        yield return new WaitForSeconds(0.5f);// guide delay
        // The frame drops in from 5 units above and the character rises from 5 units below, both
        // over one second.
        PritevioFrame.SetActive(true);
        iTween.MoveFrom(PritevioFrame, PritevioFrame.transform.position + new Vector3(0, 5, 0), 1);
        Pritevio.SetActive(true);
        iTween.MoveFrom(Pritevio, Pritevio.transform.position - new Vector3(0, 5, 0), 1);
        SEManager.PlaySEAppear();
        yield return new WaitForSeconds(1);// appear time

        // Pritevio Guides 2
        yield return StartCoroutine("WaitCoroutine", SEManager.PlayPritevioGuides(0));
        yield return new WaitForSeconds(0.5f);

        // Pritevio Guides 3
        yield return StartCoroutine("WaitCoroutine", SEManager.PlayPritevioGuides(1));
        // The before markers pulse after the second guide, and the after markers pulse after the
        // third.
        yield return StartCoroutine("PritevioPotoPositionHighlight", true);

        // Pritevio Guides 4
        yield return StartCoroutine("WaitCoroutine", SEManager.PlayPritevioGuides(2));
        yield return StartCoroutine("PritevioPotoPositionHighlight", false);
        // Pritevio out
        Vector3 UIPosition = UICamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.08f, Screen.height * 0.85f, 0f));
        iTween.MoveTo(PritevioFrame, new Vector3(UIPosition.x, UIPosition.y, PritevioFrame.transform.position.z), 0.5f);
        iTween.ScaleTo(PritevioFrame, new Vector3(0.3f, 0.3f, 0.3f), 0.5f);
        iTween.MoveTo(Pritevio, Pritevio.transform.position - new Vector3(0, 5, 0), 1);
        SEManager.PlaySEAway();
        yield return new WaitForSeconds(1);// away time

        StartCoroutine("NextPritevioPoto");
    }

    // Poto
    IEnumerator PritevioPotoPositionHighlight(bool isBefore)
    {
        GameObject[] PotoPosition_Array;
        if (isBefore)
            PotoPosition_Array = PritevioPotoPosition_Before_Array;
        else
            PotoPosition_Array = PritevioPotoPosition_After_Array;

        // Afterwards every marker is reset to the first marker's scale, so the markers are
        // expected to share one scale; this local hides the field of the same name.
        Vector3 DefaultScale = PotoPosition_Array[0].transform.localScale;
        foreach (GameObject child in PotoPosition_Array)
        {
            // Each marker grows to 1.2 times its size and back every 0.25 seconds for about one
            // second, until iTween.Stop halts it.
            iTween.ScaleTo(child, 
                iTween.Hash("scale", DefaultScale * 1.2f,
                "time", 0.25f,
                "easetype",iTween.EaseType.linear,
                "looptype", iTween.LoopType.pingPong));
        }
        SEManager.PlaySEHighLight();
        yield return new WaitForSeconds(1);
        foreach (GameObject child in PotoPosition_Array)
        {
            iTween.Stop(child);
            child.transform.localScale = DefaultScale;
        }
        yield return new WaitForSeconds(0.5f);
    }

    IEnumerator NextPritevioPoto()
    {
        // Draws a question type without replacement; with {0,0,1,1}, a first draw of index 2 gives
        // 1 (after) and leaves {0,0,1}.
        int randNum = UnityEngine.Random.Range(0, RandomSelect_List.Count);
        nGameOrder = RandomSelect_List[randNum];
        RandomSelect_List.RemoveAt(randNum);

        foreach (GameObject child in SelectedPotoPositionRects)
        {
            child.SetActive(true);
            iTween.MoveFrom(child, child.transform.position + new Vector3(0, 5, 0), 1);
        }
        SEManager.PlaySEAppear();

        ShowPritevioPoto(nPritevioPotoNumber);

        yield return new WaitForSeconds(1);// appear time

        yield return StartCoroutine("WaitCoroutine", SEManager.PlayPritevioStart(nGameOrder));

        // Touch is enabled only once the start cut has finished, so taps during the intro are
        // ignored.
        isTouchEnable = true;
        SEManager.PlaySEHighLight();
        // Only the target slot's rectangle gets the effect, while the touch effects for both
        // photos come on.
        SelectedPotoPositionRects[nGameOrder].SendMessage("StartEff");
        SEManager.StartEffPritevioTouch();
    }

    void ShowPritevioPoto(int nPotoNum)
    {
        // Before
        PritevioPoto_Before_Array[nPotoNum].transform.position = SelectPotoPositions[0].transform.position - new Vector3(5,0,0);
        // Scale is reset from DefaultScale each time instead of being multiplied, so with a base
        // of (1,1,1) each photo ends at about (3.33, 2.5, 2.5) after SetPotoSize.
        PritevioPoto_Before_Array[nPotoNum].transform.localScale = DefaultScale * 2.5f;
        SetPotoSize(PritevioPoto_Before_Array[nPotoNum]);
        PritevioPoto_Before_Array[nPotoNum].SetActive(true);
        // The before photo slides in from 5 units left of slot 0, and the after photo mirrors it
        // from 5 units right of slot 1.
        iTween.MoveTo(PritevioPoto_Before_Array[nPotoNum], SelectPotoPositions[0].transform.position, 1);
        // After
        PritevioPoto_After_Array[nPotoNum].transform.position = SelectPotoPositions[1].transform.position + new Vector3(5, 0, 0);
        PritevioPoto_After_Array[nPotoNum].transform.localScale = DefaultScale * 2.5f;
        SetPotoSize(PritevioPoto_After_Array[nPotoNum]);
        PritevioPoto_After_Array[nPotoNum].SetActive(true);
        iTween.MoveTo(PritevioPoto_After_Array[nPotoNum], SelectPotoPositions[1].transform.position, 1);
    }

    void SelectPoto(GameObject PotoObj)
    {
        // Photo names must contain bn for a before photo and an for an after photo, because that
        // substring decides correctness.
        if (nGameOrder == 0)// 0 : before , 1 : after
        {
            if (PotoObj.name.Contains("bn"))
            {
                StartCoroutine("CorrectPotoCoroutine");
            }
            else
            {
                // A wrong tap on question 0 switches off touch effect 1, and one on question 1
                // switches off effect 0; touch stays enabled, so the player can try again.
                SEManager.StopEffPritevioTouch(1);
                SEManager.PlayPritevioFail();
            }
        }
        else
        {
            if (PotoObj.name.Contains("an"))
            {
                StartCoroutine("CorrectPotoCoroutine");
            }
            else
            {
                SEManager.StopEffPritevioTouch(0);
                SEManager.PlayPritevioFail();
            }
        }
    }

    IEnumerator CorrectPotoCoroutine()
    {
        // Touch and both colliders of the pair are switched off first, so further taps cannot
        // start this coroutine again while it runs.
        isTouchEnable = false;

        PritevioPoto_Before_Array[nPritevioPotoNumber].collider.enabled = false;
        PritevioPoto_After_Array[nPritevioPotoNumber].collider.enabled = false;

        SEManager.StopEffPritevioTouch(2);

        SEManager.PlaySESuccessPoto();
        SelectedPotoPositionRects[nGameOrder].SendMessage("StopEff");
        SEManager.PlayEffSuccess(SelectPotoPositions[nGameOrder].transform.position);
        yield return new WaitForSeconds(0.5f);// poto focus delay

        SEManager.PlayPritevioSuccess01(nPritevioPotoNumber);// pritevio guide
        yield return new WaitForSeconds(0.5f);

        // poto out movie
        Vector3 CurrentScale = PritevioPoto_Before_Array[nPritevioPotoNumber].transform.localScale;
        // CurrentScale is read from the before photo and also applied to the after photo, so both
        // zoom to 1.3 times, then shrink to 0.6 and 0.1 times the same size.
        SEManager.PlaySEAppear();
        iTween.MoveTo(PritevioPoto_Before_Array[nPritevioPotoNumber], new Vector3(CenterPosition.x, CenterPosition.y, 1), 1);
        iTween.ScaleTo(PritevioPoto_Before_Array[nPritevioPotoNumber], CurrentScale * 1.3f, 1);
        // PlayPritevioSuccess01 already activated this cut above, so here it is only awaited
        // through the field.
        yield return StartCoroutine("WaitCoroutine", SEManager.CS_PritevioSuccess_01[nPritevioPotoNumber]);
        SEManager.PlaySEAway();
        // Each photo parks 0.1 lower in z than its rectangle.
        iTween.MoveTo(PritevioPoto_Before_Array[nPritevioPotoNumber], SelectedPotoPositionRects[0].transform.position - new Vector3(0, 0, 0.1f), 1);
        iTween.ScaleTo(PritevioPoto_Before_Array[nPritevioPotoNumber], CurrentScale * 0.6f, 1);
        yield return new WaitForSeconds(1);// away time

        SEManager.PlaySEAppear();
        iTween.MoveTo(PritevioPoto_After_Array[nPritevioPotoNumber], new Vector3(CenterPosition.x, CenterPosition.y, 1), 1);
        iTween.ScaleTo(PritevioPoto_After_Array[nPritevioPotoNumber], CurrentScale * 1.3f, 1);
        yield return new WaitForSeconds(0.5f);
        yield return StartCoroutine("WaitCoroutine", SEManager.PlayPritevioSuccess02(nPritevioPotoNumber));
        SEManager.PlaySEAway();
        iTween.MoveTo(PritevioPoto_After_Array[nPritevioPotoNumber], SelectedPotoPositionRects[1].transform.position - new Vector3(0, 0, 0.1f), 1);
        iTween.ScaleTo(PritevioPoto_After_Array[nPritevioPotoNumber], CurrentScale * 0.6f, 1);
        yield return new WaitForSeconds(1);// away time

        SelectedPotoPositionRects[0].SetActive(false);
        SelectedPotoPositionRects[1].SetActive(false);
        SEManager.PlaySEAway();
        // Both photos shrink to 0.1 times their size and fly back to their markers on the board,
        // and the markers are then hidden.
        iTween.MoveTo(PritevioPoto_Before_Array[nPritevioPotoNumber], PritevioPotoPosition_Before_Array[nPritevioPotoNumber].transform.position, 1f);
        iTween.ScaleTo(PritevioPoto_Before_Array[nPritevioPotoNumber], CurrentScale * 0.1f, 1);
        iTween.MoveTo(PritevioPoto_After_Array[nPritevioPotoNumber], PritevioPotoPosition_After_Array[nPritevioPotoNumber].transform.position, 1f);
        iTween.ScaleTo(PritevioPoto_After_Array[nPritevioPotoNumber], CurrentScale * 0.1f, 1);
        yield return new WaitForSeconds(1);// away time

        PritevioPotoPosition_Before_Array[nPritevioPotoNumber].SetActive(false);
        PritevioPotoPosition_After_Array[nPritevioPotoNumber].SetActive(false);
        nPritevioPotoNumber++;

        // Indices 0 to 3 cover four pairs; after the fourth, the marker parent is hidden and the
        // frame returns to the centre at full scale before the clear cut plays.
        if (nPritevioPotoNumber > 3)
        {
            PritevioPotoPosition_Before_Array[0].transform.parent.gameObject.SetActive(false);

            iTween.MoveTo(PritevioFrame, CenterPosition, 0.5f);
            iTween.ScaleTo(PritevioFrame, new Vector3(1, 1, 1), 0.5f);

            yield return StartCoroutine("WaitCoroutine", SEManager.PlayClear(nStep));
            // nStep 0 runs the Pritevio step, 1 the Boots step, anything else only logs.
            nStep++;
            StartStep();
        }
        else
        {
            // Otherwise the next pair starts with a fresh question type drawn from the pool.
            StartCoroutine("NextPritevioPoto");
        }
    }

    // Boots
    IEnumerator StartBootsStepCoroutine()
    {
        SEManager.PlaySEAway();
        // The frame and the rectangles move upward out of place before control passes to
        // BootsGameManager; deactivating this object also stops its coroutines and its Update.
        iTween.MoveTo(PritevioFrame, PritevioFrame.transform.position + new Vector3(0, 15, 0), 1);
        iTween.MoveTo(SelectedPotoPositionRects[0], SelectedPotoPositionRects[0].transform.position + new Vector3(0, 5, 0), 1);
        iTween.MoveTo(SelectedPotoPositionRects[1], SelectedPotoPositionRects[1].transform.position + new Vector3(0, 5, 0), 1);
        yield return new WaitForSeconds(1);// away time
        BootsGameManager.SetActive(true);
        gameObject.SetActive(false);
    }

    IEnumerator WaitCoroutine(GameObject Cut)
    {
        // Polls once per frame, so a cut that never deactivates itself leaves the caller waiting
        // forever.
        while (Cut.activeSelf)
        {
            yield return null;
        }
    }
}
