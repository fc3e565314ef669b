/*
 * Gives a draggable object visual feedback. DragStart enlarges it to StrongScaleRate × its
 * starting scale and disables its collider. DragStop tweens it back to BasePosition and its
 * starting scale and re-enables the collider. DragSuccess snaps it to HidePosition at once, while
 * HideObj tweens it there and leaves the collider off. Moves use iTween's speed option, so their
 * duration grows with distance.
 */
using UnityEngine;

public class LV3_Nature1_DragObj : MonoBehaviour
{
    public GameObject DragObj;

    public GameObject BasePosition;
    public GameObject HidePosition;

    public GameObject CS_DragStart;
    public GameObject CS_DragStop;

    public float MoveSpeed = 0.5f;

    public float StrongScaleRate = 1.2f;
    public float ScaleTime = 0.5f;
    Vector3 BaseScale = Vector3.one;

    void Start()
    {
        if (DragObj == null)
        {
            DragObj = this.gameObject;
        }

        // The scale is captured once here, and every scale tween below returns to this value.
        BaseScale = DragObj.transform.localScale;
    }

    public void DragStartAction()
    {
        CS_DragStart.SetActive(true);
    }
    public void DragStopAction()
    {
        CS_DragStop.SetActive(true);
    }

    public void DragStart()
    {
        StrongScale();
        DragObj.collider.enabled = false;
    }

    public void DragStop()
    {
        ReturnPosition();
        ReturnScale();
        DragObj.collider.enabled = true;
    }

    public void DragSuccess()
    {
        DragObj.transform.position = HidePosition.transform.position;
        DragObj.transform.localScale = BaseScale;
        DragObj.collider.enabled = false;
    }
    public void HideObj()
    {
        ReturnScale();
        DragObj.collider.enabled = false;
        // Passing a Transform makes iTween use HidePosition's position as the target.
        iTween.MoveTo(DragObj, iTween.Hash("position", HidePosition.transform, "speed", MoveSpeed, "easetype", "easeOutQuad"));
    }

    void ReturnPosition()
    {
        iTween.MoveTo(DragObj, iTween.Hash("position", BasePosition.transform, "speed", MoveSpeed, "easetype", "easeOutQuad"));
    }

    void StrongScale()
    {
        iTween.ScaleTo(DragObj, iTween.Hash("scale", BaseScale * StrongScaleRate, "time", ScaleTime, "easetype", "linear"));
    }
    void ReturnScale()
    {
        iTween.ScaleTo(DragObj, iTween.Hash("scale", BaseScale, "time", ScaleTime, "easetype", "linear"));
    }
}
