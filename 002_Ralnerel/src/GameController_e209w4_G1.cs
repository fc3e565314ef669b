/*
 * Runs a bubble-tapping scene: once GameStart enables touch, a tap that hits a TouchAble object
 * through touchCam pops it in Scheduler_Bubble. Popping retags the object Untagged so it cannot be
 * tapped again, pans touchCamRoot along x to it, enlarges it, spawns a break effect and destroys
 * it; a bubble named End also shows Dialog_End. Each tap restarts an idle timer that, once
 * started, shows the guide dialog and hand every waitTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController_e209w4_G1 : MonoBehaviour {
    
    public Camera touchCam;
    public GameObject touchCamRoot;
    private bool isTouchAble;
    private float targetX;
    public GameObject Eff_BreakBubble;
    public GameObject Dialog_Guide;
    public GameObject[] Dialog_Success;
    public GameObject Dialog_End;

    float stime;
    public float waitTime;

    /// <summary>
    /// Starts true, so the idle timer runs only after the first successful tap.
    /// </summary>
    bool isStop = true;

    public GameObject Guide_Hand;

    // Use this for initialization
    void Start () {
		
	}

    void GameStart()
    {
        isTouchAble  = true;
        Guide_Hand.SetActive(true);
    }

    // Update is called once per frame
    void Update () {
        if (!isTouchAble)
        {
            return;
        }


        // Handles at most one touch per frame, the first one that began or ended.
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == TouchPhase.Began)
                {
                    touchBegan(touch.position);
                    break;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    touchRelease(touch.position);
                    break;
                }
            }
        }

        if (!isStop)
        {
                stime += Time.deltaTime;
                if (stime >= waitTime)
                {
                    Dialog_Guide.SetActive(true);
                    if (!Guide_Hand.activeSelf)
                    {
                        Guide_Hand.SetActive(true);
                    }
                    stime = 0;
                }
            }
    }
    void touchBegan(Vector3 position)
    {
        GameObject curTarget = GetTouchObject(position);
        if (curTarget != null)
        {
            // A bubble already being popped carries the Untagged tag and is skipped.
            if (curTarget.tag == "Untagged")
            {
                return;
            }
            StartCoroutine(Scheduler_Bubble(curTarget));
            timerStart();
            if (Guide_Hand.activeSelf)
            {
                Guide_Hand.SetActive(false);
            }
        }
    }
    IEnumerator Scheduler_Bubble(GameObject curTarget)
    {
        curTarget.tag = "Untagged";
        targetX = curTarget.transform.position.x;
        // Stopping first lets a new tap retarget the pan instead of stacking tweens; speed 3.5
        // makes the duration depend on the distance.
        iTween.Stop(touchCamRoot);
        iTween.MoveTo(touchCamRoot, iTween.Hash
            ("x", targetX,
             "speed", 3.5f,
             "easetype", iTween.EaseType.easeInQuart));

        // Grows the bubble by 20 percent in 0.15 s, matching the wait before it bursts.
        iTween.ScaleTo(curTarget, iTween.Hash
            ("x",curTarget.transform.localScale.x * 1.2f,
             "y",curTarget.transform.localScale.y * 1.2f,
             "z",curTarget.transform.localScale.z * 1.2f,
             "time",0.15f,
             "easetype",iTween.EaseType.easeInOutSine));
        yield return new WaitForSeconds(0.15f);


        //캐릭터 출현.
        if (curTarget.name.Equals("special"))
        {
            // Random.Range(0, 2) with ints yields 0 or 1, so only the first two success dialogs
            // can show.
            int rndIndex = Random.Range(0, 2);
            Dialog_Success[rndIndex].SetActive(true);
        }
        GameObject cloneParticle = Instantiate(Eff_BreakBubble) as GameObject;
        // The effect copy shares the bubble's parent and position, so it survives the bubble's
        // Destroy and is removed 0.5 s later.
        cloneParticle.transform.parent = curTarget.transform.parent;
        cloneParticle.transform.position = curTarget.transform.position;
        cloneParticle.SetActive(true);
        cloneParticle.GetComponent<ParticleSystem>().Play();
        cloneParticle.GetComponent<AudioSource>().Play();

        if (curTarget.name.Equals("End"))
        {
            Destroy(curTarget);
            yield return new WaitForSeconds(1.5f);

            Dialog_End.SetActive(true);
        }
        else
        {
            Destroy(curTarget);
        }
        yield return new WaitForSeconds(0.5f);
        Destroy(cloneParticle);
    }

    void touchRelease(Vector3 position)
    {

    }

    GameObject GetTouchObject(Vector3 position)
    {
        RaycastHit hit;
        GameObject curTarget = null;
        Ray ray = touchCam.ScreenPointToRay(position);
        if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
        {
            // Untagged hits return null right away; only TouchAble objects are returned.
            if (hit.collider.gameObject.tag.Equals("Untagged")||hit.collider.gameObject.tag == null)
            {
                return curTarget;
            }
            if (hit.collider.gameObject.tag.Equals("TouchAble"))
            {
                curTarget = hit.collider.gameObject;
            }
        }
        return curTarget;
    }
    void timerStart()
    {
        stime = 0;
        isStop = false;
    }

    void timerStop()
    {
        isStop = true;
        stime = 0;
    }
}
