/*
 * ActionStart waits delayTime seconds, then has iTween move the object height units along the
 * rotationAxis key and back endlessly, each leg lasting moveTime.
 */
using UnityEngine;
using System.Collections;

public class SwingObject_e111w2_Game1 : MonoBehaviour {
    public float delayTime;
    public float height;
    public float moveTime;
    public string rotationAxis = "y";

    private IEnumerator ActionStart()
    {
        yield return new WaitForSeconds(delayTime);

        iTween.MoveBy(gameObject, iTween.Hash(rotationAxis, height, "time", moveTime, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
    }
}
