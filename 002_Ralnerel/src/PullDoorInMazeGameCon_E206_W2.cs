/*
 * Runs a maze game with three colour-coded doors, in order, which the player opens by dragging the
 * correct door downward. Actors move along preset paths, and ActRunning pauses each at the current
 * door's arrival collider; once all have arrived, that door's start scene plays. StartGame then
 * unlocks touch and shows the guide effects. OpenTheDoor swings the door leaves, advances
 * gamePlayCnt and resumes the actors when the left leaf finishes. checkTime drives an idle timer
 * that plays a random wait scene for the current door 10 seconds after input opens or a drag ends
 * undecided.
 */
using UnityEngine;

public class PullDoorInMazeGameCon_E206_W2 : MonoBehaviour
{
    public GameObject[] actors;
    public LcPath[] actorMovePaths;
    public GameObject actorIncludeCam;
    public GameObject[] arrivalCheckCollider;
    public GameObject[] correctDragTargets;
    public GameObject[] gameStartScenes;
    public GameObject[] gameSuccessScenes;
    public GameObject gameFailScene;
    public GameObject[] greenDoorWaitScenes;
    public GameObject[] yellowDoorWaitScenes;
    public GameObject[] blueDoorWaitScenes;
    private GameObject[] waitScenes;
    public GameObject endScene;
    public GameObject[] turnCells;
    public GameObject endCell;
    public GameObject[] dragInduceEffs01;
    public GameObject[] dragInduceEffs02;
    public GameObject[] dragInduceEffs03;
    private GameObject[] dragInduceEffClones;
    public GameObject touchEff;
    public GameObject[] successEffs;
    private Vector3 hitPos;
    private Vector3 dragPos;
    private int gamePlayCnt;
    private int arrivalActorCnt;
    private int turnCnt;
    private float checkTime = float.MaxValue;
    private bool isTouchEnable;
    private bool isDrag;
    public float actorMoveSpeed;
    private Ray ray;
    private RaycastHit hit;
    private GameObject hitObj;
    public AudioSource runSound;
    public AudioSource turnSound;
    public Camera mainCam;

    // Use this for initialization
    void Start()
    {
        // Single-touch input keeps mouse-style polling to one finger.
        Input.multiTouchEnabled = false;

        // The camera's third ancestor is attached to actorIncludeCam so the view travels with that
        // actor.
        mainCam.transform.parent.parent.parent = actorIncludeCam.transform;

        RunBegin();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && isTouchEnable)
        {
            ray = mainCam.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                // Any object whose name contains "Door" can start a drag; whether it is the
                // correct door is decided only once the drag moves far enough.
                if (hit.transform.name.Contains("Door"))
                {
                    isDrag = true;
                    hitPos = hit.point;
                    hitObj = hit.transform.gameObject;

                    OffInduceEff();
                    // 이펙트
                    GameObject clone = Instantiate(touchEff, hit.point, hitObj.transform.rotation) as GameObject;
                    clone.SetActive(true);

                    // Chooses the wait-scene set for the current door so that the one now playing
                    // can be stopped.
                    switch (gamePlayCnt)
                    {
                        case 0:
                            waitScenes = greenDoorWaitScenes;
                            break;
                        case 1:
                            waitScenes = yellowDoorWaitScenes;
                            break;
                        case 2:
                            waitScenes = blueDoorWaitScenes;
                            break;
                        default:
                            break;
                    }

                    // Only the first active wait scene is ended: its actors' audio is stopped,
                    // EndCutscene is sent and the idle timer is parked.
                    for (int i = 0; i < waitScenes.Length; i++)
                    {
                        if (waitScenes[i].activeSelf)
                        {
                            foreach (CutsceneStep step in waitScenes[i].GetComponent<CutsceneMgr>().steps)
                            {
                                if (step.actor)
                                {
                                    step.actor.gameObject.audio.Stop();
                                }
                            }

                            waitScenes[i].SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);

                            SetCheckTimeFloatMax();

                            break;
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButton(0) && isDrag)
        {
            dragPos = mainCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, mainCam.WorldToScreenPoint(hitObj.transform.position).z));

            // The drag is judged while the button is held, as soon as the pointer is more than 0.5
            // world units below the touch point, e.g. hit y 1.2 and drag y 0.6.
            if (hitPos.y - dragPos.y > 0.5f)
            {
                if (hitObj == correctDragTargets[gamePlayCnt])
                {
                    gameSuccessScenes[gamePlayCnt].SetActive(true);

                    hitObj = null;
                    isDrag = false;

                    SetIsTouchDisable();

                    successEffs[gamePlayCnt].SetActive(true);
                }
                else
                {
                    // A wrong door shows the fail scene but keeps touch enabled, so the player can
                    // try again.
                    gameFailScene.SetActive(true);

                    hitObj = null;
                    isDrag = false;
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) && isDrag)
        {
            // A release before the drag was judged restarts the idle timer.
            if (hitObj)
            {
                SetCheckTimeNow();
            }

            hitObj = null;
            isDrag = false;
        }

        // The timer is parked at float.MaxValue while nothing should play; adding 10 still gives
        // float.MaxValue, so this test stays false.
        if (checkTime + 10f < Time.time)
        {
            switch (gamePlayCnt)
            {
                case 0:
                    greenDoorWaitScenes[Random.Range(0, greenDoorWaitScenes.Length)].SetActive(true);
                    break;
                case 1:
                    yellowDoorWaitScenes[Random.Range(0, yellowDoorWaitScenes.Length)].SetActive(true);
                    break;
                case 2:
                    blueDoorWaitScenes[Random.Range(0, blueDoorWaitScenes.Length)].SetActive(true);
                    break;
                default:
                    break;
            }

            SetInduceEff();

            // Parking the timer lets the wait scene start only once until a touch state change
            // resets it.
            SetCheckTimeFloatMax();
        }
    }

    void RunBegin()
    {
        for (int i = 0; i < actors.Length; i++)
        {
            // Each actor follows its path linearly at actorMoveSpeed, and every tween update calls
            // ActRunning with that actor.
            iTween.MoveTo(actors[i], iTween.Hash("path", actorMovePaths[i].forms, "speed", actorMoveSpeed, "easetype", "linear", "onupdate", "ActRunning", "onupdateparams", actors[i], "onupdatetarget", gameObject));
        }
    }

    void RunResume()
    {
        // The arrival count is cleared so that the next door's collider gathers all actors again.
        arrivalActorCnt = 0;

        for (int i = 0; i < actors.Length; i++)
        {
            iTween.Resume(actors[i]);
        }
    }

    void ActRunning(GameObject actor)
    {
        if (!runSound.isPlaying)
        {
            runSound.Play();
        }

        actor.GetComponent<Animator>().SetFloat("Speed", actorMoveSpeed);

        // This forward ray writes the same hit and hitObj fields used by touch handling. Only the
        // current door's arrival collider counts, and reaching it pauses the actor.
        if (Physics.Raycast(actor.transform.position, actor.transform.forward, out hit, 0.1f))
        {
            hitObj = hit.transform.gameObject;

            if (hitObj == arrivalCheckCollider[gamePlayCnt])
            {
                arrivalActorCnt++;

                iTween.Pause(actor);

                // Once every actor has arrived, the collider is turned off so resumed actors pass
                // it, and the door's start scene begins.
                if (arrivalActorCnt == actors.Length)
                {
                    hitObj.SetActive(false);

                    gameStartScenes[gamePlayCnt].SetActive(true);

                    runSound.Stop();

                    hitObj = null;
                }
            }
        }

        // turnCells are checked in order against actors[0] using horizontal distance only; each
        // one within 0.2 plays the turn sound and moves on to the next.
        if (turnCnt < turnCells.Length)
        {
            if (Vector3.Distance(actors[0].transform.position, new Vector3(turnCells[turnCnt].transform.position.x, actors[0].transform.position.y, turnCells[turnCnt].transform.position.z)) < 0.2f)
            {
                turnSound.Play();
                turnCnt++;
            }
        }


        // Within 0.2 of endCell horizontally, actors[0] activates the end scene.
        if (Vector3.Distance(actors[0].transform.position, new Vector3(endCell.transform.position.x, actors[0].transform.position.y, endCell.transform.position.z)) < 0.2f)
        {
            endScene.SetActive(true);
            gameObject.SetActive(true);
        }
    }

    void OpenTheDoor()
    {
        // Rotates the current door's leaves about z: leaves named with "Left" swing one way and
        // those with "Right" the other. Only the Left tween calls RunResume when it completes,
        // after 1 second.
        for (int i = 0; i < correctDragTargets[gamePlayCnt].transform.childCount; i++)
        {
            if (correctDragTargets[gamePlayCnt].transform.GetChild(i).name.Contains("Left"))
            {
                iTween.RotateBy(correctDragTargets[gamePlayCnt].transform.GetChild(i).gameObject, iTween.Hash("z", -0.23f, "time", 1f, "easetype", "linear", "oncomplete", "RunResume", "oncompletetarget", gameObject));
            }
            else if (correctDragTargets[gamePlayCnt].transform.GetChild(i).name.Contains("Right"))
            {
                iTween.RotateBy(correctDragTargets[gamePlayCnt].transform.GetChild(i).gameObject, iTween.Hash("z", 0.23f, "time", 1f, "easetype", "linear"));
            }
        }

        // gamePlayCnt advances at once, before the actors resume, so their next arrival check
        // already uses the next door's collider.
        gamePlayCnt++;

    }

    void StartGame()
    {
        SetIsTouchEnable();

        // The clone array is sized to the current door's effect set and must exist before
        // SetInduceEff or OffInduceEff index it.
        switch (gamePlayCnt)
        {
            case 0:
                dragInduceEffClones = new GameObject[dragInduceEffs01.Length];
                break;
            case 1:
                dragInduceEffClones = new GameObject[dragInduceEffs02.Length];
                break;
            case 2:
                dragInduceEffClones = new GameObject[dragInduceEffs03.Length];
                break;
            default:
                break;
        }

        SetInduceEff();
    }

    void SetInduceEff()
    {
        switch (gamePlayCnt)
        {
            case 0:
                for (int i = 0; i < dragInduceEffs01.Length; i++)
                {
                    // Only empty slots are filled; a clone removed by OffInduceEff compares equal
                    // to null through Unity's overloaded ==, so it is spawned again here.
                    if (dragInduceEffClones[i] == null)
                    {
                        dragInduceEffClones[i] = Instantiate(dragInduceEffs01[i], dragInduceEffs01[i].transform.position, dragInduceEffs01[i].transform.rotation) as GameObject;
                        dragInduceEffClones[i].SetActive(true);
                    }
                }
                break;
            case 1:
                for (int i = 0; i < dragInduceEffs02.Length; i++)
                {
                    if (dragInduceEffClones[i] == null)
                    {
                        dragInduceEffClones[i] = Instantiate(dragInduceEffs02[i], dragInduceEffs02[i].transform.position, dragInduceEffs02[i].transform.rotation) as GameObject;
                        dragInduceEffClones[i].SetActive(true);
                    }
                }
                break;
            case 2:
                for (int i = 0; i < dragInduceEffs03.Length; i++)
                {
                    if (dragInduceEffClones[i] == null)
                    {
                        dragInduceEffClones[i] = Instantiate(dragInduceEffs03[i], dragInduceEffs03[i].transform.position, dragInduceEffs03[i].transform.rotation) as GameObject;
                        dragInduceEffClones[i].SetActive(true);
                    }
                }
                break;
            default:
                break;
        }
    }

    void OffInduceEff()
    {
        // Destroys every live guide-effect clone but keeps the array, so SetInduceEff can refill
        // the same slots later.
        for (int i = 0; i < dragInduceEffClones.Length; i++)
        {
            if (dragInduceEffClones[i] != null)
            {
                Destroy(dragInduceEffClones[i]);
            }
        }
    }

    void SetIsTouchEnable()
    {
        // Enabling touch also starts the 10-second idle countdown from now.
        isTouchEnable = true;

        SetCheckTimeNow();
    }

    void SetIsTouchDisable()
    {
        isTouchEnable = false;

        // Disabling touch parks the idle timer so no wait scene starts while input is locked.
        SetCheckTimeFloatMax();
    }

    void SetCheckTimeNow()
    {
        checkTime = Time.time;
    }

    void SetCheckTimeFloatMax()
    {
        checkTime = float.MaxValue;
    }
}
