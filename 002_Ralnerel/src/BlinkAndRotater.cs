/*
 * Repeats a tilt on this transform from Update. A local timer counts up to waitTime, then a
 * coroutine sets the rotation, waits hideWaitTime and restarts the timer, so one cycle lasts
 * waitTime plus hideWaitTime (2 + 1 = 3 seconds). A second clock, gstime, counts from Start and
 * ends the cycle for good once it passes endTime.
 */
using UnityEngine;
using System.Collections;

// use this for local timer
public class BlinkAndRotater : MonoBehaviour {

    // the time now
    private bool isStop = false;
    private float stime = 0;
    private float gstime = 0;


    public float waitTime;


    public float hideWaitTime;


    //관측 종료 시간
     public float endTime;

    private bool isDefault = true;
    public bool isChild = false;
    public Vector3 rotateAngle;
    
    private bool isPlay;

	// Use this for initialization
	void Start () {
        isDefault = true;
        timerStart();
        gstime = 0;
        isPlay = true;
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

	void Update () {
        // increase the timer value
        gstime += Time.deltaTime;
        if (gstime > endTime && isPlay)
        {
            isPlay = false;
            timerStop();
            StopCoroutine("rotateAndBlinkAction");
        }
        // Both waits must be positive or no cycle starts. isStop keeps the timer from firing again
        // while the coroutine waits.
        if (!isStop && waitTime > 0 && hideWaitTime > 0 && isPlay)
        {
            stime += Time.deltaTime;
            if (stime >= waitTime)
            {
                timerStop();
                StartCoroutine("rotateAndBlinkAction");
            }
        }
	}


	IEnumerator rotateAndBlinkAction()
	{
        Debug.Log("?ASD?FASD?F?ASDF?ASDF?");
        // Angles are set, not added, and alternate between rotateAngle and its negation. The first
        // flip uses rotateAngle because isDefault begins true.
        if (isDefault)
        {
            isDefault = false;
            transform.localEulerAngles = new Vector3(rotateAngle.x, rotateAngle.y, rotateAngle.z);
        }
        else
        {
            isDefault = true;
            transform.localEulerAngles = new Vector3(rotateAngle.x * -1, rotateAngle.y * -1, rotateAngle.z * -1);            
        }

        yield return new WaitForSeconds(hideWaitTime);
        timerStart();
    }

    void rotatetest()
    {
        
    }
}
