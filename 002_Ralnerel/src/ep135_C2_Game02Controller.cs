/*
 * Runs a drag-and-drop feeding game: the player picks one of nine star candies by its collider,
 * drags it across the screen and drops it on one of nine aliens. Update handles input: a
 * mouse-down raycast selects a candy, MoveTouch makes it follow the pointer and pulses any alien
 * underneath, and mouse-up decides success or failure. SuccessAction and FailAction only set a
 * flag and restart TimeCheck, whose coroutine plays the timed sequence and then sets isTouchEnable
 * again, so input stays locked while a result plays out. SettingCheck first opens input after
 * UiBackViweMove brings the panel in, and an idle timer in Update triggers WaitCheck prompts.
 */
using UnityEngine;
using System.Collections;

public class ep135_C2_Game02Controller : MonoBehaviour 
{
    /// <summary>
    /// alien, alienAniMator, effSleep and starCandyCatch are indexed by alien, and starCandy2D,
    /// unStarCandy2D and starEffTrail by candy; the loops run to nine, so each array needs at least
    /// nine entries.
    /// </summary>
    public GameObject[] alien;
    public Animator[] alienAniMator;
    public GameObject[] numberObj;
    public GameObject guideSound;
    public GameObject guideSound2;
    /// <summary>
    /// successSound is indexed by Random.Range(0, 3), and failSound and waitSound by
    /// Random.Range(0, 2); the integer overload excludes the upper bound, so they need three, two
    /// and two entries.
    /// </summary>
    public GameObject[] successSound;
    public GameObject[] failSound;
    public GameObject[] waitSound;
    public GameObject[] clerarSound;
    public GameObject[] numberSound;
    public GameObject thankSound;
    public GameObject[] starCandy2D;
    public GameObject[] unStarCandy2D;
    public GameObject[] starCandyCatch;
    public GameObject[] starEffTrail;
    public GameObject uiBack;
    public GameObject[] effSleep;
    public GameObject starScaleView;
    public GameObject cameraMove02;
    public GameObject guideHandEff;

    public Transform viewFrontPos;
    public Transform viewBackPos;

    private Plane objPlane;
    private GameObject target;
    private float distance;
    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// Set by each of the three raycasts; TimeCheck and effMagicStarCreate read whichever object
    /// was hit last.
    /// </summary>
    private GameObject hitObj;

    public Camera cam;
    public float waitActionDelay;
    /// <summary>
    /// Set by Update when the idle delay runs out and consumed by WaitCheck.
    /// </summary>
    private bool bWaitAction = false;
    private bool bWaiting = false;

    public bool isTouchEnable = false;
    public bool isTouchEnable2D = false;
    public bool isTouchMove = false;
    bool settingBool = false;
    bool successDelayBool = false;
    bool failDelayBool = false;
    bool successAndFail = false;

    int selectNum = 0;
    int alienSelectNum = 0;
    int successCount = 0;

    public GameObject bubleDown;

    public GameObject uiTouch002;

    public GameObject effMagicStar;
    GameObject tempObject;
    /// <summary>
    /// True for each alien already fed; a drop on such an alien counts as a failure, so each alien
    /// takes one candy and nine successes feed them all.
    /// </summary>
    private bool[] isCheckCatch = new bool[9];
    public GameObject ui_GameFeedBack01;
    public GameObject uiSpeechBubble01;

    /// <summary>
    /// Start of the current idle interval. At float.MaxValue, adding a non-negative waitActionDelay
    /// never gives less than float.MaxValue, so Time.time cannot exceed it and the idle prompt
    /// cannot fire until a real time is stored.
    /// </summary>
    private float checkTime = float.MaxValue;
    public GameObject effStarStampSmall;
    public GameObject uiTouch001;
    public GameObject newEpisode;
    public GameObject effStarStampMap;

    /// <summary>
    /// True while that alien is pulsing, so MoveTouch starts its ScaleBy once instead of every
    /// frame.
    /// </summary>
    bool[] isMoveCheck = new bool[9];
    /// <summary>
    /// Captured by SettingPos; FailAction slides a rejected candy back to this spot.
    /// </summary>
    Vector3[] starCandyOriginalPos = new Vector3[9];
    /// <summary>
    /// Resting scale of each alien from Start, restored whenever pulses stop.
    /// </summary>
    private Vector3[] alienScale = new Vector3[9];
    public GameObject uiTouchFail;
    public GameObject mapStarNew;
    public GameObject uiSelectShort;
    public GameObject event_CaterPy_eat_leaf;
    
    private void SetCheckTimeNow() {
        checkTime = Time.time;
    } 
    
    private void SetCheckTimeMax()
    {
        checkTime = float.MaxValue;
    }
	
    private void effMagicStarCreate()
    {
        // Spawns at the last raycast hit; only the newest instance is kept in tempObject, so
        // destoryEffField removes just that one if this runs twice.
        GameObject EffPiece = Instantiate(effMagicStar, hitObj.transform.position, hitObj.transform.rotation) as GameObject;
        EffPiece.SetActive(true);
        tempObject = EffPiece;
    }

    private void destoryEffField()
    {
        if(tempObject != null)
        {
            Destroy(tempObject);
        }
    }

    private void UiBackViweMove()
    {
        Debug.Log("UiBackViweMove UiBackViweMove");
        // Turning bubleDown off and on again re-runs its OnEnable, replaying it even if it was
        // already active.
        bubleDown.SetActive(false);
        bubleDown.SetActive(true);
        iTween.MoveTo(uiBack, iTween.Hash("position", viewFrontPos.position, "time", 1.0f, "easetype", iTween.EaseType.linear));
        // Input is not opened here: SettingCheck waits 1.2 s, longer than this 1.0 s slide, before
        // recording candy positions and enabling touch, so both happen after the slide has ended.
        settingBool = true;
        StopCoroutine("SettingCheck");
        StartCoroutine("SettingCheck");
    }

    private void UiBackOutMove()
    {
        Debug.Log("UiBackOutMove UiBackOutMove");
        uiSpeechBubble01.SetActive(false);
        uiSpeechBubble01.SetActive(true);
        iTween.MoveTo(uiBack, iTween.Hash("position", viewBackPos.position, "time", 1.0f, "easetype", iTween.EaseType.linear));
        // Locks input at once, without waiting for the 1.0 s slide.
        isTouchEnable = false;
    }

    void Start()
    {
        

        // Resting scales are captured here, before any pulse, so AlienMovePingPongStop can undo
        // ScaleBy growth exactly.
        for (int i = 0; i < 9; ++i)
        {
            isMoveCheck[i] = false;                
            alienScale[i] = alien[i].transform.localScale;         
        }     
    }

    private void SettingPos()
    {
        for (int i = 0; i < 9; ++i)
        {
            starCandyOriginalPos[i] = starCandy2D[i].transform.position;
        }
    }

	// Update is called once per frame
	void Update ()
	{
        

        if (isTouchEnable)
        {           
            // While input is allowed, a prompt fires once Time.time passes checkTime +
            // waitActionDelay. With a delay of 5 and touch enabled at t = 10, the prompt fires
            // just after t = 15; checkTime becomes that time, and WaitCheck resets it again 1 s
            // later, so the next prompt comes about 6 s after. While input is locked, checkTime
            // follows the clock, so the idle count restarts each time touch is re-enabled.
            if (Time.time > (checkTime + waitActionDelay))
            {               
                bWaitAction = true;
                SetCheckTimeNow();
                StopCoroutine("WaitCheck");
                StartCoroutine("WaitCheck");               
            }
        }
        else
        {            
            SetCheckTimeNow();
        }


        if (Input.GetMouseButtonDown(0) && isTouchEnable == true)
        {            
            guideHandEff.SetActive(false);
            ray = cam.ScreenPointToRay(Input.mousePosition);            
            if (Physics.Raycast(ray, out hit, 100f))
            {
                hitObj = hit.transform.gameObject;
                Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
                for (int i = 0; i < 9; ++i)
                {
                    // A pick counts only when the hit object's name equals a candy's name, so
                    // candy names must be unique.
                    if (starCandy2D[i].name == hitObj.name)
                    {
                        // selectNum picks the candy and alienSelectNum later picks the alien, so
                        // any candy may go to any alien.
                        selectNum = i;          
                        
                        target = starCandy2D[i];                                              
                        uiSelectShort.SetActive(false);
                        uiSelectShort.SetActive(true);
                        // unStarCandy2D marks the emptied slot; only the fail path in TimeCheck
                        // hides it again.
                        unStarCandy2D[selectNum].SetActive(true);                        
                        // With its collider off, the dragged candy no longer blocks raycasts, so
                        // MoveTouch and the release check can hit the alien behind it; clearing
                        // isTouchEnable stops a second pick during the drag.
                        target.GetComponent<Collider>().enabled = false;                       
                         isTouchMove = true;
                        isTouchEnable = false;                     
                    }
                }
            }
        }

        if (Input.GetMouseButton(0) && isTouchMove == true)
        {
            if (target != null)
            {
                MoveTouch();
            }       
        }

        if (Input.GetMouseButtonUp(0) && isTouchMove == true)
        {
            // Any hover pulse is stopped and all alien scales are reset before the drop is judged.
            AlienMovePingPongStop();            
            ray = cam.ScreenPointToRay(Input.mousePosition);

            if (target != null)
            {

                // If this raycast hits nothing, neither result runs and isTouchMove stays true, so
                // the next release is judged again.
                if (Physics.Raycast(ray, out hit, 100f))
                {
                    hitObj = hit.transform.gameObject;
                    Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
                    for (int i = 0; i < 9; ++i)
                    {
                        if (alien[i].name == hitObj.name)
                        {                            
                            // A first drop on an alien succeeds, and its flag is set so it cannot
                            // be fed twice.
                            if (isCheckCatch[i] == false)
                            {

                                alienSelectNum = i;
                                SuccessAction();                               
                                successAndFail = true;
                                isCheckCatch[i] = true;
                                isTouchMove = false;
                                isTouchEnable = false;
                                break;
                            }
                            else
                            {
                                uiTouchFail.SetActive(false);
                                uiTouchFail.SetActive(true);
                                isTouchMove = false;
                                isTouchEnable = false;
                                FailAction();                               
                                break;
                            }                         
                        }
                        else
                        {
                            successAndFail = false;
                          
                        }
                    }

                    // Runs whenever successAndFail is still false here, which includes a drop
                    // whose hit object matches no alien.
                    if (successAndFail == false)
                    {
                        uiTouchFail.SetActive(false);
                        uiTouchFail.SetActive(true);
                        isTouchMove = false;
                        isTouchEnable = false;
                        successAndFail = false;
                        FailAction();                        
                    }
                }             
            }
        }      
	}
   
    private void AlienAnimation()
    {
        alienAniMator[alienSelectNum].SetBool("NextLoopAction", true);
        alienAniMator[alienSelectNum].SetBool("LoopAction", true);
        alienAniMator[alienSelectNum].SetBool("Action", false);
        alienAniMator[alienSelectNum].SetFloat("LoopActionType", 7);
    }

    private void AlienAinWake()
    {
        alienAniMator[alienSelectNum].SetBool("NextLoopAction", true);
        alienAniMator[alienSelectNum].SetBool("LoopAction", false);
        alienAniMator[alienSelectNum].SetBool("Action", true);
        alienAniMator[alienSelectNum].SetFloat("ActionType", 8);      
    }

    private void SuccessAction()
    {              
        // Random.Range(0, 3) yields 0, 1 or 2. TimeCheck later reads successCount for the 4- and
        // 9-candy milestones.
        int ran = Random.Range(0, 3);
        successSound[ran].SetActive(true);
        successCount++;
        uiTouch002.SetActive(false);
        uiTouch002.SetActive(true);
        successDelayBool = true;
        // Restarting the coroutine by name keeps a single TimeCheck loop; the flag tells it which
        // sequence to run.
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    private void FailAction()
    {
        int ran = Random.Range(0, 2);
        failSound[ran].SetActive(true);
        // Re-enabling the collider makes the candy pickable again, and it slides back over 0.5 s
        // to the position SettingPos recorded.
        target.GetComponent<Collider>().enabled = true;
        iTween.MoveTo(starCandy2D[selectNum], iTween.Hash("position", starCandyOriginalPos[selectNum], "time", 0.5f, "easetype", iTween.EaseType.linear));       
        failDelayBool = true;     
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    private void MoveTouch()
    {       

        ray = cam.ScreenPointToRay(Input.mousePosition);

        if (target != null)
        {
            // The drag plane faces along z through the candy's current position, so the candy
            // follows the pointer at a constant depth; a candy at z = 2 stays at z = 2 wherever
            // the cursor goes.
            objPlane = new Plane(Vector3.back, target.transform.position);
            ray = cam.ScreenPointToRay(Input.mousePosition);
            objPlane.Raycast(ray, out distance);
            Vector3 mp = ray.GetPoint(distance);
            Vector3 tx = new Vector3(mp.x, mp.y, mp.z);
            target.transform.position = tx;
        }
        
        // The same ray then reaches whatever lies behind the candy, whose collider is off during
        // the drag.
        if (Physics.Raycast(ray, out hit, 100f))
        {          
            hitObj = hit.transform.gameObject;
            Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
            if (alien[0].name == hitObj.name)
            {             
                // Already pulsing this alien: returning keeps a new ScaleBy from being stacked
                // each frame, since ScaleBy multiplies the current scale.
                if(isMoveCheck[0] == true)
                {
                    return;
                }
                // Stopping all pulses before starting this one means at most one alien pulses at a
                // time.
                AlienMovePingPongStop();                        
                isMoveCheck[0] = true;
                AlienMovePingPong(0);      
            }
            else if (alien[1].name == hitObj.name)
            {             
                if(isMoveCheck[1] == true)
                {
                    return;
                }
             
                AlienMovePingPongStop();               
                isMoveCheck[1] = true;
                AlienMovePingPong(1);
            }
            else if (alien[2].name == hitObj.name)
            {                
                if(isMoveCheck[2] == true)
                {
                    return;
                }

                AlienMovePingPongStop();              
                isMoveCheck[2] = true;
                AlienMovePingPong(2);
            }
            else if (alien[3].name == hitObj.name)
            {              
                if(isMoveCheck[3] == true)
                {
                    return;
                }

                AlienMovePingPongStop();               
                isMoveCheck[3] = true;
                AlienMovePingPong(3);
            }
            else if (alien[4].name == hitObj.name)
            {             
                if(isMoveCheck[4] == true)
                {
                    return;
                }

                AlienMovePingPongStop();                
                isMoveCheck[4] = true;
                AlienMovePingPong(4);
            }
            else if (alien[5].name == hitObj.name)
            {              
                if(isMoveCheck[5] == true)
                {
                    return;
                }

                AlienMovePingPongStop();              
                isMoveCheck[5] = true;
                AlienMovePingPong(5);
            }
            else if (alien[6].name == hitObj.name)
            {             
                if(isMoveCheck[6] == true)
                {
                    return;
                }

                AlienMovePingPongStop();              
                isMoveCheck[6] = true;
                AlienMovePingPong(6);
            }
            else if (alien[7].name == hitObj.name)
            {              
                if(isMoveCheck[7] == true)
                {
                    return;
                }

                AlienMovePingPongStop();               
                isMoveCheck[7] = true;                
                AlienMovePingPong(7);
            }
            else if (alien[8].name == hitObj.name)
            {
                if(isMoveCheck[8] == true)
                {
                    return;
                }
                
                AlienMovePingPongStop();                             
                isMoveCheck[8] = true;
                AlienMovePingPong(8);
            }
            else
            {
                // Pointer over something other than an alien: any pulse ends.
                AlienMovePingPongStop();
                Debug.Log("fail");
            }
        }                      
    }

    private void AlienMovePingPong(int Index)
    {
        Debug.Log("PingPong PingPong");
        // ScaleBy grows the alien by 8% on each axis over 0.5 s, and PingPong swings it back and
        // forth until iTween.Stop.
        iTween.ScaleBy(alien[Index], iTween.Hash("x", 1.08f, "y", 1.08f, "z", 1.08f, "Time", 0.5f, "LoopType", "PingPong"));
    }

    private void AlienMovePingPongStop()
    {
        Debug.Log("PingPongStop PingPongStop");       
        for (int i = 0; i < 9; ++i)
        {
            // iTween.Stop can leave an alien mid-pulse, so the scale from Start is restored and
            // its hover flag cleared.
            iTween.Stop(alien[i]);
            alien[i].transform.localScale = alienScale[i];
            isMoveCheck[i] = false;            
        }
    }

    /// <summary>
    /// Polls settingBool every frame; after a 1.2 s wait it records the candy start positions,
    /// shows the guide hand and opens input. The loop never exits, so it is stopped and restarted
    /// by name to avoid running two copies.
    /// </summary>
    IEnumerator SettingCheck()
    {
        while(true)
        {
            if(settingBool)
            {
                settingBool = false;
                yield return new WaitForSeconds(1.2f);
                SettingPos();
                guideHandEff.SetActive(true);
                isTouchEnable = true;
            }
                yield return null;
        }
    }

    /// <summary>
    /// One polling loop serves both outcomes: the success branch waits 1.5 s in total before touch
    /// returns, the fail branch 1.0 s.
    /// </summary>
    private IEnumerator TimeCheck()
    {
      
        while (true)
        {
            if (successDelayBool)
            {
                successDelayBool = false;
                // alien[8] is the one alien that skips the wake animation; the check compares
                // names with the object hit on release.
                if(alien[8].name != hitObj.name)
                {
                    AlienAinWake();
                }

                yield return new WaitForSeconds(0.6f);
                destoryEffField();
                effSleep[alienSelectNum].SetActive(false);             
                yield return new WaitForSeconds(0.5f);
                starEffTrail[selectNum].SetActive(true);
                // The candy takes starScaleView's scale while flying for 0.3 s to the chosen
                // alien's catch point; the 0.4 s wait lets both tweens finish before it is swapped
                // for the alien's own candy.
                iTween.ScaleTo(starCandy2D[selectNum], iTween.Hash("scale", starScaleView.transform.localScale, "time", 0.3f));
                iTween.MoveTo(starCandy2D[selectNum], iTween.Hash("position", starCandyCatch[alienSelectNum].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.4f);               
                AlienAnimation();               
                starCandy2D[selectNum].SetActive(false);
                starCandyCatch[alienSelectNum].SetActive(true);               
                successAndFail = false;
                Debug.Log("successCount ::" + successCount);

                //이벤트 메시지 //eat_leaf
                event_CaterPy_eat_leaf.SetActive(false);
                event_CaterPy_eat_leaf.SetActive(true);

                // At 4 successes cameraMove02 is shown and touch stays off for 3 s; at 9 every
                // alien is fed, so the clear sound plays and touch stays off.
                if ( successCount == 4 )
                {                    
                    cameraMove02.SetActive(true);
                    isTouchEnable = false;
                    yield return new WaitForSeconds(3.0f);
                    isTouchEnable = true;
                }
                else if ( successCount == 9 )
                {
                    Debug.Log("EndAction");
                    clerarSound[0].SetActive(true);                
                    isTouchEnable = false;
                }
                else
                {
                    isTouchEnable = true;
                }
            }
            else if (failDelayBool)
            {
                failDelayBool = false;
                yield return new WaitForSeconds(0.5f);
                // Hides the empty-slot marker after the candy's 0.5 s slide home has finished.
                unStarCandy2D[selectNum].SetActive(false);
                yield return new WaitForSeconds(0.5f);
                isTouchEnable = true;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Plays one of two idle prompts and shows the guide hand, then after 1 s restarts the idle
    /// interval from that moment.
    /// </summary>
    private IEnumerator WaitCheck()
    {
        while (true)
        {
            if (bWaitAction)
            {
                bWaitAction = false;               
                int ran = UnityEngine.Random.Range(0, 2);
                waitSound[ran].SetActive(true);
                guideHandEff.SetActive(true);
                yield return new WaitForSeconds(1.0f);
                SetCheckTimeNow();
            }
            yield return null;
        }
    }
}
