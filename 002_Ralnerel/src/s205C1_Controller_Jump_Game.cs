/*
 * Runs a tap-in-order mini game: each tap is raycast and compared with the next expected item in
 * checkItem. A match sends "ActionStart" to the matching success object, and a miss sends it to
 * the fail object. A countdown nudges the player through waitActionItem whenever no correct tap
 * arrives in time. After the last success, the end object is triggered and input stops.
 */
using UnityEngine;

public class s205C1_Controller_Jump_Game : MonoBehaviour
{
    public Camera cam;

    public GameObject[] checkItem;

    public GameObject startActionItem;
    public GameObject[] successActionItem;
    public GameObject failActionItem;
    public GameObject endActionItem;
    public GameObject waitActionItem;

    /// <summary>
    /// Seconds without a correct tap before waitActionItem is triggered again.
    /// </summary>
    public float waitDelayTime;

    private Ray ray;
    private RaycastHit hit;

    private int curIndex;
    private bool bGameEnd = false;

    private float limitTime;

    // Use this for initialization
    void Start()
    {
        limitTime = waitDelayTime;

        startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    // Update is called once per frame
    void Update()
    {
        if (bGameEnd)
        {
            return;
        }

        // The idle countdown runs every frame, and wrong taps do not reset it. With waitDelayTime
        // 5, the wait action fires about every 5 seconds until a correct tap restarts the count.
        limitTime -= Time.deltaTime;
        if (limitTime < 0)
        {
            limitTime = waitDelayTime;

            waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)
            {
                // On mobile a tap counts when the first touch is released or cancelled, not when
                // it goes down.
                if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
                {
                    ray = cam.ScreenPointToRay(Input.touches[0].position);
                    if (Physics.Raycast(ray, out hit, 100))
                    {
                        // A paused game (timeScale 0) ignores the tap.
                        if (Time.timeScale == 0)
                        {
                            return;
                        }

                        CheckProcess(hit);
                    }
                }
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100))
            {
                if (Time.timeScale == 0)
                {
                    return;
                }

                CheckProcess(hit);
            }
        }
    }

    /// <summary>
    /// curIndex indexes both checkItem and successActionItem, so checkItem needs at least as many
    /// entries as successActionItem. A wrong tap leaves curIndex unchanged, so the player retries
    /// the same item.
    /// </summary>
    void CheckProcess(RaycastHit hitTarget)
    {
        if (hitTarget.transform.gameObject == checkItem[curIndex])
        {
            limitTime = waitDelayTime;

            successActionItem[curIndex].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

            curIndex++;

            // Once bGameEnd is set, Update returns at its top, so CheckProcess is never reached
            // with curIndex past the arrays.
            if (curIndex >= successActionItem.Length)
            {
                bGameEnd = true;
                endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
    }
}
