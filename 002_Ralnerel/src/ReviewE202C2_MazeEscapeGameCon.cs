/*
 * Builds run paths for several actors through a maze of straight cell runs joined by left and
 * right turns, moves the actors along those paths with iTween, and runs an obstacle-dragging round
 * each time they stop. Start builds one point per cell for each actor, then a subdivided path with
 * arcs at the turns, and places a turn checker at each turn. While the actors run, ActRunning
 * pauses each one that reaches the obstacle and, once all are paused, shows an explanation
 * cutscene; StartGame then frames the camera and enables touch. Update lets the player drag the
 * current obstacle toward its space cell, and snapping it in leads through ReactFirstStep and
 * ReactSecondStep to the next round, with playGameCnt as the round index these steps share. An
 * idle timer held in checkTime plays a random wait cutscene after 10 seconds without a drag.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReviewE202C2_MazeEscapeGameCon : MonoBehaviour
{
    public ReviewE202C2_MazeMakeCon mazeMakeCon;
    public GameObject[] actors;
    public GameObject camFollowActor;
    public LcPath[] camLCPaths;
    public Transform camTransInfo;
    public Transform[] camTargetRotationsInPath;
    public Transform pathsParent;
    public GameObject startCutScene;
    public GameObject[] explainCutScenes;
    public GameObject[] correctReactionCutScenes;
    public GameObject[] waitCutScenes;
    public GameObject dragCutScene;
    public GameObject endCutScene;
    public GameObject induceEff;
    public GameObject turnChecker;
    public float actorMoveTime;
    public float cameraMoveTime = 3.0f;
    public AudioSource runningSound;
    public AudioSource turnSound;
    public AudioSource dragSound;
    public AudioSource boxSound;
    public Camera mainCam;

    public float obstacleMass = 1.0f;

    LcPath[] actorMovePaths;

    GameObject[] actorPathMakePivots;

    GameObject spaceCell;
    GameObject induceEffClone;

    private int blockDivisionNum = 4;
    private bool isTouchEnable;
    private bool isDrag;
    private int playGameNum;
    private int playGameCnt;
    private int movePauseActorCnt;

    /// <summary>
    /// Start time of the idle timer; float.MaxValue disarms it, because MaxValue + 10 stays
    /// MaxValue and is never below Time.time.
    /// </summary>
    float checkTime = float.MaxValue;

    /// <summary>
    /// Loop counters shared by several methods; in MakeActorsPath, k also carries the running point
    /// index across cell bars.
    /// </summary>
    private int i, j, k, l;
    private LcPath[] subDividedActorMovePaths;
    private Vector3 lastMousePos;
    private Vector3 currentMousePos;
    private Ray ray;
    private RaycastHit hit;
    private GameObject hitObj;
    private float maxDistanceObstacle;
    static Dictionary<string, int> bos;

    // Use this for initialization
    void Start()
    {
        Input.multiTouchEnabled = false;

        // This is the playGameCnt value at which RunResume starts the end cutscene. For example,
        // mazeMakeNum 3 gives 2, which is reached after two obstacles are solved.
        playGameNum = mazeMakeCon.mazeMakeNum - 1;

        for (i = 0; i < camLCPaths.Length; i++)
        {
            // Once parented, these path points and target rotations keep their offsets from
            // camFollowActor and move with it.
            camLCPaths[i].gameObject.transform.parent = camFollowActor.transform;
            camTargetRotationsInPath[i].gameObject.transform.parent = camFollowActor.transform;
        }

        MakeActorsPath();

        SetTurnCheckers();

        startCutScene.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && isTouchEnable)
        {
            ray = mainCam.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                hitObj = hit.transform.gameObject;
                // A press only starts a drag when it hits this round's obstacle, looked up by
                // playGameCnt.
                if (hitObj == mazeMakeCon.cellBarInfoList[playGameCnt].Obstacle)
                {                    
                    isDrag = true;
                    dragSound.Play();
                    
                    lastMousePos = Input.mousePosition;
                    currentMousePos = Input.mousePosition;

                    // Any running wait cutscene, the induce effect and the idle timer are all
                    // cleared while the player drags.
                    StopWaitScene();
                    OffInduceEff();
                    SetCheckTimeFloatMax();

                }
            }
        }
        else if (Input.GetMouseButton(0) && isDrag)
        {
            if(dragSound.isPlaying == false)
            {
                dragSound.Play();
            }
            if(dragCutScene.activeSelf == false)
            {
                dragCutScene.SetActive(true);
            }

            Vector3 targetPos;

            // Projects the last frame's vertical mouse change to world space at the obstacle's
            // screen depth, then takes its y component. That amount moves the obstacle along
            // camFollowActor's forward axis, divided by obstacleMass. For example, a 0.5-unit
            // world change with obstacleMass 2 moves it 0.25 units. The mouse positions used here
            // are shifted just below, so each frame applies the previous frame's change.
            targetPos = (mainCam.ScreenToWorldPoint(new Vector3(currentMousePos.x, currentMousePos.y, mainCam.WorldToScreenPoint(hitObj.transform.position).z)) - mainCam.ScreenToWorldPoint(new Vector3(currentMousePos.x, lastMousePos.y, mainCam.WorldToScreenPoint(hitObj.transform.position).z))).y * camFollowActor.transform.forward/obstacleMass + hitObj.transform.position;

            // A move is rejected if it would take the obstacle farther from the space cell than
            // its starting distance, which StartGame stores.
            if(Vector3.Distance(targetPos, spaceCell.transform.position) <= maxDistanceObstacle)
            {        
                hitObj.transform.position = targetPos;
            }
            lastMousePos = currentMousePos;
            currentMousePos = Input.mousePosition;

            // Compares x and z only. The obstacle snaps once it is within two thirds of a cell's
            // depth of the space cell; for example, with BottomWallSize.z 3 that is closer than
            // 1.98 units.
            if (Vector2.Distance(new Vector2(spaceCell.transform.position.x, spaceCell.transform.position.z), new Vector2(hitObj.transform.position.x, hitObj.transform.position.z)) < mazeMakeCon.BottomWallSize.z * 0.66f)
            {           
                dragSound.Stop();
                boxSound.Play();

                // With the collider disabled, raycasts pass through the obstacle: a new press
                // cannot grab it, and ActRunning no longer stops actors at it.
                hitObj.collider.enabled = false;
                // The snap keeps the obstacle's own y, and ReactFirstStep runs when the one-second
                // move finishes.
                iTween.MoveTo(hitObj, iTween.Hash("position", new Vector3(spaceCell.transform.position.x, hitObj.transform.position.y, spaceCell.transform.position.z), "time", 1.0f, "oncomplete", "ReactFirstStep", "oncompletetarget", gameObject));

                isDrag = false;
                hitObj = null;
                SetIsTouchDisable();
            }
        }
        else if (Input.GetMouseButtonUp(0) && isDrag)
        {
            if (hitObj)
            {
                // If the button is released before the snap, the idle timer restarts so a wait
                // cutscene can play again.
                SetCheckTimeNow();
            }

            isDrag = false;
            hitObj = null;            
            dragSound.Stop();
        }
                
        // Runs every frame whatever the input, so the idle timer is checked here.
        PlayWaitScene();
    }

    void MakeActorsPath()
    {        
        actorMovePaths = new LcPath[actors.Length];
        actorPathMakePivots = new GameObject[actors.Length];

        GameObject refBottom = mazeMakeCon.cell.transform.FindChild("Bottom").gameObject;
        int maxIndex = 0;
        // One path point per cell across all bars; for example, bars of 4, 3 and 5 cells give 12
        // points.
        for (i = 0; i < mazeMakeCon.cellBarInfoList.Count; i++)
        {
            maxIndex += mazeMakeCon.cellBarInfoList[i].CellNum;
        }

        for (i = 0; i < actors.Length; i++)
        {
            actorMovePaths[i] = new GameObject().AddComponent<LcPath>();
            actorMovePaths[i].name = actors[i].name + "_Path";
            actorMovePaths[i].forms = new Transform[maxIndex];
            for (j = 0; j < actorMovePaths[i].forms.Length; j++)
            {
                actorMovePaths[i].forms[j] = new GameObject ().transform;
                actorMovePaths[i].forms[j].name = j.ToString();
                actorMovePaths[i].forms[j].parent = actorMovePaths[i].transform;
                actorMovePaths[i].transform.parent = pathsParent;
            }

            actorPathMakePivots[i] = new GameObject();                        
            // Each pivot keeps its actor's x and y and starts at the near z edge of the reference
            // cell's Bottom bounds.
            actorPathMakePivots[i].transform.position = new Vector3(actors[i].transform.position.x, actors[i].transform.position.y, refBottom.renderer.bounds.center.z - (refBottom.renderer.bounds.size.z * 0.5f));
            actorPathMakePivots[i].transform.parent = transform;
            actorPathMakePivots[i].name = actors[i].name + "_PathMakePivot";
        }        

        for (i = 0; i < mazeMakeCon.cellBarInfoList.Count; i++)
        { 
            // The bar's last direction entry turns the pivots relative to the previous bar, and
            // any other value keeps them heading straight. For the first bar this entry must be
            // neither left nor right, because those cases read bar i - 1.
            switch (mazeMakeCon.cellBarInfoList[i].DirectionsArray[mazeMakeCon.cellBarInfoList[i].DirectionsArrayIndex - 1])
            {
                case "left":
                    for (j = 0; j < actorPathMakePivots.Length; j++)
                    {
                        actorPathMakePivots[j].transform.Rotate(new Vector3(0, -90, 0));
                        // Turns each pivot 90 degrees left and rotates its position about the
                        // previous bar's last cell c, using x' = dx·cos θ − dz·sin θ + cx and z' =
                        // dx·sin θ + dz·cos θ + cz with θ = π/2. For example, a pivot 2 units
                        // ahead in z (dx 0, dz 2) ends 2 units toward −x from c.
                        actorPathMakePivots[j].transform.position = new Vector3((actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x) * (Mathf.Cos(Mathf.PI / 2)) - (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z) * (Mathf.Sin(Mathf.PI / 2)) + mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x, actorPathMakePivots[j].transform.position.y, (actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x) * (Mathf.Sin(Mathf.PI / 2)) + (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z) * (Mathf.Cos(Mathf.PI / 2)) + mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z);
                    }                    
                    break;

                case "right":
                    for (j = 0; j < actorPathMakePivots.Length; j++)
                    {
                        actorPathMakePivots[j].transform.Rotate(new Vector3(0, 90, 0));
                        // Same rotation with θ = −π/2, so that example pivot ends 2 units toward
                        // +x, matching the right turn.
                        actorPathMakePivots[j].transform.position = new Vector3((actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x) * (Mathf.Cos(-Mathf.PI / 2)) - (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z) * (Mathf.Sin(-Mathf.PI / 2)) + mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x, actorPathMakePivots[j].transform.position.y, (actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x) * (Mathf.Sin(-Mathf.PI / 2)) + (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z) * (Mathf.Cos(-Mathf.PI / 2)) + mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z);
                    }                    
                    break;
            }
            

            for (j = 0; j < mazeMakeCon.cellBarInfoList[i].CellNum; j++)
            {
                for (l = 0; l < actorPathMakePivots.Length; l++)
                {
                    // Each cell moves every pivot forward by one cell depth and records that pose
                    // as the next point. k is not reset, so points fill in order across bars
                    // starting from the field's default 0, which holds only because this method
                    // runs once, from Start.
                    actorPathMakePivots[l].transform.position +=  mazeMakeCon.BottomWallSize.z * actorPathMakePivots[l].transform.forward;

                    actorMovePaths[l].forms[k].position = actorPathMakePivots[l].transform.position;
                    actorMovePaths[l].forms[k].rotation = actorPathMakePivots[l].transform.rotation;
                }
                
                
                k++;
            }
        }

        subDividedActorMovePaths = new LcPath[actorMovePaths.Length];
        for (i = 0; i < subDividedActorMovePaths.Length; i++)
        {
            subDividedActorMovePaths[i] = new GameObject().AddComponent<LcPath>();
            subDividedActorMovePaths[i].name = actors[i].name + "_SubDividedPath";
            // Each segment between consecutive points becomes blockDivisionNum points ending on
            // the segment's far end. For example, 12 points give 11 segments and 44 subdivided
            // points; the first original point is not among them.
            subDividedActorMovePaths[i].forms = new Transform[(actorMovePaths[i].forms.Length - 1) * blockDivisionNum];
            for (j = 0; j < subDividedActorMovePaths[i].forms.Length; j++)
            {
                subDividedActorMovePaths[i].forms[j] = new GameObject().transform;
                subDividedActorMovePaths[i].forms[j].name = j.ToString();
                subDividedActorMovePaths[i].forms[j].parent = subDividedActorMovePaths[i].transform;
                subDividedActorMovePaths[i].transform.parent = pathsParent;
            }
        }

        for (i = 0; i < actorMovePaths.Length; i++)
        {
            for (j = 0; j < actorMovePaths[i].forms.Length - 1; j++)
            {
                // A yaw change of −90 degrees, within 1 degree and wrapped by % 360, is a left
                // turn. For example, yaw 0 to 270 gives (270 − 0 + 90) % 360 = 0. The arc's center
                // lies half a cell width to the left of the segment start.
                if (1.0f > Mathf.Abs((actorMovePaths[i].forms[j + 1].rotation.eulerAngles.y - actorMovePaths[i].forms[j].rotation.eulerAngles.y + 90) % 360))
                {
                    Vector3 curveCenter = actorMovePaths[i].forms[j].position + actorMovePaths[i].forms[j].right * -1 * (mazeMakeCon.BottomWallSize.x * 0.5f);
                    for (k = 0; k < blockDivisionNum; k++)
                    {
                        // Slerping the offsets from the curve center sweeps around that center
                        // instead of cutting straight across the corner; t runs 0.25, 0.5, 0.75,
                        // 1.
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].position = Vector3.Slerp((actorMovePaths[i].forms[j].position - curveCenter), (actorMovePaths[i].forms[j + 1].position - curveCenter), (float)(k + 1) / (float)blockDivisionNum) + curveCenter;
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].rotation = actorMovePaths[i].forms[j].rotation;
                    }
                }
                else if (1.0f > Mathf.Abs((actorMovePaths[i].forms[j + 1].rotation.eulerAngles.y - actorMovePaths[i].forms[j].rotation.eulerAngles.y - 90) % 360))
                {
                    Vector3 curveCenter = actorMovePaths[i].forms[j].position + actorMovePaths[i].forms[j].right * 1 * (mazeMakeCon.BottomWallSize.x * 0.5f);
                    
                    for (k = 0; k < blockDivisionNum; k++)
                    {
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].position = Vector3.Slerp((actorMovePaths[i].forms[j].position - curveCenter), (actorMovePaths[i].forms[j + 1].position - curveCenter), (float)(k + 1) / (float)blockDivisionNum) + curveCenter;
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].rotation = actorMovePaths[i].forms[j].rotation;
                    }
                }
                else
                {
                    for (k = 0; k < blockDivisionNum; k++)
                    {
                        // Straight segments are split evenly by Lerp.
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].position = Vector3.Lerp(actorMovePaths[i].forms[j].position, actorMovePaths[i].forms[j + 1].position, (float)(k + 1) / (float)blockDivisionNum);
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].rotation = actorMovePaths[i].forms[j].rotation;
                    }
                }
            }
        }        
    }

    void SetTurnCheckers()
    {
        for(i = 0; i < mazeMakeCon.cellBarInfoList.Count - 1; i++)
        {
            // A checker goes on the last cell of every bar except the final one, which is where
            // the turns are.
            GameObject go = Instantiate(turnChecker, mazeMakeCon.cellBarInfoList[i].Cells[mazeMakeCon.cellBarInfoList[i].CellNum - 1].transform.position, mazeMakeCon.cellBarInfoList[i].Cells[mazeMakeCon.cellBarInfoList[i].CellNum - 1].transform.rotation) as GameObject;
            go.SetActive(true);
            // Renamed without the clone suffix, so ActRunning can match hits against
            // turnChecker.name.
            go.name = turnChecker.name;
            go.transform.parent = mazeMakeCon.cellBarInfoList[i].Cells[mazeMakeCon.cellBarInfoList[i].CellNum - 1].transform;
        }
    }

    void RunBegin()
    {
        runningSound.Play();

        for (i = 0; i < actors.Length; i++)
        {
            // Each actor follows its subdivided path at constant speed over actorMoveTime seconds,
            // facing along the path. ActRunning runs on every tween update and receives that
            // actor.
            iTween.MoveTo(actors[i], iTween.Hash("path", subDividedActorMovePaths[i].forms, "time", actorMoveTime, "orienttopath", true, "lookahead", 0.01f, "easetype", "linear", "onupdate", "ActRunning", "onupdateparams", actors[i], "onupdatetarget", gameObject));
        }
    }


    void ActRunning(GameObject actor)
    {
        actor.GetComponent<Animator>().SetFloat("Speed", actorMoveTime);
        // Snaps the camera's grandparent to camTransInfo on every update, so the camera follows
        // that transform while the actors run.
        mainCam.transform.parent.parent.position = camTransInfo.position;
        mainCam.transform.parent.parent.rotation = camTransInfo.rotation;

        // Looks half a cell depth ahead from the collider center, and a hit on an object named
        // like the maze obstacle pauses this actor's tween. When the pause count reaches the actor
        // count, the count resets and an explanation cutscene plays: the first in round 0, the
        // second in later rounds.
        if (Physics.Raycast(actor.collider.bounds.center, actor.transform.forward, out hit, mazeMakeCon.BottomWallSize.z * 0.5f))
        {
            if (hit.transform.gameObject.name == mazeMakeCon.obstacle.name)
            {                   
                iTween.Pause(actor);
                movePauseActorCnt++;
                if (movePauseActorCnt == actors.Length)
                {
                    movePauseActorCnt = 0;
                    runningSound.Stop();
                    if (playGameCnt == 0)
                    {
                        explainCutScenes[0].SetActive(true);
                    }
                    else
                    {
                        explainCutScenes[1].SetActive(true);
                    }
                }
            }
        }

        
        // A shorter look-ahead of a fifth of a cell finds turn checkers. A checker is hidden only
        // when the turn sound is idle; otherwise it stays active and can trigger on a later
        // update.
        if (Physics.Raycast(actor.collider.bounds.center, actor.transform.forward, out hit, mazeMakeCon.BottomWallSize.z * 0.2f))
        {
            if (hit.transform.gameObject.name == turnChecker.name)
            {
                if (turnSound.isPlaying == false)
                {
                    hit.transform.gameObject.SetActive(false);
                    turnSound.Play();
                }
            }
        }        
    }

    void ReactFirstStep()
    {                
        // Both tweens move the camera's grandparent: the rotation takes cameraMoveTime, the path
        // takes a fixed 3 seconds, and ReactSecondStep follows the path.
        iTween.RotateTo(mainCam.transform.parent.parent.gameObject, iTween.Hash("rotation", camTargetRotationsInPath[(int)CamTransformPath.FromZoomOutViewToBackViewMovePath].rotation.eulerAngles, "time", cameraMoveTime));
        iTween.MoveTo(mainCam.transform.parent.parent.gameObject, iTween.Hash("path", camLCPaths[(int)CamTransformPath.FromZoomOutViewToBackViewMovePath].forms, "time", 3.0f, "oncomplete", "ReactSecondStep", "oncompletetarget", gameObject));
    }

    void ReactSecondStep()
    {
        // Round 0 gets the first reaction cutscene and later rounds the second. The increment then
        // moves StartGame and Update on to the next bar's obstacle.
        if (playGameCnt == 0)
        {
            correctReactionCutScenes[0].SetActive(true);
        }
        else
        {
            correctReactionCutScenes[1].SetActive(true);
        }

        playGameCnt++;
    }

    void StartGame()
    {
        // Caches this round's space cell and the obstacle's starting distance to it, which is
        // Update's drag limit. Touch is enabled only when the camera path finishes, through
        // SetIsTouchEnable.
        spaceCell = mazeMakeCon.cellBarInfoList[playGameCnt].SpaceCell;
        maxDistanceObstacle = Vector3.Distance(spaceCell.transform.position, mazeMakeCon.cellBarInfoList[playGameCnt].Obstacle.transform.position);
        iTween.RotateTo(mainCam.transform.parent.parent.gameObject, iTween.Hash("rotation", camTargetRotationsInPath[(int)CamTransformPath.ZoomOutViewMovePath].rotation.eulerAngles, "time", cameraMoveTime));
        iTween.MoveTo(mainCam.transform.parent.parent.gameObject, iTween.Hash("path", camLCPaths[(int)CamTransformPath.ZoomOutViewMovePath].forms, "time", 3.0f, "oncomplete", "SetIsTouchEnable", "oncompletetarget", gameObject));        
    }

    void SetInduceEff()
    {
        // Only one effect clone is kept at a time.
        if (induceEffClone == null)
        {
            induceEffClone = Instantiate(induceEff, induceEff.transform.position, induceEff.transform.rotation) as GameObject;
            if (induceEffClone)
            {
                induceEffClone.SetActive(true);
            }
        }
    }

    void OffInduceEff()
    {
        if (induceEffClone != null)
        {
            Destroy(induceEffClone);
        }
    }

    void PlayWaitScene()
    {
        // Fires once, 10 seconds after checkTime, then disarms. For example, a timer armed at 20 s
        // activates a random wait cutscene on the first frame after 30 s.
        if (checkTime + 10.0f < Time.time)
        {
            SetCheckTimeFloatMax();
            waitCutScenes[Random.Range(0, waitCutScenes.Length)].SetActive(true);
        }
    }

    void StopWaitScene()
    {
        // Ends only the first active wait cutscene: its step actors' audio is stopped before
        // EndCutscene is sent.
        foreach (GameObject go in waitCutScenes)
        {
            if (go.activeSelf)
            {
                foreach (CutsceneStep step in go.GetComponent<CutsceneMgr>().steps)
                {
                    if (step.actor)
                    {
                        step.actor.audio.Stop();
                    }
                }
                
                go.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
                break;
            }
        }
    }

    void SetIsTouchEnable()
    {
        SetInduceEff();
        isTouchEnable = true;
        SetCheckTimeNow();
    }

    void SetIsTouchDisable()
    {
        isTouchEnable = false;
        SetCheckTimeFloatMax();
    }    

    void RunResume()
    {
        runningSound.Play();

        for (i = 0; i < actors.Length; i++)
        {
            iTween.Resume(actors[i]);
        }

        // Once the last reaction has advanced playGameCnt to playGameNum, resuming also starts the
        // end cutscene.
        if(playGameCnt == playGameNum)
        {
            endCutScene.SetActive(true);
        }
    }

    void SetCheckTimeNow()
    {
        checkTime = Time.time;
    }

    void SetCheckTimeFloatMax()
    {
        checkTime = float.MaxValue;
    }

    #region Next Lesson Interface
    /// <summary>
    /// The index matches the actors array, and the paths exist only after Start has run
    /// MakeActorsPath.
    /// </summary>
    public LcPath GetCharactorPath(int index)
    {
        return subDividedActorMovePaths[index];        
    }
    #endregion

    /// <summary>
    /// These values index both camLCPaths and camTargetRotationsInPath, so both arrays must follow
    /// this order.
    /// </summary>
    private enum CamTransformPath : int
    {
        ZoomOutViewMovePath, FromZoomOutViewToBackViewMovePath
    }
}
