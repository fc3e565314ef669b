/*
 * Multi-finger tap handler. Once armed, every touch that begins over a MiniGameItem in a frame
 * resets the idle countdown, hides the guide and is passed to ObjectTouch; target holds the last
 * one hit. ActionStart also restarts the countdown, so each re-arm gives a full waitDelayTime
 * before the wait prompt. ITweenMoveTo offers linear moves without a callback and eased moves with
 * an oncomplete call.
 */
using UnityEngine;

public class TouchBase_AddMultiTouch : MonoBehaviour {
    public Camera cam;
    Ray ray;
    RaycastHit hit;

    public GameObject startActionItem;
    public GameObject endActionItem;
    public GameObject successActionItem;
    public GameObject failActionItem;

    public GameObject waitActionItem;

    public float waitDelayTime; // 20 시간안에 아무것도 없다면
    float limitTime;

    bool bActionStart;

    public GameObject guide;
    /// <summary>
    /// Last tagged object touched; it is overwritten by each later tagged touch, including ones in
    /// the same frame.
    /// </summary>
    GameObject target;


    int gameState;
    int MaxGameNum;

    public GameObject endEff;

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
        limitTime = waitDelayTime;
        bActionStart = true;
        guide.SetActive(true);
    }

    void Update()
    {
        if (!bActionStart)
        {
            return;
        }

        if(Input.touchCount > 0)
        {
            // Every finger that began this frame is checked in index order.
            for (int i = 0; i < Input.touchCount; ++i) {
                Touch touch = Input.GetTouch (i);

                if (touch.phase == TouchPhase.Began) {
                    // construct a ray from the current touch coordinates
                    Ray ray = cam.ScreenPointToRay (touch.position);
                    if (Physics.Raycast(ray, out hit))
                    {
                        // While paused the method returns, skipping the remaining touches and the
                        // countdown.
                        if (Time.timeScale == 0)
                        {
                            return;
                        }
                        if (hit.transform.gameObject.tag == "MiniGameItem")
                        {
                            // Only tagged hits reset the countdown; touches on other colliders
                            // leave it running.
                            limitTime = waitDelayTime;
                            target = hit.transform.gameObject;
                            guide.SetActive(false);
                            ObjectTouch(target);
                        }
                    }
                }
            }
        }

        limitTime -= Time.deltaTime;
        if (limitTime < 0)
        {
            limitTime = waitDelayTime;
            if (waitActionItem != null)
            {
                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            }
            // The guide is reshown on expiry even when there is no waitActionItem.
            guide.SetActive(true);
        }
    }

    void ObjectTouch(GameObject obj)
    {
    }

    void ObjectTouch()
    {
    }

    /// <summary>
    /// Linear move with no completion callback.
    /// </summary>
    public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
    {
        iTween.MoveTo(v_obj, iTween.Hash(
            "position", v_pos,
            "time", v_time,
            "delay", v_delay,
            "easeType", iTween.EaseType.linear
            )
        );
    }

    /// <summary>
    /// easeOutSine move that has iTween call v_fName on v_fTarget when done.
    /// </summary>
    public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
    {
        iTween.MoveTo(v_obj, iTween.Hash(
            "position", v_pos,
            "time", v_time,
            "delay", v_delay,
            "easeType", iTween.EaseType.easeOutSine,
            "oncomplete", v_fName,
            "oncompletetarget", v_fTarget
            )
        );
    }
}
