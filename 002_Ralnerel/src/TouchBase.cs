/*
 * Single-tap mini-game controller. Once ActionStart arms it, a mouse press hides the guide and
 * passes any MiniGameItem under the cursor to ObjectTouch. Init wakes startActionItem. The idle
 * countdown prompts waitActionItem and reshows the guide every waitDelayTime seconds; presses do
 * not reset it, so while armed the prompt repeats on a fixed period. CheckEndGame, started by name
 * through StartCheckEndGame, waits and then either ends the game or re-enables input.
 */
using UnityEngine;
using System.Collections;

public class TouchBase : MonoBehaviour {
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

    bool bDragStart;

    bool bActionStart;

    public GameObject drawSound;
    public GameObject guide;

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
        bActionStart = true;
        guide.SetActive(true);
    }

    void Update()
    {
        // Nothing runs, not even the countdown, until ActionStart or EnableTouch sets the flag.
        if (!bActionStart)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            bDragStart = true;
            guide.SetActive(false);
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // While paused the method returns after hiding the guide, so the countdown does
                // not tick this frame.
                if (Time.timeScale == 0)
                {
                    return;
                }
                if (hit.transform.gameObject.tag == "MiniGameItem")
                {
                    ObjectTouch(hit.transform.gameObject);
                }
            }
        }

        // Example with waitDelayTime 20: every 20 s of armed play, waitActionItem gets ActionStart
        // and the guide is shown.
        limitTime -= Time.deltaTime;
        if (limitTime < 0)
        {
            limitTime = waitDelayTime;
            waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            guide.SetActive(true);

        }
    }

    void StartCheckEndGame()
    {
        StartCoroutine("CheckEndGame");
    }

    /// <summary>
    /// Timing: the end branch reaches endActionItem 2 s after the call, and the other branch
    /// re-enables input after 3.85 s.
    /// </summary>
    IEnumerator CheckEndGame()
    {
        yield return new WaitForSeconds(1.0f); // 시작 마무리 연출

        // Example: gameState 4 and MaxGameNum 4 give 0 and end the game; 3 and 4 give -1 and
        // continue.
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
}
