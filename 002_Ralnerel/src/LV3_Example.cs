/*
 * Animates one quiz example, ExamObj, which is this GameObject unless another is assigned, using
 * iTween. Awake moves ExamObj onto this object and records its scale as BaseScale, and the show,
 * hide, strong and hover actions all target multiples of that scale. Each scale action stops
 * ExamObj's running tweens before starting its own. Multi-step animations chain through oncomplete
 * messages sent back to this GameObject. The select pulse works from CurrentScale instead, and a
 * shake restores the position saved when it began.
 */
using UnityEngine;

public class LV3_Example : MonoBehaviour
{
    public GameObject ExamObj;
    public GameObject CS_Selected;

    public float HideScale;

    public GameObject ShadowObj;

    public GameObject CS_ShowSoundGuidej;
    public GameObject CS_SelectSoundComment;

    Vector3 BaseScale = Vector3.one;
    Vector3 CurrentScale = Vector3.one;
    Vector3 CurrentPosition = Vector3.zero;
    bool ScalePulsing = false;

    public float BounceScaleRate = 0.1f;
    public float ShowScale = 1.1f;
    public float ShowTime = 0.5f;
    public string ShowEaseType = "linear";

    public float HideTime = 0.3f;
    public string HideEaseType = "linear";

    public float SelectActionScaleRate = 0.1f;
    public float SelectActionTime = 0.3f;

    public Vector3 ShakeValue = Vector3.one;
    public float ShakeTime = 0.3f;

    public float StrongScale = 1.5f;
    public float StrongTime = 1f;
    public string StrongEaseType = "linear";

    public float ShadowTime = 0.5f;
    public float ShadowValue = 0.5f;

    public float OverScale = 1.1f;
    public float OverTime = 0.2f;
    public string OverEaseType = "linear";

    void Awake()
    {
        if (ExamObj == null)
        {
            ExamObj = this.gameObject;
        }

        // A separately assigned ExamObj is placed on this object, so the CurrentPosition recorded
        // below is that spot.
        ExamObj.transform.position = this.gameObject.transform.position;

        BaseScale = ExamObj.transform.localScale;
        CurrentPosition = ExamObj.transform.position;
    }

    void Start()
    {

    }

    public void SelectedObj()
    {
        if (CS_Selected != null)
        {
            CS_Selected.SetActive(true);
        }
    }

    public void ShowObj()
    {
        if (CS_ShowSoundGuidej != null)
        {
            CS_ShowSoundGuidej.SetActive(true);
        }

        iTween.Stop(ExamObj);
        // The scale overshoots, then settles. With ShowTime 0.5 and BounceScaleRate 0.1 the object
        // grows to 1.1 × BaseScale in 0.375 s, then ShowObjComplete brings it back to BaseScale in
        // 0.125 s.
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale * (1f + BounceScaleRate), "time", (ShowTime * 0.75f), "easetype", ShowEaseType, "oncomplete", "ShowObjComplete", "oncompletetarget", this.gameObject));
    }
    void ShowObjComplete()
    {
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale, "time", ShowTime * 0.25f));
    }

    public void HideObj()
    {
        // HideScale multiplies BaseScale, so a HideScale of 0 shrinks the object to nothing.
        iTween.Stop(ExamObj);
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale * HideScale, "time", HideTime, "easetype", HideEaseType));
    }

    public void SetObjScale(string scalerate)
    {
        iTween.Stop(ExamObj);
        // float.Parse throws FormatException on text that is not a number. The rate multiplies the
        // current scale, not BaseScale, so "0" collapses the object and "2" doubles its present
        // size.
        float setscaleRate = float.Parse(scalerate);

        ExamObj.transform.localScale = ExamObj.transform.localScale * setscaleRate;
    }

    public void SelectActionObj()
    {
        if (CS_SelectSoundComment != null)
        {
            CS_SelectSoundComment.SetActive(true);
        }

        ScaleUpObj();
    }

    public void ScaleUpObj()
    {
        // The scale held when the pulse began is stored so the pulse returns to it rather than to
        // BaseScale.
        if (!ScalePulsing || iTween.Count(ExamObj, "scale") == 0)
        {
            // CurrentScale is kept while a pulse tween is still running, so repeated calls pulse
            // around the size first captured. The Count check recaptures it when another
            // iTween.Stop cut the chain short and left ScalePulsing true.
            CurrentScale = ExamObj.transform.localScale;
        }
        ScalePulsing = true;
        iTween.Stop(ExamObj);
        // This is the first of three steps. With rate 0.1 and SelectActionTime 0.3 it goes up to
        // 1.1 × CurrentScale in 0.12 s, then ScaleDownObj goes to 0.9 × in 0.12 s, and
        // BaseScaleObj returns to CurrentScale in 0.06 s.
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", CurrentScale * (1f + SelectActionScaleRate), "time", ((SelectActionTime * 0.4f)), "oncomplete", "ScaleDownObj", "oncompletetarget", this.gameObject));
    }
    void ScaleDownObj()
    {
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", CurrentScale * (1f - SelectActionScaleRate), "time", ((SelectActionTime * 0.4f)), "oncomplete", "BaseScaleObj", "oncompletetarget", this.gameObject));
    }
    void BaseScaleObj()
    {
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", CurrentScale, "time", ((SelectActionTime * 0.2f)), "oncomplete", "ScalePulseComplete", "oncompletetarget", this.gameObject));
    }
    void ScalePulseComplete()
    {
        ScalePulsing = false;
    }

    public void ShakeObj()
    {
        // The position is saved before the shake so that ShakeComplete can put the object back
        // exactly where it started.
        CurrentPosition = ExamObj.transform.position;

        iTween.ShakePosition(ExamObj.gameObject, iTween.Hash("amount", ShakeValue, "time", ShakeTime, "oncomplete", "ShakeComplete", "oncompletetarget", this.gameObject));
    }
    void ShakeComplete()
    {
        // This restores the shaken object's position.
        ExamObj.transform.position = CurrentPosition;
    }

    public void StrongScaleObj()
    {
        iTween.Stop(ExamObj);
        // This is the show overshoot scaled by StrongScale. Defaults give 1.5 × 1.1 = 1.65 ×
        // BaseScale over 0.75 s, then StrongObjComplete settles at 1.5 × over 0.25 s.
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale * StrongScale * (1f + BounceScaleRate), "time", (StrongTime * 0.75f), "easetype", StrongEaseType, "oncomplete", "StrongObjComplete", "oncompletetarget", this.gameObject));
    }
    void StrongObjComplete()
    {
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale * StrongScale, "time", StrongTime * 0.25f));
    }

    public void ShadowToObj()
    {
        if (ShadowObj != null)
        {
            // Only the shadow object fades, to the ShadowValue alpha; ExamObj is untouched, and
            // with no shadow assigned nothing happens.
            iTween.FadeTo(ShadowObj, iTween.Hash("alpha", ShadowValue, "time", ShadowTime));
        }
    }


    public void OverAction()
    {
        iTween.Stop(ExamObj);
        // Hover growth takes 75% of OverTime, which is 0.15 s with the default 0.2.
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale * OverScale, "time", (OverTime * 0.75f), "easetype", OverEaseType));
    }

    public void CancelOver()
    {
        iTween.Stop(ExamObj);
        // This returns to BaseScale rather than the scale held before hovering, so a strong-scaled
        // example drops back to its base size.
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale, "time", (OverTime * 0.75f), "easetype", OverEaseType));
    }
}
