/*
 * Runs a line-drawing game scene. Each frame, Update checks whether the current scene's dialog has
 * closed and re-arms the scene flags, then activates the MoveObjects one per
 * moveObject_CreateTime. When the last one is active, it releases each LineMove_008 by clearing
 * isProcessBlock, shows the object's first child and starts an iTween turn of lineCycle. Each
 * finished turn calls CycleEnd, and the third one starts ActiveStopObect, which sends the objects
 * to their end points in turn and then fades in completeLine. ActiveDialog changes the scene and
 * resets the idle timer that FixedUpdate advances.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LineMoveController_008_c2_game : MonoBehaviour
{
    /// <summary>
    /// Seconds of idle time FixedUpdate counts before the Question01 scene shows the Wait01 dialog.
    /// </summary>
    private const float NEXT_WAITTIME = 10f;

    private const int SUCCESS_MAX = 3;
    private const float SCALE_RATE = 1.1f;

    /// <summary>
    /// Each value is also used as an index into DialogData. ActiveDialog shows entries up to
    /// GameEnd at index 9, so DialogData needs at least ten entries in this order.
    /// </summary>
    public enum SCENE_TYPE
    {
        Start01,
        Question01,
        Question02,
        Success01,
        Success02,
        Success03,
        Fail01,
        Fail02,
        Wait01,
        GameEnd,
        TheEnd,
        Non,
    }

    /// <summary>
    /// With Non, the Update switch matches no case, but the move-object sequence below it still
    /// runs.
    /// </summary>
    public SCENE_TYPE sceneType = SCENE_TYPE.Non;

    public GameObject[] DialogData;

    public Camera GameCamera;
    public GameObject EffHandTouch;
    public AudioSource sndComplete;

    public GameObject Brush;
    public GameObject completeLine;
    public GameObject lineCycle;

    /// <summary>
    /// Paired by index with MoveObject_EndPoints. ActiveStopObect reads MoveObject_EndPoints[i] for
    /// every i in MoveObjects, so that array must be at least as long.
    /// </summary>
    public GameObject[] MoveObjects;
    public Transform[] MoveObject_EndPoints;
    public bool isCreateObject;
    public bool isStopObject;

    public float brushGapY = 3.5f;

    public float moveObject_CreateTime = 0.1f;
    public float moveObject_MoveTime = 10f;
    public float moveObject_StopTime = 1f;
    private float oneCycleMoveTime = 0;
    private int cycleCount = 0;

    private float createTime;
    private float stopTime;
    /// <summary>
    /// Number of objects activated so far. ActvieMoveObject also increments it.
    /// </summary>
    private int moveObject_Count;

    private float waitTime;
    private bool isStart_WaitTime;
    private bool isInputUser;

    private int SuccessCount;

    /// <summary>
    /// ActiveDialog sets this to false when a scene dialog opens. Update sets it back to true on
    /// the first frame that dialog is inactive, so each close is handled once.
    /// </summary>
    private bool isActiveStart;

    private RaycastHit hit, hit2;
    private bool isMove;

    /**********************************************************/

    void Start()
    {
        //Initialize ------------------------------
        isInputUser = false;
        isActiveStart = true;
        isStart_WaitTime = true;
        SuccessCount = 0;
        //-----------------------------------------

        oneCycleMoveTime = moveObject_CreateTime / 3;
        cycleCount = 0;

        // Hides every object and arms the creation timer, so the first object appears one
        // moveObject_CreateTime after play starts.
        SetMoveObject ();
    }

    /**********************************************************/

    void Update()
    {
        // Once the game has ended, the idle timer is held off and no scene or object logic runs.
        if ( sceneType == SCENE_TYPE.GameEnd ||
             sceneType == SCENE_TYPE.TheEnd )
        {
            isStart_WaitTime = false;
            return;
        }

        switch ( sceneType )
        {
        case SCENE_TYPE.Start01:
            if ( !isActiveStart && !DialogData[(int)sceneType].activeSelf )
            {
                isActiveStart = true; 
            }
            break;
        case SCENE_TYPE.Question01:
            if ( !isActiveStart && !DialogData[(int)sceneType].activeSelf )
            {
                isActiveStart = true;
                // Only the Question01 scene turns on the touch input that CheckTouchInput reads.
                isInputUser = true;
            }
            break;
        case SCENE_TYPE.Success01:
        case SCENE_TYPE.Success02:
        case SCENE_TYPE.Success03:
            if ( !isActiveStart && !DialogData[(int)sceneType].activeSelf )
            {
                isActiveStart = true;
            }
            break;
        default:
            break;
        }

        // Runs in every scene except the two end scenes, including Non.
        CreateMoveObject ();
        StopMoveObject ();
    }

    //----------------------------------------------------
    void FixedUpdate()
    {
        if ( sceneType == SCENE_TYPE.GameEnd ||
             sceneType == SCENE_TYPE.TheEnd )
        {
            isStart_WaitTime = false;
            return;
        }

        // Counts with the fixed timestep, so the 10-second threshold does not depend on frame
        // rate.
        if ( isStart_WaitTime )
        {
            waitTime += Time.fixedDeltaTime;
            if ( waitTime >= NEXT_WAITTIME )
            {
                switch ( sceneType )
                {
                // Only Question01 reacts. ActiveDialog(Wait01) leaves sceneType unchanged, zeroes
                // waitTime and re-arms the timer, so the Wait01 dialog is shown again every 10 s
                // for as long as the scene stays Question01.
                case SCENE_TYPE.Question01: 
                    ActiveDialog (SCENE_TYPE.Wait01);
                    break;
                default:
                    break;
                }
                waitTime = 0;
            }
        }
    }

    //----------------------------------------------------
    void CheckTouchInput()
    {
        // Input stays off until Update enables it after the Question01 dialog closes.
        if ( !isInputUser )
        {
            return;
        }

        if ( Input.GetMouseButtonDown(0) ) 
        {
            Ray ray = GameCamera.ScreenPointToRay ( Input.mousePosition );
            if ( Physics.Raycast ( ray, out hit ) )
            {
                // Clicks are ignored while the game is paused with timeScale at 0.
                if ( Time.timeScale == 0 )
                {
                    return;
                }

                // A hit on a TargetPoint-tagged collider switches input off again, so only the
                // first such hit counts.
                if ( hit.transform.gameObject.CompareTag("TargetPoint") )
                {
                    isInputUser = false;
                }
                else
                {
                }
            }
        }
    }
    //----------------------------------------------------
    void SetMoveObject()
    {
        for ( int i = 0; i<MoveObjects.Length; i++)
        {
            MoveObjects[i].SetActive (false);
        }
        moveObject_Count = 0;
        createTime = moveObject_CreateTime;
        isCreateObject = true;
    }

    //----------------------------------------------------
    void CreateMoveObject()
    {
        // Counts down once per frame. For example, with a 0.1 s interval and five objects, the
        // objects appear at about 0.1, 0.2, 0.3, 0.4 and 0.5 s, and the release below runs on the
        // fifth tick.
        if ( isCreateObject )
        {
            createTime -= Time.deltaTime;
            if ( createTime <= 0 )
            {
                // Keeps the index in range if moveObject_Count has already reached the array
                // length.
                if ( moveObject_Count < MoveObjects.Length )
                {
                    MoveObjects[moveObject_Count].SetActive (true);
                }

                createTime = moveObject_CreateTime;
                ++moveObject_Count;
                // The release branch runs only once, because isCreateObject is cleared inside it.
                if ( moveObject_Count == MoveObjects.Length )
                {
                    isCreateObject = false;
                    stopTime = moveObject_MoveTime;

                    // In iTween, RotateBy treats z 1 as one full 360° turn. With
                    // moveObject_MoveTime 10 the turn lasts about 3.33 s, and it calls CycleEnd on
                    // this object when it finishes.
                    iTween.RotateBy(lineCycle, iTween.Hash("z", 1f, "time", moveObject_MoveTime / 3, "looptype", iTween.LoopType.none, "oncomplete", "CycleEnd", "oncompletetarget", gameObject));

                    isStopObject = true;

                    for ( int i = 0; i<MoveObjects.Length; i++)
                    {
                        // With the flag cleared, LineMove_008.Update starts its back-and-forth
                        // motion.
                        MoveObjects[i].GetComponent<LineMove_008> ().isProcessBlock = false;

                        if ( MoveObjects[i].transform.childCount > 0 )
                        {
                            MoveObjects[i].transform.GetChild (0).gameObject.SetActive (true);
                        }
                    }
                }
            }
        }
    }
    
    //----------------------------------------
    void CycleEnd()
    {
        // iTween calls this through oncomplete after each finished turn.
        ++cycleCount;
        Debug.Log("CycleEnd :: cycleCount=" + cycleCount);
        // The first turn comes from CreateMoveObject and the next two from the branch below. The
        // third completion stops the rotation and starts the staggered return.
        if(cycleCount == 3) {
            Debug.Log("CycleEnd :: ............................end");
            iTween.Stop(lineCycle);
            isStopObject = false;

            StartCoroutine (ActiveStopObect ());

        }else if(cycleCount < 3) {
            // Queues another turn that calls CycleEnd again when it finishes, so the count keeps
            // moving toward 3.
            iTween.RotateBy(lineCycle, iTween.Hash("z", 1f, "time", 5f, "looptype", moveObject_MoveTime / 3, "oncomplete", "CycleEnd", "oncompletetarget", gameObject));
        }
    }

    //----------------------------------------------------
    void MoveEndBrush(int index)
    {
        Brush.GetComponentInChildren<ActorChar> ().Action (0, false, null);
        // After 0.2 s, activates MoveObjects[index] and plays action 1 on the same ActorChar.
        StartCoroutine (ActvieMoveObject (0.2f, index));
    }

    IEnumerator ActvieMoveObject(float delay, int index)
    {
        yield return new WaitForSeconds (delay);
        MoveObjects [index].SetActive (true);
        // Shares this counter with CreateMoveObject.
        ++moveObject_Count;

        Brush.GetComponentInChildren<ActorChar> ().Action (1, false, null);
    }

    //----------------------------------------------------
    void StopMoveObject()
    {
        if ( isStopObject )
        {
            stopTime -= Time.deltaTime;
            if ( stopTime <= 0 )
            {
            }
        }
    }

    //----------------------------------------------------
    IEnumerator ActiveStopObect ()
    {
        // Staggers the returns: each object starts its tween moveObject_StopTime after the one
        // before it. With five objects and 1 s, the last starts after about 4 s, and a further 1 s
        // wait follows the loop.
        for ( int i = 0; i<MoveObjects.Length; i++)
        {
            MoveObjects[i].GetComponent<LineMove_008>().MoveOriginalPos(MoveObject_EndPoints[i].position);
            yield return new WaitForSeconds (moveObject_StopTime);
        }

        yield return(new WaitForSeconds(1f));

        sndComplete.Play ();
        completeLine.SetActive (true);

        // Tweens only completeLine's own colour alpha to 1 over one second, leaving its children
        // alone.
        Hashtable tweenInfo = iTween.Hash("a", 1f, "time", 1f, "includechildren", false);
        iTween.ColorTo (completeLine, tweenInfo);
    }

    //----------------------------------------
    void ResetWaitTime() {
        waitTime = 0;
    }

    /// <summary>
    /// Shows the hand-touch effect after the delay. If EffHandTouch is not assigned, it does
    /// nothing.
    /// </summary>
    IEnumerator ActiveEffHand_Touch( float delay )
    {
        yield return new WaitForSeconds ( delay );

        Debug.Log ("EffHandTouch Enable");

        if ( EffHandTouch != null )
        {
            EffHandTouch.SetActive (true);
        }
    }

    public void DeActiveEffHand_Touch()
    {
        if ( EffHandTouch != null )
        {
            if ( EffHandTouch.activeSelf )
            {
                Debug.Log ("EffHandTouch Disable");
                EffHandTouch.SetActive (false);
            }
        }
    }

    /// <summary>
    /// Delayed form: the coroutine waits delayTime seconds and then calls the immediate overload.
    /// </summary>
    private void ActiveDialog ( SCENE_TYPE type, float delayTime )
    {
        StartCoroutine ( ActiveWaitingDialog ( type, delayTime ) );
    }

    IEnumerator ActiveWaitingDialog( SCENE_TYPE type, float delayTime )
    {
        yield return new WaitForSeconds ( delayTime );

        ActiveDialog ( type );
    }


    /// <summary>
    /// Pauses the idle timer while the scene changes, then restarts it from zero. Fail and Wait
    /// dialogs open without changing sceneType or isActiveStart, so the current scene's Update
    /// branch keeps running.
    /// </summary>
    public void ActiveDialog ( SCENE_TYPE type )
    {
        Debug.Log ("ActiveDialog type=" + type);

        isStart_WaitTime = false;
        waitTime = 0;
        switch ( type )
        {
        case SCENE_TYPE.Start01:
            DialogData[(int)type].SetActive ( true );
            isActiveStart = false;
            sceneType = type;
            break;
        case SCENE_TYPE.Question01:
        case SCENE_TYPE.Question02:
            DialogData[(int)type].SetActive ( true );
            isActiveStart = false;
            sceneType = type;
            break;
        case SCENE_TYPE.Success01:
        case SCENE_TYPE.Success02:
        case SCENE_TYPE.Success03:
            DialogData[(int)type].SetActive ( true );
            isActiveStart = false;
            sceneType = type;
            break;
        case SCENE_TYPE.Fail01:
        case SCENE_TYPE.Fail02:
            DialogData[(int)type].SetActive ( true );
            break;
        case SCENE_TYPE.Wait01:
            DialogData[(int)type].SetActive ( true );
            break;
        case SCENE_TYPE.GameEnd:
            // Records TheEnd as the scene while showing the GameEnd dialog at index 9. From the
            // next frame on, Update and FixedUpdate return early.
            sceneType = SCENE_TYPE.TheEnd;
            DialogData[(int)type].SetActive ( true );
            break;
        case SCENE_TYPE.TheEnd:
            Debug.Log ("Game End~~~~~~~~~~~~~~~");
            break;
        case SCENE_TYPE.Non:
            break;
        default:
            break;
        }

        // Re-armed for every type, including GameEnd. FixedUpdate clears it again on its next step
        // once the scene is TheEnd.
        isStart_WaitTime = true;
    }
}
