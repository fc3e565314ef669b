/*
 * Runs a pick-and-drop mini-game. A touch on a MiniGameItem picks it up, enlarges it by
 * touchScaleRatio and turns off its collider. Dragging slides it vertically with the finger while
 * a ray under the finger looks for another tagged item. Release restores the scale and collider
 * and judges the drop. Input comes from SHGameBase: GetTouch, GetDrag and GetTouchRelease are
 * tried in that order each frame, and screenPoint gives the finger position. A drop with no tagged
 * item under the finger tweens the piece back to originPos and wakes failActionItem. The idle
 * countdown only runs while nothing is held.
 */
using UnityEngine;
using System.Collections;

public class DragBase_AddMultiTouch : MonoBehaviour {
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
    /// <summary>
    /// True from a tagged pick until release; it gates the drag and release branches and pauses the
    /// idle countdown.
    /// </summary>
    bool isDrag;

    public GameObject touchSound;
    public GameObject meetSound;
    public GameObject guide;


    int gameState;

    int MaxGameNum;


    /// <summary>
    /// The piece being held; it is kept after release for the tweens started by FailAction or
    /// SuccessAction.
    /// </summary>
    GameObject target;
    /// <summary>
    /// Tagged item under the finger in the latest drag frame, or null; checkAnswer reads it on
    /// release.
    /// </summary>
    GameObject colTarget;
    Vector3 hitPoint;

    public GameObject endEff;

    bool isFailAction;


    /// <summary>
    /// Where target stood when picked; the fail tween returns it here.
    /// </summary>
    Vector3 originPos;
    Vector3 originScale;
    Vector3 touchScale;
    public float tweenTime = 0.5f;
    public float touchScaleRatio = 1.2f;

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

    void Update()
    {
        if (!bActionStart)
        {
            return;
        }

        // The else-if chain runs at most one input branch per frame, and a new touch wins over
        // drag and release.
        if (bActionStart && SHGameBase.GetTouch(cam, out ray))
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (Time.timeScale == 0)
                {
                    return;
                }
                // Any hit while not paused resets the countdown, even on untagged objects.
                limitTime = waitDelayTime;
                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    touchSound.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
                    target = hit.transform.gameObject;
                    guide.SetActive(false);
                    ObjectTouch(target);
                    isDrag = true;

                    originPos = target.transform.position;
                    originScale = target.transform.localScale;
                    // Example: originScale (1,1,1) with ratio 1.2 gives (1.2,1.2,1.2);
                    // ObjectRelease puts originScale back.
                    touchScale = originScale * touchScaleRatio;
                    target.transform.localScale = touchScale;
                }
            }
        }
        else if (isDrag && SHGameBase.GetDrag(cam, out ray))
        {
            // Keeps the piece's own screen x and depth and takes only the finger's screen y, so
            // the piece slides along a vertical screen line at a constant camera distance.
            target.transform.position = cam.ScreenToWorldPoint(new Vector3(cam.WorldToScreenPoint(target.transform.position).x, SHGameBase.screenPoint.y, cam.WorldToScreenPoint(target.transform.position).z));

            // The held piece's collider is off (see ObjectTouch), so this ray passes through it
            // and can reach the item beneath.
            ray = cam.ScreenPointToRay(SHGameBase.screenPoint);
            if (Physics.Raycast(ray, out hit))
            {
                // Hitting anything not tagged, or nothing, clears colTarget, so release counts as
                // a miss.
                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    colTarget = hit.transform.gameObject;
                    meetSound.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    colTarget = null;
                }
            }
            else
            {
                colTarget = null;
            }
        }
        else if (isDrag && SHGameBase.GetTouchRelease(cam, out ray))
        {
            ObjectRelease(target);
            isDrag = false;
            limitTime = waitDelayTime;
        }

        // The countdown is frozen while a piece is held; the unbraced if covers only the
        // decrement, so the expiry check below still runs every frame.
        if(isDrag == false)
        limitTime -= Time.deltaTime;
        if (limitTime < 0)
        {
            limitTime = waitDelayTime;
            if (waitActionItem != null)
            {
                waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                guide.SetActive(true);
            }
        }
    }

    void StartCheckEndGame()
    {
        StartCoroutine("CheckEndGame");
    }

    /// <summary>
    /// Each WaitForSeconds(0.0f) still suspends the coroutine, so its steps run on later frames
    /// rather than all at once.
    /// </summary>
    IEnumerator CheckEndGame()
    {
        yield return new WaitForSeconds(0.0f); // 시작 마무리 연출

        // The end branch leaves bActionStart as it was; only the other branch sets it.
        if (gameState - MaxGameNum >= 0)
        {
            yield return new WaitForSeconds(0.0f);
            endActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
            ShowCleanFx();
            yield return new WaitForSeconds(0.0f);
        }
        else
        {
            yield return new WaitForSeconds(0.0f);
            bActionStart = true;
        }
    }

    void ObjectTouch(GameObject obj)
    {
        // With the collider off, the drag raycasts cannot hit the held item itself.
        obj.collider.enabled = false;
    }

    void ObjectRelease(GameObject obj)
    {
        // Undoes the enlargement from the touch before the drop is judged.
        target.transform.localScale = originScale;
        obj.collider.enabled = true;
        checkAnswer(); 
    }

    void checkAnswer()
    {
        // Null means the last drag frame found no tagged item, or the release came before any drag
        // frame ran.
        if(colTarget == null)
        {
            FailAction();
        }
        else{
        }
    }

    /// <summary>
    /// Swaps places: target tweens onto colTarget while colTarget tweens to target's starting
    /// point, and target's tween finishing calls StartCheckEndGame on this object.
    /// </summary>
    void SuccessAction()
    {
        gameState++;
        ITweenMoveTo(target, colTarget.transform.position, tweenTime, 0f, "StartCheckEndGame", gameObject);
        ITweenMoveTo(colTarget, originPos, tweenTime, 0f);
        successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
    }
    void FailAction()
    {
        // Tweens the piece home, then iTween calls TouchEnd on this object.
        ITweenMoveTo(target, originPos, tweenTime, 0f, "TouchEnd", gameObject);
        failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Linear move with no completion callback.
    /// </summary>
    void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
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
    /// easeOutSine move that calls v_fName on v_fTarget when done.
    /// </summary>
    void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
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
    /// <summary>
    /// Clones the endEff template under the same parent and at the same position, then activates
    /// the copy; the template itself is unchanged.
    /// </summary>
    void ShowCleanFx()
    {
        GameObject instEff = Instantiate(endEff) as GameObject;
        instEff.transform.parent = endEff.transform.parent;
        instEff.SetActive(true);
        instEff.transform.position = endEff.transform.position;
    }
}
