/*
 * Swings a cover by fTargetAngle around strAxis with iTween on open, and by the negative angle on
 * close. While isAction is set, open and close requests are ignored; EndAction, the tween's
 * completion callback, clears it.
 */
using UnityEngine;

public class EP232_C3_Cover : MonoBehaviour
{

    public GameObject Cover;
    public GameObject[] OnOffPosition;
    public float fMove_Time = 1f;

    public bool isAction = false;

    public string strAxis = "x";
    public float fTargetAngle = -60f;
    // Use this for initialization
    void Start()
    {

    }
    public void OpenCover()
    {
        if (!isAction)
        {
            isAction = true;
            iTween.RotateAdd(Cover, iTween.Hash(strAxis, fTargetAngle, "time", fMove_Time, "oncomplete", "EndAction", "oncompletetarget", gameObject, "islocal", true));
        }
    }

    public void CloseCover()
    {
        if (!isAction)
        {
            isAction = true;
            iTween.RotateAdd(Cover, iTween.Hash(strAxis, -fTargetAngle, "time", fMove_Time, "oncomplete", "EndAction", "oncompletetarget", gameObject));
        }
    }
    public void EndAction()
    {
        isAction = false;
    }

    public bool GetIsAction()
    {
        return isAction;
    }

    public float GetfMove_Time()
    {
        return fMove_Time;
    }
}
