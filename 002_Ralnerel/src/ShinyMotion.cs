/*
 * Runs a looping shine effect in one of two modes, chosen by which object is assigned. With
 * topEffObj, each cycle hides it at defaultPos, shows it and moves it in local space to targetPos
 * over 1.4 s. It then grows smallEffObj to full size and shrinks it to zero, 0.5 s each way, so
 * one cycle takes 2.4 s. With only smallEffObj, the effect pulses between zero and full size, 0.7
 * s each way. Each step is started by the completion message of the step before, sent to this
 * object.
 */
using UnityEngine;

public class ShinyMotion : MonoBehaviour {
    public GameObject topEffObj;
    public GameObject smallEffObj;

    private Vector3 defaultPos = new Vector3(95, -115, 0);
    private Vector3 targetPos = new Vector3(-95, 115, 0);

    /// <summary>
    /// Stops the tween of the same object that StartMotion would animate.
    /// </summary>
    void OnDisable()
    {
        if(topEffObj != null)
        {
            iTween.Stop(topEffObj);
        }
        else if (smallEffObj != null)
        {
            iTween.Stop(smallEffObj);
        }
    }

    public void StartMotion()
    {
        if (topEffObj != null)
        {
            MoveOriginMotion();
        }
        else if (smallEffObj != null)
        {
            ScaleLoopMotion();
        }
    }

    /// <summary>
    /// Deactivates the top object and shrinks the small one to zero.
    /// </summary>
    public void HideMotion()
    {
        if (topEffObj != null)
        {
            topEffObj.SetActive(false);
        }

        if (smallEffObj != null)
        {
            smallEffObj.transform.localScale = Vector3.zero;
        }
    }

    void MoveOriginMotion()
    {
        iTween.Stop(topEffObj);
        topEffObj.SetActive(false);
        topEffObj.transform.localPosition = defaultPos;
        MoveUpMotion();
    }

    void MoveUpMotion()
    {
        topEffObj.SetActive(true);
        iTween.MoveTo(topEffObj, iTween.Hash("position", targetPos, "time", 1.4f, "oncompletetarget", gameObject, "oncomplete", "ScaleUpMotion", "islocal", true));
    }

    void ScaleUpMotion()
    {
        iTween.ScaleTo(smallEffObj, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeInOutQuad, "oncompletetarget", gameObject, "oncomplete", "ScaleDownMotion"));
    }

    void ScaleDownMotion()
    {
        iTween.ScaleTo(smallEffObj, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeInOutQuad, "oncompletetarget", gameObject, "oncomplete", "MoveOriginMotion"));
    }

    void ScaleOriginMotion()
    {
        iTween.ScaleTo(smallEffObj, iTween.Hash("scale", Vector3.zero, "time", 0.7f, "easetype", iTween.EaseType.easeInOutQuad, "oncompletetarget", gameObject, "oncomplete", "ScaleLoopMotion"));
    }

    void ScaleLoopMotion()
    {
        iTween.ScaleTo(smallEffObj, iTween.Hash("scale", Vector3.one, "time", 0.7f, "easetype", iTween.EaseType.easeInOutQuad, "oncompletetarget", gameObject, "oncomplete", "ScaleOriginMotion"));
    }
}
