// An outline point of the review game: zooms while a piece is near, and is complete once a piece fills it.
using UnityEngine;

[System.Serializable]
public class Dot_lv1_Review_3rd_C2 : MonoBehaviour
{
    public GameObject successObject;
    public GameObject guideObject;
    public float zoomScale = 1.2f;

    private bool isComplete = false;
    private Vector3 baseScale;

    public virtual void Awake()
    {
        baseScale = transform.localScale;
    }

    public virtual bool GetCompleteBoolean()
    {
        return isComplete;
    }

    public virtual void SetEnableSuccessObject()
    {
        isComplete = true;
        transform.localScale = baseScale;
        successObject.SetActive(true);
    }

    public virtual void SetDisableGuideObject()
    {
        guideObject.SetActive(false);
    }

    public virtual void ZoomIn()
    {
        transform.localScale = baseScale * zoomScale;
    }

    public virtual void ZoomOut()
    {
        transform.localScale = baseScale;
    }
}
