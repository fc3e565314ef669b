/*
 * Runs a timed round in which tapping four colliders moves an NPC to the matching window positions
 * and shows the matching window objects, then plays a closing sequence. TimeCheck, started from
 * Start, keeps input open for a set time; Update sends taps on matching colliders to TouchAction,
 * and CheckObject signals completion by leaving countNumber at 4. EndAction, reached by timeout or
 * by all four windows being touched, starts EndCheck a single time. EndCheck sweeps the NPC along
 * the window path while revealing each window, then returns it to its Start position.
 */
using System.Collections;
using UnityEngine;

public class ep132_C2_windowController : MonoBehaviour
{
    public GameObject ui_touch001;
    public GameObject npcObject;
    public GameObject[] windowObject;
    public GameObject[] touchCheckCollider;
    public Transform[] windowPos;
    public Transform npcStartPos;
    public GameObject effTouchHand;
    public GameObject effCenter;
    public GameObject effTouch;
    public GameObject endWindowObject;
    public GameObject allObject;
    

    Ray ray;
    RaycastHit hit;
    GameObject hitObj;

    public Camera cam;

    public bool isTouchEnable = false;
    public float gameDuringTime;

    bool startBool = false;
    bool endBool = false;
    bool appearBool = false;

    int waitCount = 0;
    int selectNumber = 0;
    int countNumber = 0;

    public float objectAppearTime = 0;

    /// <summary>
    /// One flag per window slot; touching a window twice sets the same flag, so duplicates are not
    /// counted.
    /// </summary>
    bool[] checkbool = new bool[4];

    Vector3 originalNpc;

    void Start()
    {
        allObject.SetActive(true);

        originalNpc = npcObject.transform.position;

        startBool = true;

        for (int i = 0; i < 4; i++)
        {
            checkbool[i] = false;
        }

        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");

    }

    // Update is called once per frame
    void Update()
    {
        // countNumber only ever holds 0 or 4 after CheckObject, so this fires the frame after the
        // fourth distinct window is touched, and the reset keeps it from firing again.
        if (countNumber == 4)
        {
            countNumber = 0;
            isTouchEnable = false;
            EndAction();
        }


        if (Input.GetMouseButtonDown(0) && isTouchEnable)
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);

            effTouchHand.SetActive(false);

            // Only hits within 100 units count; a miss has already hidden the hand effect but
            // changes nothing else.
            if (Physics.Raycast(ray, out hit, 100))
            {
                hitObj = hit.transform.gameObject;

                Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);

                ui_touch001.SetActive(false);

                for (int i = 0; i < 4; i++)
                {
                    // Windows are matched by collider name, and the loop expects
                    // touchCheckCollider to have at least four entries.
                    if (touchCheckCollider[i].name == hitObj.name)
                    {
                        Debug.Log("touchCheckCollider[i].name touchCheckCollider[i].name ::" + i);
                        selectNumber = i;
                        TouchAction();
                    }
                }
            }
        }
    }

    void EndAction()
    {
        // The latch makes the closing sequence run once, whichever of the timeout or the
        // four-window check arrives first.
        if (appearBool == false)
        {
            appearBool = true;
            Debug.Log("EndAction EndAction");
            endBool = true;
            StopCoroutine("EndCheck");
            StartCoroutine("EndCheck");
        }
    }

    void TouchAction()
    {
        ui_touch001.SetActive(true);
        checkbool[selectNumber] = true;
        // Only the position is taken from the window slot; the NPC's rotation is left as it is.
        npcObject.transform.position = windowPos[selectNumber].transform.position;
        windowObject[selectNumber].SetActive(true);
        CheckObject();
    }

    void CheckObject()
    {
        for (int i = 0; i < 4; i++)
        {
            if (checkbool[i] == true)
            {
                // Example: windows 1 and 3 touched gives 2, cleared to 0 below; all four flags
                // give 4.
                countNumber++;
            }
        }

        if (countNumber != 4)
        {
            countNumber = 0;
        }
    }

    void MoveAutoAction()
    {
        // The path follows windowPos in array order, looping out and back with one second per leg
        // until iTween.Stop is called in EndCheck.
        Transform[] paths = new Transform[windowPos.Length];

        for (int i = 0; i < windowPos.Length; i++)
        {
            paths[i] = windowPos[i].transform;
        }

        iTween.MoveTo(npcObject, iTween.Hash(
        "path", paths,
        "time", 1f,
        "looptype", "pingPong",
        "easetype", "linear"
        ));
    }

    void MoveAutoSetActive()
    {
        for (int i = 0; i < windowPos.Length; i++)
        {
            windowObject[i].SetActive(true);
        }
    }

    void OnDisable()
    {
        endWindowObject.SetActive(false);
    }

    IEnumerator TimeCheck()
    {
        while (true)
        {
            if (startBool)
            {
                startBool = false;
                isTouchEnable = true;
                effTouchHand.SetActive(true);

                iTween.MoveTo(npcObject, iTween.Hash(
                    "position", npcStartPos.transform.position,
                    "time", 1f
                    ));




                yield return new WaitForSeconds(5);

                effTouchHand.SetActive(false);

                // With gameDuringTime = 10 the round times out 5 + 9 = 14 seconds after input
                // opens.
                yield return new WaitForSeconds(gameDuringTime - 1);

                //최종 종료 로직   

                EndAction();

                // Input is closed even if all four windows already ended the round; EndAction
                // skips the repeated call.
                isTouchEnable = false;
            }
            yield return null;
        }
    }

    IEnumerator EndCheck()
    {
        while (true)
        {
            if (endBool)
            {
                endBool = false;

                // The NPC starts toward the first window 1 second after EndAction, and the path
                // loop begins 1 second after that.
                yield return new WaitForSeconds(1f);


                iTween.MoveTo(npcObject, iTween.Hash(
                "position", windowPos[0].transform.position,
                "time", 0.5f
                ));

                yield return new WaitForSeconds(1f);
                MoveAutoAction();
                npcObject.transform.rotation = npcStartPos.transform.rotation;

                windowObject[0].SetActive(true);
                ui_touch001.SetActive(true);
                yield return new WaitForSeconds(0.2f);
                ui_touch001.SetActive(false);
                ui_touch001.SetActive(true);
                windowObject[1].SetActive(true);
                yield return new WaitForSeconds(0.2f);
                ui_touch001.SetActive(false);
                ui_touch001.SetActive(true);
                windowObject[2].SetActive(true);
                yield return new WaitForSeconds(0.2f);
                ui_touch001.SetActive(false);
                ui_touch001.SetActive(true);
                windowObject[3].SetActive(true);
                yield return new WaitForSeconds(0.2f);
                ui_touch001.SetActive(false);
                ui_touch001.SetActive(true);
                yield return new WaitForSeconds(0.5f);

                // The looping path tween is stopped so it does not keep moving the NPC against the
                // return move to originalNpc.
                iTween.Stop(npcObject);
                iTween.MoveTo(npcObject, iTween.Hash(
                "position", originalNpc,
                "time", 1f
                ));

                yield return new WaitForSeconds(1f);

                // After the 1 second return, the coroutine holds for objectAppearTime and then
                // only yields each frame, since endBool stays false.
                yield return new WaitForSeconds(objectAppearTime);

            }




            yield return null;
        }
    }
}
