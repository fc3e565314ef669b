/*
 * Runs a find-the-seeds round: four seeds are shuffled onto fixed slots while two ants walk
 * looping paths. During each drag, the position of Rens is compared with every unfound slot and
 * with both ants. A slot hit starts a timed chain of tweens: the magnifier leaves, a pocket comes
 * in, the seed flies along a path, the pocket squashes, the seed is hidden and the pocket leaves.
 * That chain ends in completeChecking, which either brings the magnifier back or shows the clear
 * effect. An ant hit pauses that ant and shows a fail dialog. An idle timer, restarted on release
 * and stopped while dragging, shows a wait dialog.
 */
using UnityEngine;
using System.Collections;

public class GameController_e103w4G1 : myTouchController {

    /// <summary>
    /// Slot transforms: Start copies position, scale and (except for H_seed) rotation from slot i
    /// onto the seed chosen by randIndex[i], and drag tests Rens against these same slots.
    /// </summary>
    public Transform[] SeedPos;
    /// <summary>
    /// Seeds and SeedPockets are indexed by seed identity, which the switch in drag maps to the H,
    /// I, J and K success dialogs, not by slot.
    /// </summary>
    public GameObject[] Seeds;
    public GameObject[] SeedPockets;

    public GameObject Rens;
    public Transform MagnifierBody;
    public Transform MagnifierBodyOutPos;

    public Transform ObjActionPos;
    public Transform objActionBasePos;

    /// <summary>
    /// One flag per slot, so each slot starts its find sequence only once.
    /// </summary>
    private bool[] isFind;
    /// <summary>
    /// Maps slot to seed identity: after a shuffle to {2,0,3,1}, slot 0 holds Seeds[2], and finding
    /// it opens SeedPockets[2] and Dialog_Success_J.
    /// </summary>
    private int[] randIndex;
    /// <summary>
    /// Scratch counter for completeChecking; it is reset to 0 only on the branch that brings the
    /// magnifier back.
    /// </summary>
    private int activeCheck;

    public GameObject Actor_ant_01;
    public GameObject Actor_ant_02;

    public GameObject Dialog_and_01_Start;
    public GameObject Dialog_and_02_Start;
    public GameObject Dialog_and_01_action;
    public GameObject Dialog_and_02_action;
    public GameObject Dialog_Success_H;
    public GameObject Dialog_Success_I;
    public GameObject Dialog_Success_J;
    public GameObject Dialog_Success_K;
    public GameObject Dialog_FindAnt01;
    public GameObject Dialog_FindAnt02;
    public GameObject Dialog_wait;
    public GameObject Dialog_end;

    /// <summary>
    /// Set when Rens reaches an ant, so the pause and dialog fire once until delayAfterResum clears
    /// the flag.
    /// </summary>
    private bool isAnt01Stop;
    private bool isAnt02Stop;

    public GameObject Eff_HandEff;
    public GameObject Dialog_Start;
    public GameObject Eff_FindEff;

    public AudioSource Snd_Find;
    public AudioSource Snd_Fail;
    public AudioSource Snd_FindAnt;
    public AudioSource Snd_inThePocket;
    public AudioSource Snd_SeedPocket;
    public AudioSource SE_ReadingGlasses;

    public GameObject Eff_Clear;

    void Start()
    {
        // initStep_MagnifierIn, called below, sets touchEnable back to true straight away, and
        // Eff_Start sets it again after 0.5 s.
        touchEnable = false;
        isStop = true;
        stime = 0f;

        Dialog_Start.SetActive(true);

        // The loop below indexes isFind and randIndex by slot, so SeedPos must have at most four
        // entries.
        isFind = new bool[4];

        
		randIndex = new int[4] {0,1,2,3};
        RandomSorting(randIndex);

        for (int i = 0; i < SeedPos.Length; i++)
        {
            isFind[i] = false;

            Seeds[randIndex[i]].transform.position = SeedPos[i].position;
            Seeds[randIndex[i]].transform.localScale = SeedPos[i].localScale;
            // The seed named H_seed gets a local rotation built directly from component values,
            // keeping its own z and w. Every other seed copies its slot's world rotation.
            if (Seeds[randIndex[i]].name.Equals("H_seed"))
            {
                Seeds[randIndex[i]].transform.localRotation = new Quaternion(12,180,Seeds[randIndex[i]].transform.localRotation.z,Seeds[randIndex[i]].transform.localRotation.w);
            }
            else
            {
                Seeds[randIndex[i]].transform.rotation = SeedPos[i].rotation;
            }
            Seeds[randIndex[i]].SetActive(true);
        }

        initStep_MagnifierIn();
        Dialog_and_01_Start.SetActive(true);

        // Ant 1 follows Ant01Path forever at speed 0.1 after a 1 s delay, facing along the path;
        // drag pauses it with iTween.Pause.
        iTween.MoveTo(Actor_ant_01, iTween.Hash("name", "ant01_move", "path", iTweenPath.GetPath("Ant01Path"),
                                                "speed", 0.1f, "delay", 1, "easeType", iTween.EaseType.linear,
                                                "looptype", iTween.LoopType.loop, "orienttopath", true, 
                                                "looktime", 0.1f, "islocal", true, "lookahead", 0.001f));

        

        Dialog_and_02_Start.SetActive(true);
        // Ant 2 does the same on Ant02Path, starting after 0.5 s.
        iTween.MoveTo(Actor_ant_02, iTween.Hash("name", "ant02_move", "path", iTweenPath.GetPath("Ant02Path"),
                                                "speed", 0.1f, "delay", 0.5f, "easeType", iTween.EaseType.linear,
                                                "looptype", iTween.LoopType.loop, "orienttopath", true, 
                                                "looktime", 0.1f, "islocal", true, "lookahead", 0.001f));
        
        


        

        StartCoroutine(Eff_Start());
    }



    /// <summary>
    /// After 0.5 s, shows the hand hint and enables touch; touchBegan hides the hint on the first
    /// touch that hits something.
    /// </summary>
    IEnumerator Eff_Start()
    {
        yield return new WaitForSeconds(0.5f);

        Eff_HandEff.SetActive(true);
        touchEnable = true;
    }
    

    /// <summary>
    /// In-place shuffle. Random.Range(int, int) excludes the upper bound, so i+1 lets r equal i
    /// and an element may stay at its own slot.
    /// </summary>
    public void RandomSorting(int[] ary)
    {
        // Walks from the last index down to 1, swapping each element with a random one at or below
        // it. For length 4 that is three swaps (i = 3, 2, 1); for length 0 or 1 there are none.
        for (int i = (ary.Length - 1); i > 0; i--)
        {
            int r = Random.Range(0, i+1);
            int tmp = ary[i];
            ary[i] = ary[r];
            ary[r] = tmp;
        }
    }




    //----------------------------------------------------------------------------------//
    //--------------------------------touch 액션-------------------------------//
    //----------------------------------------------------------------------------------//



    public override void touchBegan(GameObject touchTarget)
    {
        if (touchTarget != null)
        {
            if (Eff_HandEff.activeSelf)
            {
                Eff_HandEff.SetActive(false);
            }
        }
    }

    public override void touchRelease(GameObject touchTarget)
    {
        // Any release restarts the idle count from zero.
        timerStart();
    }


    /// <summary>
    /// Stops the idle timer on every drag call, then tests each slot with a square box of
    /// half-width range in x and y (z is ignored). With range 0.005 and a slot at x = 1.0, Rens x
    /// from 0.995 to 1.005 counts.
    /// </summary>
    public override void drag(GameObject dragTarget)
    {
        timerStop();
        for (int i = 0; i < SeedPos.Length; i++)
        {
            if (Rens.transform.position.x <= SeedPos[i].position.x + range &&
                Rens.transform.position.x >= SeedPos[i].position.x - range &&
                Rens.transform.position.y <= SeedPos[i].position.y + range &&
                Rens.transform.position.y >= SeedPos[i].position.y - range)
            {
                // The delays in the calls below line up. The pocket arrives at 1.5 + 1.5 = 3.0 s,
                // the seed path runs from 3.0 s to 3.8 s, and the pocket squash starts at 3.7 s.
                if (!isFind[i])
                {
                    isFind[i] = true;

                    SeedPockets[randIndex[i]].SetActive(true);
                    SecondStep_PocketIn(SeedPockets[randIndex[i]]);
                    StartCoroutine(FirstStep_MagnifierOut());
                    // GetSeed gets the slot index i, which picks its path name, while the pocket
                    // calls get the seed identity randIndex[i].
                    GetSeed(Seeds[randIndex[i]], i);
                    SeedGetInAction_Start(randIndex[i]);
                    timerStop();

                    //Eff_FindEff
                    GameObject tempEff = Instantiate(Eff_FindEff) as GameObject;
                    tempEff.transform.parent = Eff_FindEff.transform.parent;
                    tempEff.transform.position = Eff_FindEff.transform.position;
                    tempEff.SetActive(true);

                    Snd_Find.Play();

                    // Seed identity picks the success dialog: 0 is H, 1 is I, 2 is J and 3 is K.
                    switch (randIndex[i])
                    {
                        case 0:
                            Dialog_Success_H.SetActive(true);

                            break;
                        case 1:
                            Dialog_Success_I.SetActive(true);

                            break;
                        case 2:
                            Dialog_Success_J.SetActive(true);

                            break;
                        case 3:
                            Dialog_Success_K.SetActive(true);

                            break;
                     
                    }

                    Snd_Find.Play();
                   
                    // Leaves the slot loop, so one drag call starts at most one find sequence.
                    break;
                }
            }
            // Outside slot i's box, a StopCoroutine by name is issued. Exact edge values satisfy
            // both this test and the inside test.
            if (Rens.transform.position.x >= SeedPos[i].position.x + range ||
                Rens.transform.position.x <= SeedPos[i].position.x - range ||
                Rens.transform.position.y >= SeedPos[i].position.y + range ||
                Rens.transform.position.y <= SeedPos[i].position.y - range)
            {
                StopCoroutine("FirstStep_MagnifierOut");
            }
        }


        // Uses the same box test around ant 1's current position; !isAnt01Stop keeps it from
        // firing again until the ant is resumed.
        if (Rens.transform.position.x <= Actor_ant_01.transform.position.x + range &&
            Rens.transform.position.x >= Actor_ant_01.transform.position.x - range &&
            Rens.transform.position.y <= Actor_ant_01.transform.position.y + range &&
            Rens.transform.position.y >= Actor_ant_01.transform.position.y - range &&
            !isAnt01Stop)
        {
            Dialog_and_01_action.SetActive(true);
            iTween.Pause(Actor_ant_01);
            isAnt01Stop = true;
            // Random.Range(0, 2) returns 0 or 1, so each fail dialog has an even chance.
            int rand = Random.Range(0, 2);
            if (rand == 0)
            {
                Dialog_FindAnt01.SetActive(true);
                timerStop();
            }
            else
            {
                Dialog_FindAnt02.SetActive(true);
                timerStop();
            }
            Snd_Fail.Play();

        }


        // Same as the ant 1 check; the branches here skip timerStop because drag already stopped
        // the timer at its top.
        if (Rens.transform.position.x <= Actor_ant_02.transform.position.x + range &&
            Rens.transform.position.x >= Actor_ant_02.transform.position.x - range &&
            Rens.transform.position.y <= Actor_ant_02.transform.position.y + range &&
            Rens.transform.position.y >= Actor_ant_02.transform.position.y - range &&
            !isAnt02Stop)
        {
            Dialog_and_02_action.SetActive(true);
            iTween.Pause(Actor_ant_02);
            isAnt02Stop = true;
            int rand = Random.Range(0, 2);
            if (rand == 0)
            {
                Dialog_FindAnt01.SetActive(true);
                
            }
            else
            {
                Dialog_FindAnt02.SetActive(true);
               
            }
            Snd_Fail.Play();

        }
        
    }

    void ResumeAntsMove()
    {
        StartCoroutine(delayAfterResum());
    }
    /// <summary>
    /// After 1 s, resumes whichever ants were paused and clears their flags, so hovering over them
    /// can trigger again.
    /// </summary>
    IEnumerator delayAfterResum()
    {
        yield return new WaitForSeconds(1f);
        if (isAnt01Stop)
        {
            iTween.Resume(Actor_ant_01);
            isAnt01Stop = false;
        }
        if (isAnt02Stop)
        {
            iTween.Resume(Actor_ant_02);
            isAnt02Stop = false;
        }
    }

    /// <summary>
    /// Snaps the magnifier to the base x and y, keeping its own z, then tweens it to ObjActionPos.
    /// The tween waits 0.5 s and runs 1.5 s with an overshoot ease, and DelaySound plays its sound
    /// at 0.7 s.
    /// </summary>
    void initStep_MagnifierIn()
    {
        touchEnable = true;
        MagnifierBody.position = new Vector3(objActionBasePos.position.x, objActionBasePos.position.y, MagnifierBody.transform.position.z);

        StartCoroutine(DelaySound());

        iTween.MoveTo(MagnifierBody.gameObject, iTween.Hash("x", ObjActionPos.position.x, "y", ObjActionPos.position.y,
                                                             "time", 1.5f, "delay", 0.5f, "looptype", iTween.LoopType.none,
                                                             "easetype", iTween.EaseType.easeOutBack));

    }

    IEnumerator DelaySound()
    {
        yield return new WaitForSeconds(0.7f);

        SE_ReadingGlasses.Play();

    }

    /// <summary>
    /// After 0.1 s, disables touch and clears touchTarget. After a further 0.5 s it starts a tween
    /// that waits another 0.5 s, then moves the magnifier to the out position over 1 s.
    /// </summary>
    IEnumerator FirstStep_MagnifierOut()
    {
        yield return new WaitForSeconds(0.1f);
        touchEnable = false;
        touchTarget = null;
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(MagnifierBody.gameObject, iTween.Hash("x", MagnifierBodyOutPos.position.x, "y", MagnifierBodyOutPos.position.y,
                                                             "time", 1f, "delay", 0.5f, "looptype", iTween.LoopType.none,
                                                             "easetype", iTween.EaseType.easeInBack));
    }

    /// <summary>
    /// The pocket is snapped to the base position, then moves in from 1.5 s to 3.0 s; its sound
    /// plays at 1.7 s, just after the move starts.
    /// </summary>
    void SecondStep_PocketIn(GameObject TargetPocket)
    {
        StartCoroutine(SecondStepDelaySound());

        TargetPocket.transform.position = new Vector3(objActionBasePos.position.x, objActionBasePos.position.y, TargetPocket.transform.position.z);
        iTween.MoveTo(TargetPocket.gameObject, iTween.Hash("x", ObjActionPos.position.x, "y", ObjActionPos.position.y,
                                                             "time", 1.5f, "delay", 1.5f, "looptype", iTween.LoopType.none,
                                                             "easetype", iTween.EaseType.easeOutExpo));
    }

    IEnumerator SecondStepDelaySound()
    {
        yield return new WaitForSeconds(1.7f);

        Snd_SeedPocket.Play();
    }

    /// <summary>
    /// The path name comes from the slot index, so slot 2 uses "Path2" and each slot needs its own
    /// path.
    /// </summary>
    void GetSeed(GameObject TargetSeed, int index)
    {
        iTween.MoveTo(TargetSeed, iTween.Hash("path", iTweenPath.GetPath("Path" + index), "time", 0.8f, "delay", 3, "easeType", iTween.EaseType.linear));
    }

    /// <summary>
    /// After 3.7 s, squashes the pocket to 1.2 times its width and 0.8 times its height. iTween
    /// then calls SeedGetInAction_End by name on this object, passing the seed identity.
    /// </summary>
    void SeedGetInAction_Start(int index)
    {
        Debug.Log("inthe pocket Action");
        iTween.ScaleTo(SeedPockets[index], iTween.Hash("x", SeedPockets[index].transform.localScale.x * 1.2f, "y", SeedPockets[index].transform.localScale.y * 0.8f, "time", 0.2f, "delay", 3.7f, "easeType", iTween.EaseType.easeOutExpo, "oncomplete", "SeedGetInAction_End", "oncompletetarget", this.gameObject, "oncompleteparams", index));

    }

    /// <summary>
    /// Hiding the seed here is what completeChecking later counts. The pocket is then scaled to an
    /// absolute 4.5 in x and y, not back to its old scale, before SeedPocketOutAction runs.
    /// </summary>
    void SeedGetInAction_End(int index)
    {
        Seeds[index].SetActive(false);
        Snd_inThePocket.Play();
        iTween.ScaleTo(SeedPockets[index], iTween.Hash("x", 4.5f, "y", 4.5f, "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.easeOutBack, "oncomplete", "SeedPocketOutAction", "oncompletetarget", this.gameObject, "oncompleteparams", index));
    }

    /// <summary>
    /// Moves the pocket back to the base position over 0.8 s after a 0.5 s wait, then calls
    /// completeChecking.
    /// </summary>
    void SeedPocketOutAction(int index)
    {

        iTween.MoveTo(SeedPockets[index], iTween.Hash("x", objActionBasePos.position.x, "y", objActionBasePos.position.y,
                                                         "time", 0.8f, "delay", 0.5f, "looptype", iTween.LoopType.none,
                                                         "easetype", iTween.EaseType.easeInBack, "oncomplete", "completeChecking", "oncompletetarget", this.gameObject));


        
    }

    /// <summary>
    /// Counts seeds still active. Each found seed is hidden before its chain reaches here, so zero
    /// means every seed in Seeds is hidden.
    /// </summary>
    void completeChecking()
    {
        foreach (GameObject seed in Seeds)
        {
            if (seed.activeSelf)
            {
                activeCheck++;
            }
        }
        // After the second find, for example, two seeds are still active, so activeCheck is 2 and
        // the magnifier comes back for the next search.
        if (activeCheck != 0)
        {
            initStep_MagnifierIn();
            activeCheck = 0;
        }
        else
        {
            //clear
            Debug.Log("Clear!!!!!!!!!!!!");
            Eff_Clear.SetActive(true);
            Dialog_end.SetActive(true);
        }
    }

    private bool isStop;
    public float waitTime;
    /// <summary>
    /// Half-width of the square hit box, in world units, used for slots and ants alike.
    /// </summary>
    public float range = 0.005f;
   
    private float stime;
    /// <summary>
    /// Counts only while isStop is false. At twice waitTime it shows Dialog_wait and starts
    /// counting again, so with waitTime 5 the dialog reappears every 10 s of idling.
    /// </summary>
    public override void update()
    {
        if (!isStop)
        {
            stime = stime + Time.deltaTime;
            if (stime >= (waitTime * 2f))
            {
                Dialog_wait.SetActive(true);
                stime = 0.0f;
            }
        }
    }

    /// <summary>
    /// Both timerStart and timerStop zero the count, so every start or stop begins a fresh wait.
    /// </summary>
    void timerStart()
    {
        stime = 0.0f;
        isStop = false;
    }

    void timerStop()
    {
        isStop = true;
        stime = 0.0f;
    }
   
}
