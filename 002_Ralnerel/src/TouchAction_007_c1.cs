/*
 * Runs a single-choice touch mini-game. After ActionStart shows the choices and the guide, Update
 * raycasts each new touch, and a hit on a MiniGameItem that is in touchObject activates the
 * rightActionItem with the same index. When that object later turns inactive, endActionItem is
 * sent ActionStart. While touch is on, one countdown repeatedly pokes waitActionItem and another
 * activates forcedActionItem and stops touch. touchObject, rightActionItem and trans_effPos are
 * parallel arrays indexed together.
 */
using UnityEngine;

public class TouchAction_007_c1 : MonoBehaviour
{
    public Camera cam;
    Ray ray;
    RaycastHit hit;

    public GameObject endActionItem;            // tutorial end
    public GameObject waitActionItem;           // when user input is off for a while
    public GameObject forcedActionItem;			// forced
    public float waitDelayTime;             	// when user input is off for a while
    private float limitTime;                    // when user input is off for a while

    public float forcedDelayTime;             	// forced
    private float forcedLimitTime;				// forced

    /// <summary>
    /// Gates both touch reading and the countdowns; a successful touch or DisableTouch clears it.
    /// </summary>
    private bool bActionStart = false;

    public GameObject[] touchObject;            // touch choice item
    public GameObject[] rightActionItem;        // touched item
    public Transform[] trans_effPos;            // touch effect
    public GameObject touchEff;

    public GameObject lastCutscene;
    public GameObject clickSound;
    public GameObject guide;

    /// <summary>
    /// Set when a result object is shown; Update watches lastCutscene until it deactivates, then
    /// fires the end action once.
    /// </summary>
    private bool isShowScene = false;
    /// <summary>
    /// Set by ForcedTouch so that the automatic pick skips the touch effect.
    /// </summary>
    private bool isForcedTouch = false;
    
    void Start()
    {
        Init();
    }

    void Init()
    {
        limitTime = waitDelayTime;
        forcedLimitTime = forcedDelayTime;
    }

    void ActionStart()
    {
        bActionStart = true;
        for (int i = 0; i < touchObject.Length; i++)
        {
            touchObject[i].SetActive(true);
        }

        guide.SetActive(true);
    }

    void Update()
    {
        // Checked even while touch is off, because touch stops as soon as a choice is made.
        if (isShowScene == true && lastCutscene.activeSelf == false)
        {
            isShowScene = false;

            endActionItem.SendMessage("ActionStart");
        }

        if (bActionStart)
        {
            // finger touch
            if (Input.touchCount > 0)
            {
                for (var i = 0; i < Input.touchCount; ++i)
                {
                    Touch touch = Input.GetTouch(i);
                    if (touch.phase == TouchPhase.Began)
                    {
                        // Construct a ray from the current touch coordinates
                        Ray ray = cam.ScreenPointToRay(touch.position);
                        if (Physics.Raycast(ray, out hit))
                        {
                            // A paused game returns from Update here, which also skips the
                            // countdowns for this frame.
                            if (Time.timeScale == 0.0f)
                                return;

                            if (hit.transform.gameObject.tag == "MiniGameItem")
                            {
                                if (null != clickSound)
                                    clickSound.SendMessage("ActionStart");

                                ObjectTouch(hit.transform.gameObject);
                            }
                        }
                    }
                }
            }

            // The timers are not reset by EnableTouch, so they resume from their current values.
            limitTime -= Time.deltaTime;
            forcedLimitTime -= Time.deltaTime;

            // With waitDelayTime 5, the hint fires at about 5 s, 10 s and 15 s until touch stops.
            if (limitTime < 0)
            {
                limitTime = waitDelayTime;

                if (waitActionItem != null)
                {
                    waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                }
            }

            // forced touch
            if (forcedLimitTime < 0)
            {
                // Both timers restart, so the wait hint does not fire right after the forced
                // action.
                limitTime = waitDelayTime;
                forcedLimitTime = forcedDelayTime;

                if (forcedActionItem != null)
                {
                    forcedActionItem.SetActive(true);
                    DisableTouch();
                }
            }
        }
    }

    void ObjectTouch(GameObject obj)
    {
        bActionStart = false;
        guide.SetActive(false);

        for (int i = 0; i < touchObject.Length; i++)
        {
            touchObject[i].SetActive(false);
        }

        for (int i = 0; i < touchObject.Length; i++)
        {
            if (obj == touchObject[i])
            {
                // The shown result becomes lastCutscene, which Update then watches.
                rightActionItem[i].SetActive(true);
                lastCutscene = rightActionItem[i];
                isShowScene = true;

                if (isForcedTouch == false && touchEff != null)
                {
                    ShowCleanFx(trans_effPos[i]);
                }

                return;
            }

        }
    }

    void ForcedTouch()
    {
        isForcedTouch = true;

        // Random.Range with int bounds excludes the upper one, so any index of touchObject can be
        // picked.
        int rand = Random.Range(0, touchObject.Length);
        ObjectTouch(touchObject[rand]);
        Debug.Log("forced : " + touchObject[rand].name);
    }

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
        guide.SetActive(true);
    }

    //----------------------------------
    // 손가락 모션끝난후 FX 발동
    //----------------------------------
    void ShowCleanFx(Transform pos)
    {
        // The clone shares the template's parent and is moved to the given point; touchEff itself
        // stays as it was.
        GameObject instEff = Instantiate(touchEff) as GameObject;
        instEff.transform.parent = touchEff.transform.parent;
        instEff.SetActive(true);
        instEff.transform.position = pos.position;
    }
}
