/*
 * Moves one die into and out of a round. ActionStart tweens it to startTransform, and when the
 * tween ends it tells controller to accept input. ActionStop schedules a timed exit with Invoke:
 * after 1 s it folds and moves to the centre, at 3 s it starts spinning, at 5 s the parent moves
 * toward endTransform while the die scales, and at 6 s controller is asked for GameStart.
 */
using UnityEngine;

public class E301C6_Dice : MonoBehaviour {
    public Transform startTransform;
    public Transform centerTransform;
    public Transform endTransform;

    public Vector3 amountRotation;
    public float rotateSpeed = 1.0f;

    public GameObject controller;

    bool bRotateStart = false;

    void Update() {
        if (!bRotateStart) return;

        // Normalized every frame, so only rotateSpeed sets the rate. Rotate turns by this many
        // degrees per frame, not per second. A zero vector stays zero, so the die does not turn.
        amountRotation = Vector3.Normalize(amountRotation);
        Vector3 rotatedSpeed = amountRotation * rotateSpeed;

        this.gameObject.transform.Rotate(rotatedSpeed);
    }

    void ActionStart() {
        iTween.MoveTo(gameObject,
            iTween.Hash("islocal", false,
                        "position", startTransform.position,
                        "oncomplete", "StartMoveComplete",
                        "oncompletetarget", gameObject));
    }

    void StartMoveComplete() {
        controller.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void ActionStop() {
        Invoke("FoldActionStart", 1.0f);
        Invoke("RotateStart", 3.0f);
        Invoke("EndMoveStart", 5.0f);
        Invoke("RestartGame", 6.0f);
    }

    void FoldActionStart() {
        // Needs an ActorChar component on the same object.
        gameObject.GetComponent<ActorChar>().UniqueAction("Fold", 1);

        iTween.MoveTo(gameObject, iTween.Hash("position", centerTransform.position));
        iTween.RotateTo(gameObject,
            iTween.Hash("islocal", true,
                        "rotation", centerTransform.eulerAngles,
                        "easetype", iTween.EaseType.easeOutCubic));
    }

    void RotateStart() {
        bRotateStart = true;
    }

    void EndMoveStart() {
        // Moves the parent, so the die must have one; the scale tween still targets the die
        // itself.
        iTween.MoveTo(transform.parent.gameObject,
            iTween.Hash("position", endTransform.position));

        iTween.ScaleTo(gameObject,
            iTween.Hash("scale", endTransform.localScale));
    }

    void RestartGame() {
        controller.SendMessage("GameStart", SendMessageOptions.DontRequireReceiver);
    }
}
