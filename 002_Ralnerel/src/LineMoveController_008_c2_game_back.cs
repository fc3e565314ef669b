/*
 * Builds rings of cloned prefabs and plays them in sequence. SetMoveObject creates one empty
 * parent under mainCycle for each prefab in MoveObjects and spaces cycleLines_MaxCount[j] clones
 * evenly around a circle of radius cycleLines_Radius[j]. It then gives each parent a CycleMove_008
 * and a BoxCollider and hides it. Update activates the rings one per moveObject_CreateTime. Once
 * the last ring is active, StopMoveObject counts down moveObject_MoveTime and starts
 * ActiveStopObect, which sends each ring to its end point in turn. ActiveDialog drives the scene
 * dialogs and the idle timer that FixedUpdate advances.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LineMoveController_008_c2_game_back : MonoBehaviour
{
    private const float NEXT_WAITTIME = 10f;

    private const int SUCCESS_MAX = 3;
    private const float SCALE_RATE = 1.1f;

    /// <summary>
    /// Each value is also used as an index into DialogData, so the array order must follow this
    /// enum up to GameEnd.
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

    public SCENE_TYPE sceneType = SCENE_TYPE.Non;

    public GameObject[] DialogData;

    public GameObject EffHandTouch;
    public AudioSource sndFail;
    public AudioSource sndClick;

    public GameObject[] MoveObjects;

    /// <summary>
    /// cycleLines_MaxCount and cycleLines_Radius are indexed by ring, one entry for each
    /// MoveObjects element. cycleLines_StartPoint is indexed by the pointIndex passed to
    /// SetMoveObject.
    /// </summary>
    public int[] cycleLines_MaxCount;
    public float[] cycleLines_Radius;
    public Transform[] cycleLines_StartPoint;

    /// <summary>
    /// SetMoveObject writes into cycleLines[j].Obj without allocating it, so each Obj array must
    /// already hold at least cycleLines_MaxCount[j] slots.
    /// </summary>
    public SecondStepArray2[] cycleLines;
    public SecondStepArray2[] waveLines;

    public GameObject mainCycle;
    /// <summary>
    /// SetMoveObject replaces this array, so any values set in the Inspector are discarded at
    /// Start.
    /// </summary>
    public GameObject[] Cycles;
    public GameObject boundary;

    public Transform[] MoveObject_EndPoints;
    public bool isCreateObject;
    public bool isStopObject;

    public float moveObject_CreateTime = 1f;
    public float moveObject_MoveTime = 20f;
    public float moveObject_StopTime = 1f;

    private float createTime;
    private float stopTime;
    private int moveObject_Count;

    private float waitTime;
    private bool isStart_WaitTime;
    private bool isInputUser;

    private int SuccessCount;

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

        SetMoveObject (0);
    }

    /**********************************************************/

    void Update()
        {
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

            // Runs in every scene except the two end scenes.
            ActiveMoveObject ();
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

        if ( isStart_WaitTime )
        {
            waitTime += Time.fixedDeltaTime;
            // Only Question01 reacts, by showing Wait01. In other scenes the timer simply wraps
            // every 10 s.
            if ( waitTime >= NEXT_WAITTIME )
            {
                switch ( sceneType )
                {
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
    void SetMoveObject(int pointIndex)
    {
        Vector3 addAngle = Vector3.zero;
        Vector3 movePos = Vector3.zero;
        float angleGap = 0;
        float angleCount = 0;

        // Creates one parent per prefab, named with a two-digit number: Cycle_01, Cycle_02 and so
        // on.
        Cycles = new GameObject[MoveObjects.Length];
        for(int i= 0; i < MoveObjects.Length; i++) {
            Cycles[i] = new GameObject();
            Cycles[i].name = string.Format("Cycle_{0:D2}", i + 1);
            Cycles[i].transform.parent = mainCycle.transform;
        }
        for(int j = 0; j < MoveObjects.Length; j++) {
            // Spaces the clones evenly. For example, 8 clones give a 45° gap at 0°, 45°, … 315°,
            // and with radius 2 the clone at 90° sits 2 units above the start point.
            angleGap = 360f / cycleLines_MaxCount[j];
            angleCount = 0;

            Debug.Log("SetMoveObject : i="+j+" cycleLines_MaxCount[i]="+cycleLines_MaxCount[j]);
            for ( int i = 0; i < cycleLines_MaxCount[j]; ++i )
            {
                // Reset on each pass, because the offsets below modify movePos.
                movePos = cycleLines_StartPoint[pointIndex].position;
                float addX = cycleLines_Radius[j] * Mathf.Cos(angleCount * Mathf.Deg2Rad);
                float addY = cycleLines_Radius[j] * Mathf.Sin(angleCount * Mathf.Deg2Rad);
                movePos.x += addX;
                movePos.y += addY;
                
                // Adds the clone's placement angle to the prefab's own z rotation, so every clone
                // is turned to match its position on the ring.
                addAngle = MoveObjects[j].transform.rotation.eulerAngles;
                addAngle.z += angleCount;

                cycleLines[j].Obj[i] = Instantiate ( MoveObjects[j], movePos, Quaternion.Euler(addAngle))as GameObject;
                cycleLines[j].Obj [i].transform.parent = Cycles[j].transform;

                // The clones are active, but their parent is hidden below, so they stay invisible
                // until ActiveMoveObject shows the ring.
                cycleLines[j].Obj [i].SetActive (true);
                angleCount += angleGap;
            }

            Cycles[j].AddComponent<CycleMove_008>();
            Cycles[j].AddComponent<BoxCollider>();
            // boundary is set only after AddComponent, so CycleMove_008 does not have it during
            // its own Awake.
            Cycles[j].GetComponent<CycleMove_008>().boundary = boundary;
            Cycles[j].SetActive(false);
        }

        moveObject_Count = 0;
        createTime = moveObject_CreateTime;
        isCreateObject = true;
    }
    
    //----------------------------------------------------
    void ActiveMoveObject()
    {
        // Has no bounds check and relies on isCreateObject clearing when the count reaches the
        // length. For example, with three rings and a 1 s interval, the rings appear at about 1, 2
        // and 3 s, and the 20 s stop countdown starts at 3 s.
        if ( isCreateObject )
        {
            createTime -= Time.deltaTime;
            if ( createTime <= 0 )
            {
                Cycles [moveObject_Count].SetActive (true);
                // Clears isProcessBlock on the ring's CycleMove_008 as the ring becomes visible.
                Cycles [moveObject_Count].GetComponent<CycleMove_008>().isProcessBlock = false;
                ++moveObject_Count;

                createTime = moveObject_CreateTime;
                if ( moveObject_Count == MoveObjects.Length )
                {
                    isCreateObject = false;
                    stopTime = moveObject_MoveTime;
                    isStopObject = true;
                }
            }
        }
    }
    
    //----------------------------------------------------
    void StopMoveObject()
    {
        if ( isStopObject )
        {
            stopTime -= Time.deltaTime;
            // Fires once, moveObject_MoveTime after the last ring appears, because the flag is
            // cleared before the coroutine starts.
            if ( stopTime <= 0 )
            {
                isStopObject = false;

                StartCoroutine (ActiveStopObect ());
            }
        }
    }

    //----------------------------------------------------
    IEnumerator ActiveStopObect ()
    {
        for ( int i = 0; i<MoveObjects.Length; i++)
        {
            // This targets the ring parents in Cycles, which carry the CycleMove_008 component.
            Cycles [i].GetComponent<CycleMove_008> ().MoveOriginalPos (MoveObject_EndPoints [i].position);

            // Each ring starts moveObject_StopTime after the one before it.
            yield return new WaitForSeconds ( moveObject_StopTime );
        }
    }

    //----------------------------------------
    void ResetWaitTime() {
        waitTime = 0;
    }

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
    /// Pauses and then restarts the idle timer around each scene change. Fail and Wait dialogs
    /// leave sceneType unchanged.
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
            // Switches to TheEnd while showing the GameEnd dialog, so the next Update and
            // FixedUpdate return early.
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

        isStart_WaitTime = true;
    }
        
}

/// <summary>
/// Serializable so the Inspector can show one Obj array for each element, which gives a jagged
/// array of objects.
/// </summary>
[System.Serializable]
public class SecondStepArray2
{
    public GameObject[] Obj;
    public SecondStepArray2() { }
    /// <summary>
    /// Fills the first size slots with new empty GameObjects. Obj must already be allocated with at
    /// least size slots.
    /// </summary>
    public void MemoryAllocation( int size )
    {
        for ( int i = 0; i < size; i++ )
        {
            Obj[i] = new GameObject ();
        }
    }
}
