/*
 * Drops the object 1000 units below its resting local position and slides it back up; disabling it
 * puts it back at the position saved on enable.
 */
using UnityEngine;

public class CharAction : MonoBehaviour
{
    Vector3 defaultPos;
    void Start()
    {

    }

    void OnEnable()
    {
        defaultPos = transform.localPosition;
    }

    void OnDisable()
    {
        transform.localPosition = defaultPos;
    }

    public void StartCharAction()
    {
        // Recaptured here so the tween returns to wherever the object rests now.
        defaultPos = transform.localPosition;
        transform.localPosition = new Vector3(defaultPos.x, -1000.0f, defaultPos.z);
        iTween.MoveTo(gameObject, iTween.Hash("y", defaultPos.y, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad, "islocal", true));

    }
}
