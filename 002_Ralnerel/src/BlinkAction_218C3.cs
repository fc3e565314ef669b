/*
 * On enable, the material's alpha is reset to fully opaque and then ping-pongs to 0 and back every
 * half second; disabling stops the tween.
 */
using UnityEngine;

public class BlinkAction_218C3 : MonoBehaviour {

	void Start () {
	
	}

    void OnEnable()
    {
        gameObject.renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 1.0f);
        iTween.ColorTo(gameObject, iTween.Hash("a", 0, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
    }

    void OnDisable()
    {
        iTween.Stop(gameObject);
    }
}
