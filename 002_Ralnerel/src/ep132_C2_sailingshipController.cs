/*
 * Runs a timed touch round in which tapping four colliders puts an NPC at the matching sailing
 * positions and shows the matching sailing objects, then plays a closing sequence. Start launches
 * the TimeCheck coroutine, which opens touch input and schedules a timeout. Update turns taps into
 * TouchAction calls, and CheckObject leaves countNumber at 4 once every slot in checkbool is set.
 * Either the timeout or four touched slots calls EndAction, which starts EndCheck a single time:
 * the NPC loops along the sailing path, the four objects appear in turn, and the NPC tweens back
 * to where it stood at Start.
 */
using System.Collections;
using UnityEngine;

public class ep132_C2_sailingshipController : MonoBehaviour
{
    public GameObject ui_touch001;

    public GameObject npcObject;
    public GameObject[] sailingObject;
    public GameObject[] touchCheckCollider;
    public Transform[] sailingPos;
    public Transform npcStartPos;
    public GameObject effTouchHand;
    public GameObject effCenter;
    public GameObject effTouch;
    public GameObject endSailObject;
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
    /// One flag per touch slot; touching the same collider again sets the same flag, so repeats
    /// never add to the count.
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
        // CheckObject leaves countNumber at 0 or 4, so 4 here means all slots were touched by a
        // tap handled later in the previous frame; resetting it stops this branch from firing
        // again.
        if(countNumber == 4)
        {
            countNumber = 0;
            isTouchEnable = false;
            EndAction();
        }


        if (Input.GetMouseButtonDown(0) && isTouchEnable)
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);

            effTouchHand.SetActive(false);

            if (Physics.Raycast(ray, out hit, 100))
            {
                hitObj = hit.transform.gameObject;

                Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);

                // Any hit hides the prompt, and TouchAction turns it back on for a matching hit,
                // so a matching tap cycles it off and on and re-runs its components' OnDisable and
                // OnEnable.
                ui_touch001.SetActive(false);

                for (int i = 0; i < 4; i++)
                {
                    // Slots are matched by name, not by reference, and the loop expects
                    // touchCheckCollider to hold at least four entries.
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
        // appearBool latches, so the closing sequence starts once even though both the TimeCheck
        // timeout and the four-touch check in Update call this.
        if(appearBool == false)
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
        // Stopping the tween first keeps the opening move to npcStartPos from pulling the NPC off
        // the slot position set below.
        iTween.Stop(npcObject);
        checkbool[selectNumber] = true;
        npcObject.transform.position = sailingPos[selectNumber].transform.position;
        npcObject.transform.localRotation = sailingPos[selectNumber].transform.localRotation;
        sailingObject[selectNumber].SetActive(true);
        CheckObject();
    }

    void CheckObject()
    {
        for (int i = 0; i < 4; i++)
        {
            if(checkbool[i] == true)
            {
                // Example: slots 0, 2 and 3 touched gives 3, which is then cleared to 0; only all
                // four flags give 4.
                countNumber++;
            }
        }

        if(countNumber != 4)
        {
            countNumber = 0;
        }
    }

    void MoveAutoAction()
    {
        // The path visits the sailing positions in array order; with pingPong the NPC runs out and
        // back, one second per leg, until EndCheck calls iTween.Stop.
        Transform[] paths = new Transform[sailingPos.Length];

        for (int i = 0; i < sailingPos.Length; i++)
        {
            paths[i] = sailingPos[i].transform;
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
        for (int i = 0; i < sailingPos.Length; i++)
        {
            sailingObject[i].SetActive(true);
        }
    }

    void OnDisable()
    {
        endSailObject.SetActive(false);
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

                // Input stays open 5 + (gameDuringTime - 1) seconds; with gameDuringTime = 10 the
                // timeout comes 14 seconds after the round opens.
                yield return new WaitForSeconds(gameDuringTime - 1);

                //최종 종료 로직   

                EndAction();

                // Touch is closed here even when the four-touch path already ended the round;
                // EndAction ignores the repeated call.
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

                iTween.MoveTo(npcObject, iTween.Hash(
                "position", sailingPos[0].transform.position,
                "time", 0.5f
                ));

                yield return new WaitForSeconds(0.5f);
                MoveAutoAction();
                npcObject.transform.rotation = npcStartPos.transform.rotation;


                // Each 0.2 second step reveals the next sailing object and cycles the prompt, so
                // the four reveals span 0.8 seconds.
                ui_touch001.SetActive(true);
                sailingObject[0].SetActive(true);
                yield return new WaitForSeconds(0.2f);
                ui_touch001.SetActive(false);
                ui_touch001.SetActive(true);
                sailingObject[1].SetActive(true);
                yield return new WaitForSeconds(0.2f);
                ui_touch001.SetActive(false);
                ui_touch001.SetActive(true);
                sailingObject[2].SetActive(true);
                yield return new WaitForSeconds(0.2f);
                ui_touch001.SetActive(false);
                ui_touch001.SetActive(true);
                sailingObject[3].SetActive(true);
                yield return new WaitForSeconds(0.2f);
                ui_touch001.SetActive(false);
                ui_touch001.SetActive(true);
                yield return new WaitForSeconds(0.5f);

                // The looping path tween must be stopped, or it would keep moving the NPC against
                // the return tween to originalNpc.
                iTween.Stop(npcObject);
                iTween.MoveTo(npcObject, iTween.Hash(
                "position", originalNpc,
                "time", 0.5f
                ));

                yield return new WaitForSeconds(1f);

                yield return new WaitForSeconds(objectAppearTime);

            }




            yield return null;
        }
    }
}
