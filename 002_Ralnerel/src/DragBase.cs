/*
 * Drives a mouse-drag mini-game. After an ActionStart message arms it, a press starts a drag that
 * moves a tail effect under the cursor at a fixed depth. Dragging over an object tagged
 * MiniGameItem sends that object ActionStart and disarms input. Init wakes startActionItem, and
 * other objects steer this one by method name through SendMessage, such as ActionStart and
 * StartCheckEndGame. An idle countdown restarts while the button is held; when it expires,
 * waitActionItem is woken and the guide is shown again. CheckEndGame compares gameState with
 * MaxGameNum after a delay and then either hands over to endActionItem or re-enables input.
 */
using UnityEngine;
using System.Collections;

public class DragBase : MonoBehaviour {
    public Camera cam;
    Ray ray;
    RaycastHit hit;

    public GameObject startActionItem;
    public GameObject endActionItem;
    public GameObject waitActionItem;

    /// <summary>
    /// Seconds without a held button before waitActionItem is prompted; limitTime counts down from
    /// this value.
    /// </summary>
    public float waitDelayTime; // 20 시간안에 아무것도 없다면
    float limitTime;

    /// <summary>
    /// Set on press and cleared on release; between the two, Update keeps the tail effect under the
    /// cursor.
    /// </summary>
    bool bDragStart;

    /// <summary>
    /// Gate for all of Update; set by ActionStart and EnableTouch, and cleared when a tagged item
    /// is dragged over or the game ends.
    /// </summary>
    bool bActionStart;

    public GameObject drawSound;
    public GameObject tailEff;
    public GameObject guide;


    /// <summary>
    /// Screen position of the tail effect at press time; its z is reused as depth, so
    /// ScreenToWorldPoint keeps the tail at the same camera distance while dragging.
    /// </summary>
    Vector3 targetScreenPos = Vector3.zero;
    Vector3 curScreenPos = Vector3.zero;
    Vector3 curPos = Vector3.zero;
    // Use this for initialization
    void Start()
    {
        Init();
    }

    void Init()
    {
        limitTime = waitDelayTime;

        if (startActionItem != null)
        {
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }

        gameState = 0;
    }

    void ActionStart()
    {
        bActionStart = true;
        guide.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing runs until this flag is set, including the idle countdown further down.
        if (!bActionStart)
        {
            return;
        }



        if (Input.GetMouseButtonDown(0))
        {
            bDragStart = true;
            tailEff.SetActive(true);
            guide.SetActive(false);
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // While paused the frame ends here: the drag has already started and the guide is
                // hidden, but the tail is not placed and the countdown does not tick.
                if (Time.timeScale == 0)
                {
                    return;
                }
                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    ObjectTouch(hit.transform.gameObject);
                }
            }
            // Depth is read from the tail's position before it moves, and later frames keep that
            // depth.
            targetScreenPos = cam.WorldToScreenPoint(tailEff.transform.position);
            curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
            curPos = cam.ScreenToWorldPoint(curScreenPos);

        }
        else if (bDragStart)
        {
            // While held, the countdown is reset every frame, so the wait prompt only follows
            // waitDelayTime seconds without holding.
            if (Input.GetMouseButton(0))
            {
                // 시작 조건 
                limitTime = waitDelayTime;
                Ray ray = cam.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    if (Time.timeScale == 0)
                    {
                        return;
                    }
                    if (hit.transform.gameObject.tag == "MiniGameItem")
                    {
                        // Clearing bActionStart right after makes the next frame return early, so
                        // only the first tagged item reached during a drag is triggered.
                        hit.transform.gameObject.SendMessage("ActionStart");

                        bActionStart = false;

                    }
                }
                curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
                curPos = cam.ScreenToWorldPoint(curScreenPos);
                tailEff.transform.position = curPos;

            }
            else if (Input.GetMouseButtonUp(0))
            {
                // Release ends the drag and hides the tail; the tail is shown again on the next
                // press.
                bDragStart = false;
                tailEff.SetActive(false);
            }
        }

        // Example with waitDelayTime 20: after 20 s with no held button, waitActionItem gets
        // ActionStart, the guide is shown and the timer starts again from 20.
        limitTime -= Time.deltaTime;
        if (limitTime < 0)
        {
            limitTime = waitDelayTime;
            waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            guide.SetActive(true);

        }
    }

    /// <summary>
    /// Finished-step counter compared with MaxGameNum in CheckEndGame; Init zeroes it.
    /// </summary>
    int gameState;
    int MaxGameNum;

    public GameObject endEff;

    /// <summary>
    /// Named entry point for SendMessage or an iTween oncomplete; starts CheckEndGame by its string
    /// name.
    /// </summary>
    void StartCheckEndGame()
    {
        StartCoroutine("CheckEndGame");
    }


    IEnumerator CheckEndGame()
    {
        yield return new WaitForSeconds(1.0f); // 시작 마무리 연출




        // Example: gameState 3 and MaxGameNum 3 give 0 and end the game 2 s after the call. Values
        // 2 and 3 give -1 and re-enable input after 3.85 s.
        if (gameState - MaxGameNum >= 0)
        {
            yield return new WaitForSeconds(1.0f);
            bActionStart = false;
            endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            endEff.SetActive(true);
            yield return new WaitForSeconds(2.0f);
        }
        else
        {
            yield return new WaitForSeconds(2.85f);
            EnableTouch();
        }
    }
    void EnableTouch()
    {
        bActionStart = true;
    }

    void ObjectTouch(GameObject obj)
    {
    }

    /// <summary>
    /// Moves v_obj to v_pos over v_time seconds after v_delay with linear easing, then has iTween
    /// call the method named v_fName on v_fTarget.
    /// </summary>
    public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
    {
        iTween.MoveTo(v_obj, iTween.Hash(
            "position", v_pos,
            "time", v_time,
            "delay", v_delay,
            "easeType", iTween.EaseType.linear,
            "oncomplete", v_fName,
            "oncompletetarget", v_fTarget
            )
        );
    }
}
