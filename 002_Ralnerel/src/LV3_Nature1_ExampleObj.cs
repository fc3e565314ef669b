/*
 * Animates one example card, ExamObj, which is this GameObject unless another is assigned, with
 * iTween. Its actions are a bounce-in show, a shrinking hide, a three-step select pulse, a shake,
 * a strong scale, a shadow fade and hover scaling. Awake records BaseScale and the position
 * without moving ExamObj. Scale actions stop ExamObj's running tweens first, and chained steps
 * call back through oncomplete messages sent to this GameObject. Only ScaleUpObj and SetObjScale
 * work from the current scale; the others target multiples of BaseScale.
 */
using UnityEngine;

public class LV3_Nature1_ExampleObj : MonoBehaviour
{
    public GameObject ExamObj;
    public GameObject CS_Select;

    public float HideScale;

    public GameObject ShadowObj;

    public GameObject SoundGuideObj;
    public GameObject SoundChoiceObj;

    Vector3 BaseScale = Vector3.one;
    Vector3 CurrentScale = Vector3.one;
    Vector3 CurrentPosition = Vector3.zero;
    bool ScalePulsing = false;

    public float BounceScaleRate = 0.1f;
    public float ShowScale = 1.1f;
    public float ShowTime = 0.4f;
    public string ShowEaseType = "easeInQuad";

    public float HideTime = 0.3f;
    public string HideEaseType = "easeInQuad";

    public float SelectActionScaleRate = 0.1f;
    public float SelectActionTime = 0.3f;

    public Vector3 ShakeValue = Vector3.zero;
    public float ShakeTime = 0.3f;

    public float StrongScale = 1.5f;
    public float StrongTime = 0.4f;
    public string StrongEaseType = "easeOutQuad";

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

        // BaseScale is read only here, so later changes such as SetObjScale("0") do not alter the
        // size that show, hide and hover return to.
        BaseScale = ExamObj.transform.localScale;
        CurrentPosition = ExamObj.transform.position;
    }

    void Start()
    {

    }

    public void SelectedObj()
    {
        if (CS_Select != null)
        {
            CS_Select.SetActive(true);
        }
    }

    public void ShowObj()
    {
        if (SoundGuideObj != null)
        {
            SoundGuideObj.SetActive(true);
        }

        iTween.Stop(ExamObj);
        // With ShowTime 0.4 and BounceScaleRate 0.1 the card grows to 1.1 × BaseScale in 0.3 s
        // with easeInQuad, then ShowObjComplete settles it at BaseScale in 0.1 s.
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale * (1f + BounceScaleRate), "time", (ShowTime * 0.75f), "easetype", ShowEaseType, "oncomplete", "ShowObjComplete", "oncompletetarget", this.gameObject));
    }
    void ShowObjComplete()
    {
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale, "time", ShowTime * 0.25f));
    }

    public void HideObj()
    {
        iTween.Stop(ExamObj);
        // HideScale has no initializer, so unless it is set in the Inspector it is 0 and hiding
        // shrinks the card to nothing.
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale * HideScale, "time", HideTime, "easetype", HideEaseType));
    }

    public void SetObjScale(string scalerate)
    {
        iTween.Stop(ExamObj);
        // float.Parse throws FormatException on non-numeric text; the result multiplies the
        // current scale, so "0" collapses the card.
        float setscaleRate = float.Parse(scalerate);

        ExamObj.transform.localScale = ExamObj.transform.localScale * setscaleRate;
    }


    public void SelectActionObj()
    {
        if (SoundChoiceObj != null)
        {
            SoundChoiceObj.SetActive(true);
        }

        ScaleUpObj();
    }
    public void ScaleUpObj()
    {
        // The pulse returns to the scale held when the pulse began, not BaseScale, so a
        // strong-scaled card stays large.
        if (!ScalePulsing || iTween.Count(ExamObj, "scale") == 0)
        {
            // CurrentScale is kept while a pulse tween is still running, so rapid repeat calls
            // stay centred on the first captured size. The Count check recaptures it if another
            // Stop ended the chain and left ScalePulsing true.
            CurrentScale = ExamObj.transform.localScale;
        }
        ScalePulsing = true;
        iTween.Stop(ExamObj);
        // SelectActionTime 0.3 splits 40/40/20: 0.12 s up to 1.1 ×, 0.12 s down to 0.9 ×, and 0.06
        // s back to CurrentScale.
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
        CurrentPosition = ExamObj.transform.position;

        // ShakeValue defaults to zero, so no shake is visible unless an amount is set;
        // ShakeComplete still restores the saved position.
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
        // Defaults give 1.5 × 1.1 = 1.65 × BaseScale over 0.3 s, which is 75% of 0.4, then
        // StrongObjComplete settles at 1.5 × over 0.1 s.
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
            // Only the separate shadow object fades; with no ShadowObj this does nothing.
            iTween.FadeTo(ShadowObj, iTween.Hash("alpha", ShadowValue, "time", ShadowTime));
        }
    }

    public void OverAction()
    {
        iTween.Stop(ExamObj);
        // OverTime 0.2 gives 0.15 s, and CancelOver uses the same duration to return to BaseScale.
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale * OverScale, "time", (OverTime * 0.75f), "easetype", OverEaseType));
    }

    public void CancelOver()
    {
        iTween.Stop(ExamObj);
        iTween.ScaleTo(ExamObj.gameObject, iTween.Hash("scale", BaseScale, "time", (OverTime * 0.75f), "easetype", OverEaseType));
    }
}
