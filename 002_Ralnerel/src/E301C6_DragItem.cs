/*
 * A draggable piece that E301C6_GameController drives through SendMessage. It receives Press
 * first, then either SetFail, or SetIndex followed by SetSuccess.
 */
using UnityEngine;

public class E301C6_DragItem : MonoBehaviour {
    public int index;
    public Transform[] attachTransform;
    public Transform[] parentTransform;
    public GameObject successEffect;

    public AudioSource pressSound;
    public AudioSource successSound;
    public AudioSource failSound;

    Vector3 originPos;

    int attachIndex;

    void Start() {
    }

    void Update() {
    }

    void Press() {
        // Remembered so that SetFail can send the piece back.
        originPos = gameObject.transform.position;

        // With the collider off, raycasts during the drag reach the target under the piece. The
        // collider comes back on only after a failed drop returns home.
        gameObject.collider.enabled = false;
        pressSound.Play();
    }

    void SetFail() {
        failSound.Play();

        iTween.MoveTo(gameObject,
            iTween.Hash("position", originPos,
                        "oncomplete", "MoveComplete",
                        "oncompletetarget", gameObject));
    }

    void MoveComplete() {
        gameObject.collider.enabled = true;
    }

    void SetSuccess() {
        successEffect.SetActive(true);
        successSound.Play();

        // After success the collider stays off and the layer changes, so the piece can't be picked
        // up again.
        gameObject.layer = 0;
        // SetIndex must set attachIndex before this runs.
        gameObject.transform.position = attachTransform[attachIndex].position;
        gameObject.transform.localScale = attachTransform[attachIndex].localScale;

        gameObject.transform.parent = parentTransform[attachIndex];
    }

    void SetIndex(int id) {
        attachIndex = id;
    }
}
