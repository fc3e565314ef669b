/*
 * Handles taps from several fingers in one frame. Once armed by ActionStart, each touch that
 * begins over any collider plays touchSound and resets the idle countdown. A hit on a MiniGameItem
 * becomes target, hides the guide and disarms input. The first hit on anything else wakes
 * failActionItem. StartCheckEndGame, called by name from elsewhere, counts a finished step in
 * gameState and then either ends the game or re-arms through ActionStart, which shows the guide
 * again.
 */
using UnityEngine;
using System.Collections;

public class MultiTouchBase : MonoBehaviour {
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

    public GameObject touchSound;
    public GameObject guide;


    int gameState;
    int MaxGameNum;


    GameObject target;
    Vector3 hitPoint;

    public GameObject endEff;

    /// <summary>
    /// Set by the first untagged hit and not cleared anywhere in this class, so failActionItem is
    /// woken at most once.
    /// </summary>
    bool isFailAction;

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

        if (Input.touchCount > 0)
        {
            // The loop does not recheck bActionStart, so every touch that began this frame is
            // handled even after one disarms input; target ends up as the last tagged item hit.
            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);

                if (touch.phase == TouchPhase.Began)
                {
                    // construct a ray from the current touch coordinates
                    Ray ray = cam.ScreenPointToRay(touch.position);
                    if (Physics.Raycast(ray, out hit))
                    {
                        // While paused the method returns, skipping the remaining touches and the
                        // countdown.
                        if (Time.timeScale == 0)
                        {
                            return;
                        }
                        limitTime = waitDelayTime;
                        touchSound.SendMessage("ActionStart");
                        if (hit.transform.gameObject.tag == "MiniGameItem")
                        {
                            // Input stays off until CheckEndGame re-arms it.
                            bActionStart = false;
                            target = hit.transform.gameObject;
                            guide.SetActive(false);
                            ObjectTouch(target);


                        }
                        else if (!isFailAction)
                        {
                            isFailAction = true;
                            failActionItem.SendMessage("ActionStart");
                        }
                        if (target != null)
                        {
                            Debug.Log("target : " + target.name);
                        }
                    }
                }
            }
        }

        // Example with waitDelayTime 20: 20 s without a collider hit prompts waitActionItem and
        // reshows the guide.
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
    /// Disarms and counts the step before checking; e.g. gameState going from 2 to 3 with
    /// MaxGameNum 3 takes the end branch.
    /// </summary>
    IEnumerator CheckEndGame()
    {
        bActionStart = false;
        gameState++;
        yield return new WaitForSeconds(0.0f); // 시작 마무리 연출

        if (gameState - MaxGameNum >= 0)
        {
            yield return new WaitForSeconds(0.0f);
            endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            endEff.SetActive(true);
            yield return new WaitForSeconds(0.0f);
        }
        else
        {
            yield return new WaitForSeconds(0.0f);
            // Re-arms through ActionStart so the guide reappears as well.
            ActionStart();
        }
    }

    void ObjectTouch(GameObject obj)
    {
    }
}
