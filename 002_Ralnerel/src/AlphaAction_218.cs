/*
 * While enabled, the object's x scale starts at 4 and ping-pongs linearly to 6 and back every half
 * second; disabling stops the tween.
 */
using UnityEngine;

public class AlphaAction_218 : MonoBehaviour {

	void OnEnable()
    {
        transform.localScale = new Vector3(4.0f, transform.localScale.y, transform.localScale.z);
        iTween.ScaleTo(gameObject, iTween.Hash("x", 6, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

    void OnDisable()
    {
        iTween.Stop(gameObject);
    }
}
