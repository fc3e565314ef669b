/*
 * Makes a flower stretch and shrink on its y scale, one step per tap on checkBox, bouncing between
 * minScale and maxScale. Each tap disables the check collider, starts a climb loop on the head's
 * first child, and tweens the scale with iTween. iTween calls OnUpdate every tween frame to
 * counter-scale the head and fire the landing actions near the target. iTween then calls
 * OnComplete, which re-enables the collider 2.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class s205C1_Controller_Trampolinflower : MonoBehaviour
{
    public ActorChar actor;

    public GameObject head;
    public GameObject checkBox;

    public Camera cam;

    public int actionType;

    private float curScale;

    private Ray ray;
    private RaycastHit hit;

    private bool bAnimation;

    public float scale = 0.2f;
    public float minScale = 0.4f;
    public float maxScale = 1.6f;
    public float speed = 0.5f;
    public float jumpAnimationDelay = 0.1f;

    private bool bUp = true;

    // Use this for initialization
    void Start()
    {
        // curScale holds the target y scale of the current tween, starting from the present one.
        curScale = this.gameObject.transform.localScale.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)
            {
                if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
                {
                    ray = cam.ScreenPointToRay(Input.touches[0].position);
                    // Only a hit on checkBox's own collider counts; taps on anything else are
                    // ignored.
                    if (Physics.Raycast(ray, out hit, 100) && hit.collider == checkBox.collider)
                    {
                        if (Time.timeScale == 0)
                        {
                            return;
                        }

                        CheckProcess();
                    }
                }
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100) && hit.collider == checkBox.collider)
            {
                if (Time.timeScale == 0)
                {
                    return;
                }

                CheckProcess();
            }
        }
    }

    void OnUpdate()
    {
        if (bAnimation)
        {
            // The landing actions fire once, when the tweened scale gets within jumpAnimationDelay
            // of the target. Going up to 1.3 with delay 0.1, they fire once y reaches 1.2 or more,
            // and bAnimation then blocks repeats.
            if ((!bUp && curScale >= this.gameObject.transform.localScale.y - jumpAnimationDelay) ||
                (bUp && curScale <= this.gameObject.transform.localScale.y + jumpAnimationDelay))
            {
                actor.Action((int)actionType);

                head.transform.GetChild(0).GetComponent<ActorChar>().NextLoopAction(false);
				
				Debug.Log("animation play");
                head.transform.GetChild(0).GetComponent<ActorChar>().Action((int)Define.eACTION_TYPE.ACTION_PRITEVIO_CLIMB_DOWN);

                bAnimation = false;
            }
        }

        // The head's y scale is set to the reciprocal of this object's y scale, so y 0.5 gives the
        // head 2.
        head.transform.localScale = new Vector3(head.transform.localScale.x, 1 / this.gameObject.transform.localScale.y, head.transform.localScale.z);
    }

    void OnComplete()
    {
        Debug.Log("animation play");
        StartCoroutine("TimeCheck");
    }

    IEnumerator TimeCheck()
    {
        yield return new WaitForSeconds(2.5f);
        checkBox.collider.enabled = true;
    }

    void CheckProcess()
    {
        // Disabling the collider blocks further taps until TimeCheck enables it again after the
        // tween.
        checkBox.collider.enabled = false;

        // This first sum is only a probe to decide whether the direction must flip. With y 1.5,
        // scale 0.2 and going up, the probe 1.7 exceeds maxScale 1.6, so bUp turns false.
        if (bUp)
        {
            curScale = this.gameObject.transform.localScale.y + scale;
        }
        else
        {
            curScale = this.gameObject.transform.localScale.y - scale;
        }

        if(curScale > maxScale)
        {
            bUp = false;
        }
        else if (curScale < minScale)
        {
            bUp = true;
        }

        // The target is recomputed after a possible flip, so the earlier example tweens down to
        // 1.3. Likewise, going down from 0.5 probes 0.3, below minScale 0.4, and ends up targeting
        // 0.7.
        if (bUp)
        {
            head.transform.GetChild(0).GetComponent<ActorChar>().NextLoopAction(true);
            head.transform.GetChild(0).GetComponent<ActorChar>().LoopAction((int)Define.eACTION_TYPE.ACTION_PRITEVIO_CLIMB_UP, false);
            curScale = this.gameObject.transform.localScale.y + scale;
            Debug.Log("===== plus scale : " + curScale);
        }
        else
        {
            head.transform.GetChild(0).GetComponent<ActorChar>().NextLoopAction(true);
            head.transform.GetChild(0).GetComponent<ActorChar>().LoopAction((int)Define.eACTION_TYPE.ACTION_PRITEVIO_CLIMB_DOWN, false);
            curScale = this.gameObject.transform.localScale.y - scale;
            Debug.Log("===== minus scale : " + curScale);
        }

        // bAnimation arms the one-time landing check in OnUpdate for this tween.
        bAnimation = true;
        iTween.ScaleTo(gameObject, iTween.Hash("y", curScale, "time", speed, "easetype", iTween.EaseType.easeOutSine, "onupdate", "OnUpdate", "onupdatetarget", this.gameObject,
                                                                                                     "oncomplete", "OnComplete", "oncompletetarget", this.gameObject));
    }
}
