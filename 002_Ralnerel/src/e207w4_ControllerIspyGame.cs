/*
 * Runs an I-spy round: clicks choose a target, the agent walks there, and on arrival the camera,
 * success reactions and ending are triggered. Update records a clicked CollisionBox as
 * targetObject with bMoveCam set, or treats a Player-tagged click as an immediate fail. The agent
 * sends SetTargetCamera when it arrives; that aims moveCamera at a point offset from the target,
 * counts the first find of each listed success item, and starts the end item once all are found.
 * TimerStart/TimerStop switch the agent's navigation together with the idle timer that repeatedly
 * plays waitActionItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class e207w4_ControllerIspyGame : MonoBehaviour {

    public UnityEngine.NavMeshAgent agent;    
    public GameObject               moveCamera;

    public GameObject               successActionItem;      // 성공 아이템
    public GameObject               failActionItem;         // 실패 아이템
    public GameObject               endActionItem;          // 게임 끝 아이템
    public GameObject               waitActionItem;         // 대기 아이템
    public float                    waitDelayTime;      // Wait 대기 시간

    public GameObject[]             checkSuccessItem;       // 성공 아이템
    public GameObject[]             checkFailItem;          // 실패 아이템



    private GameObject              temp_CamPos;
    private int                     findCount = 0;
    private HashSet<GameObject>     foundItems = new HashSet<GameObject>();
    private float                   limitTime;
    private bool                    bTimerStart;

    private bool                    bMoveCam;
    private bool                    bItemEnd;
    private GameObject              targetObject;

    void Start()
    {
        // One helper object is reused as the camera target point for every success and fail.
        temp_CamPos = new GameObject();
    }

    void Update()
    {
        // 대기 타이머
        if (bTimerStart)
        {
            limitTime -= Time.deltaTime;
            if (limitTime < 0)
            {
                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                TimerReset();
            }
        }


        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                // A paused game ignores the click, though the ray has already been cast.
                if (Time.timeScale == 0) return;

                if (hit.transform.tag == "CollisionBox")
                {
                    bMoveCam = true;
                    targetObject = hit.transform.gameObject;
                }
                else if (hit.transform.tag == "Player")
                {
                    bMoveCam = false;
                    targetObject = hit.transform.gameObject;
                    FailStep();
                }
                else
                {
                    // Clicking anything else clears the target, so a later arrival moves no
                    // camera.
                    bMoveCam = false;
                    targetObject = null;
                }
            }
        }
    }

    void SetTargetCamera()
    {
        if (bMoveCam)
        {
            // bMoveCam is cleared first so repeated SetTargetCamera messages act only once per
            // click.
            bMoveCam = false;

            if (targetObject != null)
            {
                // The camera first targets the object itself; a matching success item then
                // replaces that with the offset point.
                moveCamera.SendMessage("SetTarget", targetObject, SendMessageOptions.DontRequireReceiver);
                successActionItem.SendMessage("SetObject", targetObject, SendMessageOptions.DontRequireReceiver);

                int index = 0; 
                foreach (GameObject check in checkSuccessItem)
                {
                    // Matching is by name, so the clicked object and the list entry need only
                    // share a name; index is the entry's position in checkSuccessItem and goes to
                    // the success item.
                    if (targetObject.name == check.name)
                    {
                        temp_CamPos.transform.position = targetObject.transform.position;
                        // The offset uses the helper's own up and right axes; this class never
                        // rotates the helper, so the point is one unit up and two right of the
                        // target in world space.
                        temp_CamPos.transform.position += temp_CamPos.transform.up * 1;
                        temp_CamPos.transform.position += temp_CamPos.transform.right * 2;
                        moveCamera.SendMessage("SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver);

                        // Each item advances findCount only the first time it is found.
                        if (foundItems.Add(check)) findCount++;

                        successActionItem.SendMessage("SetIndex", index, SendMessageOptions.DontRequireReceiver);
                        successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                        break;
                    }
                    index++;
                }

                //  모든 성공 아이템을 찾았을 때, 마무리 멘트
                if (!bItemEnd && findCount == checkSuccessItem.Length)
                {
                    bItemEnd = true;
                    endActionItem.SetActive(true);
                    endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                }


                // ActionStart goes last so the camera moves toward whichever target was set above.
                moveCamera.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void FailStep()
    {
        int index = 0;
        if (targetObject != null)
        {
            foreach (GameObject check in checkFailItem)
            {
                // The loop does not stop at a match: every fail entry sharing the target's name
                // triggers its own fail action with its index.
                if (targetObject.name == check.name)
                {
                    failActionItem.SendMessage("SetIndex", index, SendMessageOptions.DontRequireReceiver);
                    failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

                    temp_CamPos.transform.position = targetObject.transform.position;
                    temp_CamPos.transform.position += temp_CamPos.transform.up * 1;
                    temp_CamPos.transform.position += temp_CamPos.transform.right * 2;
                    moveCamera.SendMessage("SetTarget", temp_CamPos, SendMessageOptions.DontRequireReceiver);
                }
                index++;
            }
        }
    }


    void TimerStart()
    {
        // Navigation turns on with the timer, so clicks move the agent only while the round
        // accepts input.
        agent.gameObject.SendMessage("NavigationOn", SendMessageOptions.DontRequireReceiver);

        TimerReset();
        bTimerStart = true;
    }

    void TimerStop()
    {
        agent.gameObject.SendMessage("NavigationOff", SendMessageOptions.DontRequireReceiver);

        bTimerStart = false;
    }

    void TimerReset()
    {
        limitTime = waitDelayTime;
    }

}
