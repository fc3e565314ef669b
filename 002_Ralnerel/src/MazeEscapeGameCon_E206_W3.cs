/*
 * Runs a maze chase in which actors follow a path built from the maze's cell bars and stop at each
 * bar's obstacle until the player drags that obstacle downward. Start must run MakeActorsPath
 * before RunBegin, because the tweens use the subdivided paths it builds. ActRunning is called on
 * every tween update: it pauses each actor at the current obstacle and unlocks touch once all have
 * stopped. A successful downward drag opens the obstacle's doors, disables its collider and
 * resumes the actors 1.5 seconds later. playGameCnt selects the current bar for both the touch
 * check and the obstacle check.
 */
using UnityEngine;

public class MazeEscapeGameCon_E206_W3 : SHGameBase
{
    public MazeMakeCon_E206_W3 mazeMakeCon;
    public GameObject[] actors;
    public GameObject camFollowActor;
    public Transform pathsParent;
    private GameObject[] actorPathMakePivots;
    private LcPath[] actorMovePaths;
    private LcPath[] subDividedActorMovePaths;
    public GameObject turnChecker;
    private Vector3 touchHitPos;
    private Vector3 releaseHitPos;
    public float cameraMoveTime = 3f;
    public float minDragValue = 0.1f;
    public float actorMoveSpeed;
    private int blockDivisionNum = 4;
    private GameObject successEffClone;
    public AudioSource runningSound;
    public AudioSource turnSound;
    public Camera camUI;
    private int playGameCnt;
    private int movePauseActorCnt;
    private int i, j, k, l;

    // Use this for initialization
    void Start()
    {
        MakeActorsPath();
        SetTurnCheckers();
        RunBegin();
    }

    void Update()
    {
        if (isTouchEnable && GetTouch(gameCam, out ray))
        {
            if (Physics.Raycast(ray, out hit))
            {
                // Only the obstacle of the current bar, cellBarInfoList[playGameCnt], can start a
                // drag.
                if (hit.transform.gameObject == mazeMakeCon.cellBarInfoList[playGameCnt].Obstacle)
                {
                    hitObj = hit.transform.gameObject;

                    SetIsTouchDisable();

                    isDrag = true;
                    touchHitPos = hit.point;

                    OffInduceEff();
                }
            }
        }
        else if (isDrag && GetTouchRelease(gameCam, out ray))
        {
            // Input and the guide effect are restored first, so a failed drag leaves the game
            // waiting for another try; a success switches them back off below.
            SetIsTouchEnable();

            OnInduceEff();

            Vector3 mouseTouchPoint = screenPoint;
            releaseHitPos = gameCam.ScreenToWorldPoint(new Vector3(mouseTouchPoint.x, mouseTouchPoint.y, gameCam.WorldToScreenPoint(touchHitPos).z));

            if (releaseHitPos.y < touchHitPos.y)
            {
                // The release must be below the touch point by more than minDragValue world units,
                // e.g. touch y 1.0 and release y 0.85 give 0.15 against the default 0.1.
                if (Mathf.Abs(releaseHitPos.y - touchHitPos.y) > minDragValue)
                {
                    SetIsTouchDisable();

                    OffInduceEff();

                    // The success effect is placed at the release screen point, unprojected
                    // through the UI camera at the effect prefab's own depth.
                    successEffClone = Instantiate(successEff, camUI.ScreenToWorldPoint(new Vector3(mouseTouchPoint.x, mouseTouchPoint.y, camUI.WorldToScreenPoint(successEff.transform.position).z)), successEff.transform.rotation) as GameObject;
                    successEffClone.SetActive(true);

                    iTween.RotateBy(hitObj.transform.GetChild(0).FindChild("Point001").FindChild("doorL").gameObject, iTween.Hash("y", 0.2f, "time", 1.5f));
                    iTween.RotateBy(hitObj.transform.GetChild(0).FindChild("Point001").FindChild("doorR").gameObject, iTween.Hash("y", -0.2f, "time", 1.5f));

                    // With the collider off, the forward rays in ActRunning pass through the
                    // opened obstacle, so the resumed actors are not paused on it again.
                    hitObj.collider.enabled = false;

                    // The 1.5 second delay matches the door tween time, so running resumes once
                    // the doors are open.
                    Invoke("RunResume", 1.5f);

                    // From here on both the touch check and ActRunning look at the next bar's
                    // obstacle.
                    playGameCnt++;
                }
            }

            isDrag = false;
            hitObj = null;
        }
    }

    void MakeActorsPath()
    {
        // The camera's third ancestor is attached to camFollowActor, so the camera rig moves with
        // that actor.
        gameCam.transform.parent.parent.parent = camFollowActor.transform;

        actorMovePaths = new LcPath[actors.Length];
        actorPathMakePivots = new GameObject[actors.Length];

        GameObject mazeCellBottom = mazeMakeCon.cell.transform.FindChild("Bottom").gameObject;

        // The path has one point per maze cell, so its length is the total CellNum over all bars.
        int mazePathMakeCnt = 0;

        for (i = 0; i < mazeMakeCon.cellBarInfoList.Count; i++)
        {
            mazePathMakeCnt += mazeMakeCon.cellBarInfoList[i].CellNum;
        }

        for (i = 0; i < actors.Length; i++)
        {
            actorMovePaths[i] = new GameObject().AddComponent<LcPath>();
            actorMovePaths[i].name = actors[i].name + "_Path";
            actorMovePaths[i].forms = new Transform[mazePathMakeCnt];

            for (j = 0; j < actorMovePaths[i].forms.Length; j++)
            {
                actorMovePaths[i].forms[j] = new GameObject().transform;
                actorMovePaths[i].forms[j].name = j.ToString();
                actorMovePaths[i].forms[j].parent = actorMovePaths[i].transform;
                actorMovePaths[i].transform.parent = pathsParent;
            }

            actorPathMakePivots[i] = new GameObject();
            // Each pivot starts at its actor's x and y and at the rear z edge of the cell's Bottom
            // bounds, so the first step forward lands one cell length inside the maze.
            actorPathMakePivots[i].transform.position = new Vector3(actors[i].transform.position.x, actors[i].transform.position.y, mazeCellBottom.renderer.bounds.center.z - mazeCellBottom.renderer.bounds.size.z * 0.5f);
            actorPathMakePivots[i].transform.parent = transform;
            actorPathMakePivots[i].name = actors[i].name + "_PathMakePivot";
        }

        for (i = 0; i < mazeMakeCon.cellBarInfoList.Count; i++)
        {
            // The bar's heading is read from DirectionsArray at DirectionsArrayIndex - 1; "left"
            // or "right" turns every pivot, and any other value keeps it straight.
            switch (mazeMakeCon.cellBarInfoList[i].DirectionsArray[mazeMakeCon.cellBarInfoList[i].DirectionsArrayIndex - 1])
            {
                case "left":
                    for (j = 0; j < actorPathMakePivots.Length; j++)
                    {
                        actorPathMakePivots[j].transform.Rotate(new Vector3(0, -90, 0));

                        // The pivot's heading turns a quarter to the left, and its position is
                        // turned by the same quarter about the last cell of the previous bar. With
                        // that cell at the origin, a pivot at (1, 0) moves to (0, 1), since x' =
                        // -dz + cx and z' = dx + cz.
                        actorPathMakePivots[j].transform.position = new Vector3(
                            (actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x) * Mathf.Cos(90 * Mathf.Deg2Rad) - (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z) * Mathf.Sin(90 * Mathf.Deg2Rad) + mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x,
                            actorPathMakePivots[j].transform.position.y,
                            (actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x) * Mathf.Sin(90 * Mathf.Deg2Rad) + (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z) * Mathf.Cos(90 * Mathf.Deg2Rad) + mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z);
                    }
                    break;
                case "right":
                    for (j = 0; j < actorPathMakePivots.Length; j++)
                    {
                        actorPathMakePivots[j].transform.Rotate(new Vector3(0, 90, 0));

                        actorPathMakePivots[j].transform.position = new Vector3(
                               (actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x) * Mathf.Cos(-90 * Mathf.Deg2Rad) - (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z) * Mathf.Sin(-90 * Mathf.Deg2Rad) + mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x,
                               actorPathMakePivots[j].transform.position.y,
                               (actorPathMakePivots[j].transform.position.x - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.x) * Mathf.Sin(-90 * Mathf.Deg2Rad) + (actorPathMakePivots[j].transform.position.z - mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z) * Mathf.Cos(-90 * Mathf.Deg2Rad) + mazeMakeCon.cellBarInfoList[i - 1].Cells[mazeMakeCon.cellBarInfoList[i - 1].CellNum - 1].transform.position.z);
                    }
                    break;
                default:
                    break;
            }

            // For each cell of the bar every pivot steps one BottomWallSize.z along its forward
            // axis, and the pose is written to path point k. The field k is never reset here, so
            // it runs across all bars and ends at the total cell count.
            for (j = 0; j < mazeMakeCon.cellBarInfoList[i].CellNum; j++)
            {
                for (l = 0; l < actorPathMakePivots.Length; l++)
                {
                    actorPathMakePivots[l].transform.position += mazeMakeCon.BottomWallSize.z * actorPathMakePivots[l].transform.forward;

                    actorMovePaths[l].forms[k].transform.position = actorPathMakePivots[l].transform.position;
                    actorMovePaths[l].forms[k].transform.rotation = actorPathMakePivots[l].transform.rotation;
                }

                k++;
            }
        }

        subDividedActorMovePaths = new LcPath[actorMovePaths.Length];

        for (i = 0; i < subDividedActorMovePaths.Length; i++)
        {
            subDividedActorMovePaths[i] = new GameObject().AddComponent<LcPath>();
            subDividedActorMovePaths[i].name = actors[i].name + "_SubDividedPath";
            // Each gap between neighbouring points is split into blockDivisionNum parts, so 10
            // points give 9 × 4 = 36 subdivided points; a segment's points sit at fractions 0.25,
            // 0.5, 0.75 and 1, so the first original point is not repeated.
            subDividedActorMovePaths[i].forms = new Transform[(actorMovePaths[i].forms.Length - 1) * blockDivisionNum];

            for (j = 0; j < subDividedActorMovePaths[i].forms.Length; j++)
            {
                subDividedActorMovePaths[i].forms[j] = new GameObject().transform;
                subDividedActorMovePaths[i].forms[j].name = j.ToString();
                subDividedActorMovePaths[i].forms[j].parent = subDividedActorMovePaths[i].transform;
                subDividedActorMovePaths[i].transform.parent = pathsParent;
            }
        }

        float rotationTolerance = 1;

        for (i = 0; i < actorMovePaths.Length; i++)
        {
            for (j = 0; j < actorMovePaths[i].forms.Length - 1; j++)
            {
                // A left turn shows as the next heading being 90 degrees less. For example, y 0
                // followed by y 270 gives |270 - 0 + 90| % 360 = 0, which is under the 1-degree
                // tolerance.
                if (rotationTolerance > Mathf.Abs(actorMovePaths[i].forms[j + 1].rotation.eulerAngles.y - actorMovePaths[i].forms[j].rotation.eulerAngles.y + 90) % 360)
                {
                    // For a left turn the arc centre is half a cell width to the left of the
                    // current point; the right-turn branch below uses the right side.
                    Vector3 rotationPivot = actorMovePaths[i].forms[j].position + actorMovePaths[i].forms[j].right * -1 * mazeMakeCon.BottomWallSize.x * 0.5f;

                    for (k = 0; k < blockDivisionNum; k++)
                    {
                        // Slerp of the two offsets from the arc centre bends the points into a
                        // curve around the corner rather than a straight cut across it.
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].position = Vector3.Slerp(actorMovePaths[i].forms[j].position - rotationPivot, actorMovePaths[i].forms[j + 1].position - rotationPivot, (float)(k + 1) / blockDivisionNum) + rotationPivot;
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].rotation = actorMovePaths[i].forms[j].rotation;
                    }
                }
                else if (rotationTolerance > Mathf.Abs(actorMovePaths[i].forms[j + 1].rotation.eulerAngles.y - actorMovePaths[i].forms[j].rotation.eulerAngles.y - 90) % 360)
                {
                    Vector3 rotationPivot = actorMovePaths[i].forms[j].position + actorMovePaths[i].forms[j].right * 1 * mazeMakeCon.BottomWallSize.x * 0.5f;

                    for (k = 0; k < blockDivisionNum; k++)
                    {
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].position = Vector3.Slerp(actorMovePaths[i].forms[j].position - rotationPivot, actorMovePaths[i].forms[j + 1].position - rotationPivot, (float)(k + 1) / blockDivisionNum) + rotationPivot;
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].rotation = actorMovePaths[i].forms[j].rotation;
                    }
                }
                else
                {
                    // Straight segments are split into evenly spaced points with a plain Lerp.
                    for (k = 0; k < blockDivisionNum; k++)
                    {
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].position = Vector3.Lerp(actorMovePaths[i].forms[j].position, actorMovePaths[i].forms[j + 1].position, (float)(k + 1) / blockDivisionNum);
                        subDividedActorMovePaths[i].forms[j * blockDivisionNum + k].rotation = actorMovePaths[i].forms[j].rotation;
                    }
                }
            }
        }
    }

    void SetTurnCheckers()
    {
        // A turn checker goes on the last cell of each bar except the final one, where a turn into
        // the next bar happens.
        for (i = 0; i < mazeMakeCon.cellBarInfoList.Count - 1; i++)
        {
            GameObject clone = Instantiate(turnChecker, mazeMakeCon.cellBarInfoList[i].Cells[mazeMakeCon.cellBarInfoList[i].CellNum - 1].transform.position, mazeMakeCon.cellBarInfoList[i].Cells[mazeMakeCon.cellBarInfoList[i].CellNum - 1].transform.rotation) as GameObject;
            clone.SetActive(true);
            // The clone's name is set back to the template's because Instantiate appends
            // "(Clone)", and ActRunning finds checkers by name.
            clone.name = turnChecker.name;
            clone.transform.parent = mazeMakeCon.cellBarInfoList[i].Cells[mazeMakeCon.cellBarInfoList[i].CellNum - 1].transform;
        }
    }

    void RunBegin()
    {
        runningSound.Play();

        for (i = 0; i < actors.Length; i++)
        {
            // Every actor follows its own subdivided path at a fixed speed and faces along it, and
            // each tween update calls ActRunning with that actor.
            iTween.MoveTo(actors[i], iTween.Hash("path", subDividedActorMovePaths[i].forms, "speed", actorMoveSpeed, "orienttopath", true, "lookahead", 0.01f, "easetype", "linear", "onupdate", "ActRunning", "onupdateparams", actors[i], "onupdatetarget", gameObject));
        }
    }

    void RunResume()
    {
        runningSound.Play();

        for (i = 0; i < actors.Length; i++)
        {
            iTween.Resume(actors[i]);
        }
    }

    void ActRunning(GameObject actor)
    {
        RaycastHit checkObstacle;

        // The ray reaches one cell length ahead; hitting the current bar's obstacle pauses only
        // this actor and counts it.
        if (Physics.Raycast(actor.collider.bounds.center, actor.transform.forward, out checkObstacle, mazeMakeCon.BottomWallSize.z * 1f))
        {
            if (checkObstacle.transform.gameObject == mazeMakeCon.cellBarInfoList[playGameCnt].Obstacle)
            {
                iTween.Pause(actor);

                movePauseActorCnt++;

                // When the last actor stops, the counter resets for the next obstacle, the running
                // sound stops and the player may drag.
                if (movePauseActorCnt == actors.Length)
                {
                    movePauseActorCnt = 0;
                    runningSound.Stop();

                    SetIsTouchEnable();

                    OnInduceEff();
                }
            }
        }

        // A much shorter ray, a fifth of a cell, detects the turn checker just before the corner.
        if (Physics.Raycast(actor.collider.bounds.center, actor.transform.forward, out checkObstacle, mazeMakeCon.BottomWallSize.z * 0.2f))
        {
            if (checkObstacle.transform.gameObject.name == turnChecker.name)
            {
                if (!turnSound.isPlaying)
                {
                    // The checker is deactivated so each corner plays the turn sound once; while
                    // the sound is already playing, a hit is skipped and the checker stays active.
                    checkObstacle.transform.gameObject.SetActive(false);

                    turnSound.Play();
                }
            }
        }
    }

    /// <summary>
    /// Removes the guide effect when this component is disabled.
    /// </summary>
    void OnDisable()
    {
        OffInduceEff();
    }
}
