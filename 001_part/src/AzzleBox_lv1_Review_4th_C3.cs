/*
 * Acts as one answer box in the letter quiz. It holds a correct-answer flag, shows one of its
 * alphabet children and can glide back to its stored local position. While an iTween move runs,
 * the collider is switched off, and iTween's oncomplete callback switches it back on, so the box
 * can't be touched mid-flight. ReSet puts the flag, activity, position and letters back at once,
 * and ActionScaleAnimation forwards play or stop requests to the scaleLoop object.
 */
using UnityEngine;

[System.Serializable]
public class AzzleBox_lv1_Review_4th_C3 : MonoBehaviour
{
    public float moveSpeed;
    /// <summary>
    /// Local position, matching the islocal tween and the localPosition assignment in ReSet.
    /// </summary>
    public Vector3 baseVector3;
    public Transform[] alphabet;
    public bool isCorrectAnswer;
    public GameObject scaleLoop;

    public void Start()
    {
    }

    public void Update()
    {
    }

    public void GotoBasePosition()
    {
        GotoTargetPosition(baseVector3);
    }

    /// <summary>
    /// The collider stays off until iTween calls CompleteGotoPosition by name on this object, so
    /// renaming that method would leave the box untouchable.
    /// </summary>
    public void GotoTargetPosition(Vector3 v)
    {
        SetCollider(false);
        // moveSpeed is passed as the tween duration in seconds, so a larger value gives a slower
        // move.
        iTween.MoveTo(gameObject, iTween.Hash("position", v,
                                              "time", moveSpeed,
                                              "islocal", true,
                                              "easeType", iTween.EaseType.linear,
                                              "oncomplete", "CompleteGotoPosition",
                                              "oncompletetarget", gameObject));
    }

    public void CompleteGotoPosition()
    {
        SetCollider(true);
    }

    public void ReSet()
    {
        isCorrectAnswer = false;
        gameObject.SetActive(true);
        // Snaps instantly with no tween, unlike GotoBasePosition.
        transform.localPosition = baseVector3;
        ReSetAlphabet();
    }

    /// <summary>
    /// Only the first collider found, in the order sphere, box, mesh, is toggled; an object with
    /// none is left as is.
    /// </summary>
    public void SetCollider(bool b)
    {
        SphereCollider sphereCollider = gameObject.GetComponent<SphereCollider>();
        if (sphereCollider)
        {
            sphereCollider.enabled = b;
            return;
        }

        BoxCollider boxCollider = gameObject.GetComponent<BoxCollider>();
        if (boxCollider)
        {
            boxCollider.enabled = b;
            return;
        }

        MeshCollider meshCollider = gameObject.GetComponent<MeshCollider>();
        if (meshCollider)
            meshCollider.enabled = b;
    }

    public void SetIsCorrectAnswer(bool b)
    {
        isCorrectAnswer = b;
    }

    public bool GetIsCorrectAnswer()
    {
        return isCorrectAnswer;
    }

    /// <summary>
    /// QuestionManager sends letter indexes up to 25, so alphabet needs at least 26 entries or this
    /// throws IndexOutOfRangeException.
    /// </summary>
    public void ShowAlphabet(int i)
    {
        alphabet[i].gameObject.SetActive(true);
    }

    /// <summary>
    /// Default SendMessage options require scaleLoop to have a PlayAction or StopAction receiver,
    /// otherwise Unity logs an error.
    /// </summary>
    public void ActionScaleAnimation(bool b)
    {
        if (b)
            scaleLoop.SendMessage("PlayAction");
        else
            scaleLoop.SendMessage("StopAction");
    }

    /// <summary>
    /// Only hides letters; the correct-answer flag is left for ReSet to clear.
    /// </summary>
    public void ReSetAlphabet()
    {
        for (int i = 0; i < alphabet.Length; i++)
        {
            if (alphabet[i].gameObject.activeSelf)
                alphabet[i].gameObject.SetActive(false);
        }
    }
}
