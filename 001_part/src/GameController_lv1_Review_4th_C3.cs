/*
 * Judges where answer boxes are dropped. HitObject remembers the picked box, and each frame the
 * box's scale loop plays while it is within DISTANCEVALUE of distancePoint and stops when it
 * leaves. On release, ActionObject stops the pulse and judges objects tagged Player. A correct box
 * close enough is lifted 10 units and the next successAction is shown. Otherwise ActionFail sends
 * the box home, plays the fail sound and shows failDialog only when the box itself was wrong.
 */
using UnityEngine;

[System.Serializable]
public class GameController_lv1_Review_4th_C3 : MonoBehaviour
{
    public float DISTANCEVALUE;
    public int COMPLETECOUNT;
    public Transform distancePoint;
    public GameObject endDialog;
    public GameObject failDialog;
    public GameObject[] successAction;
    public GameObject hitObject;
    public GameObject soundFail;

    private int successCount;
    private bool isHit;
    /// <summary>
    /// Tracks whether PlayAction was sent, so messages go out only when the in-range state changes.
    /// </summary>
    private bool isScaleAnimation;

    public void Start()
    {
    }

    public void Update()
    {
        if (isHit)
            ScaleAnimation();
    }

    public void HitObject(Transform t)
    {
        hitObject = t.gameObject;
        isHit = true;
    }

    public void NULLHitObject()
    {
    }

    public void DragObject(Transform t)
    {
    }

    public void ActionObject(Transform t)
    {
        isHit = false;
        // Relies on HitObject having set hitObject earlier.
        hitObject.SendMessage("ActionScaleAnimation", false);

        if (t.gameObject.tag == "Player")
            IsSuccess(t.transform);
    }

    public void ScaleAnimation()
    {
        if (Vector3.Distance(hitObject.transform.position, distancePoint.position) <= DISTANCEVALUE)
        {
            if (!isScaleAnimation)
            {
                hitObject.SendMessage("ActionScaleAnimation", true);
                isScaleAnimation = true;
            }
        }
        else if (isScaleAnimation)
        {
            hitObject.SendMessage("ActionScaleAnimation", false);
            isScaleAnimation = false;
        }
    }

    public void IsSuccess(Transform t)
    {
        // Both tests must pass; a correct box dropped too far away also fails, but without the
        // dialog.
        if (Vector3.Distance(t.position, distancePoint.position) <= DISTANCEVALUE
            && t.gameObject.GetComponent<AzzleBox_lv1_Review_4th_C3>().GetIsCorrectAnswer())
        {
            Vector3 position = t.position;
            // Lifts 10 units along world Y.
            position.y = position.y + 10;
            t.position = position;

            // Post-increment: the first success shows successAction[0], so the array needs one
            // entry per success.
            successAction[successCount++].SetActive(true);
        }
        else
        {
            ActionFail(t);
        }
    }

    public void ActionFail(Transform target)
    {
        if (!target.gameObject.GetComponent<AzzleBox_lv1_Review_4th_C3>().GetIsCorrectAnswer())
            failDialog.SetActive(true);

        soundFail.SetActive(true);
        target.gameObject.SendMessage("GotoBasePosition");
    }

    public void End()
    {
        endDialog.SetActive(true);
    }
}
