/*
 * Tweens one NGUI progress bar's value with iTween and is added per bar by GraphMotion.
 * SetGraphData must run before a start method: StartGraphMotion fills to newVal in newVal * 0.5 s,
 * while StartPolyMotion fills 0 to 1 in newVal * 0.0012 s. GetMotionTime reports the last duration
 * so callers can wait for it.
 */
using UnityEngine;

public class GraphObject : MonoBehaviour {

    public UIProgressBar prgBar;
    public float newVal;
    private float motionTime;

    public void SetGraphData(UIProgressBar bar, float val)
    {
        prgBar = bar;
        newVal = val;
    }

    public void StopMotion()
    {
        iTween.Stop(gameObject);
    }

    public virtual void StartGraphMotion()
    {
        this.motionTime = newVal * 0.5f;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", newVal, "time", motionTime, "onupdatetarget", gameObject, "onupdate", "ChangeValue"));
    }

    public virtual void StartPolyMotion()
    {
        this.motionTime = newVal * 0.0012f;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", motionTime, "onupdatetarget", gameObject, "onupdate", "ChangeValue"));
    }

    private void ChangeValue(float val)
    {
        prgBar.value = val;
    }

    public float GetMotionTime()
    {
        return motionTime;
    }
}
