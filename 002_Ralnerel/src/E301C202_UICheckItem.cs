/*
 * Animates one answer choice. It starts at correctTransform, slides with matching scale to the
 * left or right slot, and on success slides back. E301C202_ControllerGame reads bCorrect to judge
 * a tap on it.
 */
using UnityEngine;

public class E301C202_UICheckItem : MonoBehaviour {
    public bool bCorrect;

    public Transform leftTransform;
    public Transform rightTransform;
    public Transform correctTransform;

    private bool bSuccess;

    void SetInitialize() {
        // Snapping back first makes each slide start from the same place, even if an earlier tween
        // left the choice elsewhere.
        gameObject.transform.position = correctTransform.position;
        gameObject.transform.localScale = correctTransform.localScale;
    }
    void MoveLeft() {
        SetInitialize();

        iTween.MoveTo(gameObject,
            iTween.Hash("position", leftTransform.position));
        iTween.ScaleTo(gameObject,
            iTween.Hash("scale", leftTransform.localScale));
    }

    void MoveRight() {
        SetInitialize();

        iTween.MoveTo(gameObject,
            iTween.Hash("position", rightTransform.position));
        iTween.ScaleTo(gameObject,
            iTween.Hash("scale", rightTransform.localScale));
    }

    void MoveOriginPos() {
        iTween.MoveTo(gameObject,
            iTween.Hash("position", correctTransform.position,
                        "oncomplete", "SetDeactive",
                        "oncompletetarget", gameObject));
        iTween.ScaleTo(gameObject,
            iTween.Hash("scale", correctTransform.localScale));
    }

    void SetDeactive() {
        // SetSuccess sets bSuccess before the move, so the chosen item stays visible. Any other
        // call to MoveOriginPos would hide the item.
        if (bSuccess) return;

        gameObject.SetActive(false);
    }

    void SetSuccess() {
        bSuccess = true;

        MoveOriginPos();
    }
}
