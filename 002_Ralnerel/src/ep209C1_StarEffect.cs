/*
 * Grows this object to five times its scale with iTween, lowering the alpha of the target material
 * by 0.03 on each tween update, then sets alpha to 0 when the tween ends. A Stop message goes to
 * this object first.
 */
using UnityEngine;

public class ep209C1_StarEffect : MonoBehaviour {
	
	public Transform changeAlphaTarget;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void StartZoomInEffect(){
		gameObject.SendMessage("Stop", SendMessageOptions.DontRequireReceiver);
		iTween.ScaleTo(gameObject,iTween.Hash("scale",gameObject.transform.localScale * 5,"onupdate","OnUpdate","onupdatetarget",gameObject,
			"oncomplete","OnComplete","oncompletetarget",gameObject));
	}

	void OnUpdate(){
		Color tempColor = changeAlphaTarget.renderer.material.color;
		// The fade is per update, not per second; from alpha 1 it takes 34 updates to reach zero,
		// and OnComplete forces 0 anyway.
		ChangeAlphaValue(tempColor.a - 0.03f);
	}

	void OnComplete(){
		ChangeAlphaValue(0.0f);
	}

	public void ChangeAlphaValue(float changeAlpha){
		Color tempColor = changeAlphaTarget.renderer.material.color;
		tempColor.a = changeAlpha;
		changeAlphaTarget.renderer.material.color = tempColor;
	}
}
