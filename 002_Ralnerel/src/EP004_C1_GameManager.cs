/*
 * Runs a tap-the-pinata round. GameStart turns input on, and each frame Update raycasts a new
 * touch (or a left click in the editor) through TouchCamera. A hit on an object whose name
 * contains "pinata" goes to PinataClash, which locks input, spawns a success effect, swings the
 * pinata, plays a sound and counts the hit. Below nClearCount, a coroutine turns input back on
 * after fTouchDelayTime. PinataClashComplete, sent when the pinata's swing ends, either finishes
 * the game or shows the touch hint again.
 */
using UnityEngine;
using System.Collections;

public class EP004_C1_GameManager : MonoBehaviour {

    public GameObject SEManager;
    public GameObject PinataObj;
    public GameObject Eff_Touch;

    public GameObject ScreenTouchEffObj;

    public GameObject Eff_Success;

    public string o___________o1 = "------------------------";
    public float fHintWaitTime = 10;
    public float fAutoPlayWaitTime = 15;

    /// <summary>
    /// Idle timers in seconds. They restart at 0.1 rather than 0 after a cue fires; fWait_Time
    /// drives the hint cue and fAutoPlayWait_Time the auto-play cue.
    /// </summary>
    float fWait_Time = 0.1f;
    float fAutoPlayWait_Time = 0.1f;

    public float fTouchDelayTime = 0.5f;

    public int nClearCount = 10;

    public Camera TouchCamera;
    GameObject HitObj = null;

    bool isTouchEnable = false;
    bool isDrag = false;

    Vector3 scrSpace;
    Vector3 offset;
    Vector3 LastPosition;

    int nCheckClearCount = 0;
    bool isClear = false;

	// Use this for initialization
	void Start () 
    {
	
	}
	
    public void GameStart()
    {
        isTouchEnable = true;
		
		ScreenTouchEffObj.SendMessage("StartEff");

        if (!Eff_Touch.activeSelf)
            Eff_Touch.SetActive(true);
    }

	// Update is called once per frame
	void Update () {
        if (isTouchEnable)
        {
            if (0 < Input.touchCount)
            {
                // Only the newest touch is read, and only on the frame it begins.
                Touch t = Input.touches[Input.touchCount - 1];
                if (t.phase.Equals(TouchPhase.Began))
                    TouchCheck(t.position);
            }

            if (Application.isEditor && Input.GetMouseButtonDown(0))
                TouchCheck(Input.mousePosition);

            // Auto-play is checked first and also turns input off. With the defaults 10 and 15, a
            // hint fires near 10 s and its timer restarts, then auto-play fires at 15 s before a
            // second hint could.
            if (fAutoPlayWait_Time >= fAutoPlayWaitTime)
            {
                fWait_Time = 0.1f;
                fAutoPlayWait_Time = 0.1f;
                isTouchEnable = false;

				ScreenTouchEffObj.SendMessage("StopEff");

                SEManager.SendMessage("Play_CS_AutoPlay");
            }
            else if (fWait_Time >= fHintWaitTime && fAutoPlayWait_Time < fAutoPlayWaitTime)
            {
                fWait_Time = 0.1f;
                SEManager.SendMessage("Play_CS_Hint");
            }

            fWait_Time += Time.deltaTime;
            fAutoPlayWait_Time += Time.deltaTime;
        }
	}

    void TouchCheck(Vector3 touchPos)
    {
        Ray ray = TouchCamera.ScreenPointToRay(touchPos);

        HitObj = null;

        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            // Any raycast hit, pinata or not, restarts both idle timers.
            fWait_Time = 0;
            fAutoPlayWait_Time = 0.1f;

            GameObject hitObject = hit.collider.gameObject;

            if (hitObject.name.Contains("pinata"))
            {
                PinataClash();             
            }
        }
    }

    public void PinataClash()
    {
        isTouchEnable = false;

        if (Eff_Touch.activeSelf)
            Eff_Touch.SetActive(false);

        GameObject tmpObj = Instantiate(Eff_Success, Eff_Success.transform.position, Eff_Success.transform.rotation) as GameObject;
        tmpObj.SetActive(true);

        PinataObj.SendMessage("PinataClash");

        // Reaches any PlaySound method on this GameObject's components, such as the random sound
        // player.
        gameObject.SendMessage("PlaySound");

        nCheckClearCount++;

        // With nClearCount 10, the tenth hit clears the round; no coroutine is started then, so
        // touch stays off.
        if (nCheckClearCount >= nClearCount)
        {
            isClear = true;
            isTouchEnable = false;

			ScreenTouchEffObj.SendMessage("StopEff");
        }
        else
        {
            StartCoroutine("TouchCheckComplete");
        }
    }

    IEnumerator TouchCheckComplete()
    {
        yield return new WaitForSeconds(fTouchDelayTime);

        isTouchEnable = true;
    }

    public void PinataClashComplete()
    {
        if (isClear)
        {
            // Turning off the pinata's collider stops any later raycast from hitting it.
            PinataObj.collider.enabled = false;
            SEManager.SendMessage("Play_CS_GameClear");
        }
        else
        {
            if (!Eff_Touch.activeSelf)
                Eff_Touch.SetActive(true);
        }
    }
}
