/*
 * Reveals a response object for each listed target the player clicks. Once armed, a mouse press on
 * a MiniGameItem plays clickSound and passes the object to ObjectTouch. ObjectTouch looks the
 * object up in touchObject and activates an entry of rightActionItem, chosen in sequence, at
 * random or by matching index. The touched target's collider is then turned off, and the target is
 * hidden if isInactive is set, so rays no longer hit it; count tallies these touches. CheckEnd,
 * called by name, ends the game through DragGameEnd once count reaches touchObjectLength.
 */
using UnityEngine;

public class TouchInducement_Base : MonoBehaviour {
    public Camera cam;
    Ray ray;
    RaycastHit hit;

    public GameObject startActionItem;
    public GameObject endActionItem;

    public GameObject waitActionItem;

    public float waitDelayTime; // 20 시간안에 아무것도 없다면
    float limitTime;


    bool bActionStart;

    /// <summary>
    /// Number of touchObject entries searched and the number of touches that ends the game;
    /// touchObject and rightActionItem need at least this many entries.
    /// </summary>
    public int touchObjectLength;
    public GameObject[] touchObject;
    public GameObject[] rightActionItem;

    public bool isRandom;

    public bool isInactive = true;
    public bool isAutomaticSequencing;
    /// <summary>
    /// Touches matched so far; used as the index in sequencing mode and compared in CheckEnd.
    /// </summary>
    int count;

    /// <summary>
    /// The most recently activated response object.
    /// </summary>
    public GameObject lastCutscene;

    public GameObject clickSound;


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

        count = 0;
    }

    void ActionStart()
    {
        bActionStart = true;
    }

    void Update()
    {
        if (!bActionStart)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (Time.timeScale == 0)
                {
                    return;
                }
                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    if(clickSound != null) { 
                    clickSound.SendMessage("ActionStart");
                    }
                    ObjectTouch(hit.transform.gameObject);


                }
            }
        }

        // Clicks do not reset the countdown, so while armed the wait prompt repeats every
        // waitDelayTime seconds.
        limitTime -= Time.deltaTime;
        if (limitTime < 0)
        {
            limitTime = waitDelayTime;
            if (waitActionItem != null)
            {
                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void ObjectTouch(GameObject obj)
    {
        // Only the first touchObjectLength entries are compared, and the first match wins.
        for (int i = 0; i < touchObjectLength; ++i)
        {
            if (obj == touchObject[i])
            {
                if (isAutomaticSequencing)
                {
                    // Example: on the first match count is 0, so rightActionItem[0] opens
                    // whichever target was touched, then [1] on the next match.
                    rightActionItem[count].SetActive(true);
                    lastCutscene = rightActionItem[count];
                }
                else if (isRandom)
                {
                    // The upper bound is exclusive, so this picks 0 to touchObjectLength - 1;
                    // rightActionItem needs touchObjectLength entries.
                    int rand = Random.Range(0, touchObjectLength);
                    rightActionItem[rand].SetActive(true);
                    lastCutscene = rightActionItem[rand];
                }
                else if (rightActionItem[i] != null)
                {
                    rightActionItem[i].SetActive(true);
                    lastCutscene = rightActionItem[i];
                }
                // Turning the collider off keeps later raycasts from hitting this target, so each
                // entry counts once.
                touchObject[i].collider.enabled = false;
                if (isInactive)
                {
                    touchObject[i].SetActive(false);
                }
                count++;
                return;
            }
        }
    }

    /// <summary>
    /// Disables input before waking endActionItem, so no click lands during the ending.
    /// </summary>
    void DragGameEnd()
    {
        DisableTouch();
        endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void EnableTouch()
    {
        bActionStart = true;
    }

    void DisableTouch()
    {
        bActionStart = false;
    }

    void CheckEnd()
    {
        // Example: with touchObjectLength 3, the third touch makes count 3, the difference 0 ends
        // the game, and input stops even when endActionItem is missing.
        if (count - touchObjectLength >= 0)
        {
            bActionStart = false;
            if (endActionItem != null)
            {
                DragGameEnd();
            }
        }
    }
}
