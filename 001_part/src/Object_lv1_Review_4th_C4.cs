/*
 * Plays a short pop on an instrument. ScaleUp marks it selected and tweens to targetScale, iTween
 * then calls ScaleDown by name to return to orignalScale, and ScaleAniEnd clears the flag. The
 * whole pop takes 0.4 s.
 */
using UnityEngine;

[System.Serializable]
public class Object_lv1_Review_4th_C4 : MonoBehaviour
{
    /// <summary>
    /// Should match the object's resting scale, since ScaleDown always returns to it.
    /// </summary>
    public Vector3 orignalScale;
    public Vector3 targetScale;
    public bool isSelected;

    public void Start()
    {
    }

    public void Update()
    {
    }

    public bool GetSelected()
    {
        return isSelected;
    }

    public void SetSelected(bool b)
    {
        isSelected = b;
    }

    /// <summary>
    /// The chain relies on iTween calling ScaleDown and ScaleAniEnd on this object by name.
    /// </summary>
    public void ScaleUp()
    {
        SetSelected(true);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", targetScale,
                                               "delay", 0f,
                                               "time", 0.2f,
                                               "oncomplete", "ScaleDown",
                                               "oncompletetarget", gameObject));
    }

    public void ScaleDown()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", orignalScale,
                                               "delay", 0f,
                                               "time", 0.2f,
                                               "oncomplete", "ScaleAniEnd",
                                               "oncompletetarget", gameObject));
    }

    public void ScaleAniEnd()
    {
        SetSelected(false);
    }
}
