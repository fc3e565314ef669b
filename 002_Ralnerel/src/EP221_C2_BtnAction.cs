/*
 * Pulses a button while it is enabled by looping three 0.2 s scale tweens. The first widens x to
 * 1.5x, the second goes to default x with 1.5x y, and the third returns y. Disabling stops the
 * loop and snaps the scale back.
 */
using UnityEngine;
using System.Collections;

public class EP221_C2_BtnAction : MonoBehaviour {
	
	private Vector3 DefaultScale;
	
	// Use this for initialization
	void Awake () {
		DefaultScale = transform.localScale;
	}
	
	void OnEnable(){
		StartCoroutine("IdleAction");
	}
	
	IEnumerator IdleAction(){
		while(true){
			iTween.ScaleTo(gameObject, iTween.Hash("x" , DefaultScale.x * 1.5f , "time" , 0.2f));
			yield return new WaitForSeconds(0.2f);
			iTween.ScaleTo(gameObject, iTween.Hash("scale" , new Vector3(DefaultScale.x,DefaultScale.y * 1.5f, DefaultScale.z) , "time" , 0.2f));
			yield return new WaitForSeconds(0.2f);
			iTween.ScaleTo(gameObject, iTween.Hash("y" , DefaultScale.y , "time" , 0.2f , "easetype" , iTween.EaseType.linear));
			yield return new WaitForSeconds(0.2f);
			// One extra frame passes after the three steps before the cycle repeats.
			yield return null;
		}
	}
	
	void OnDisable(){
		StopCoroutine("IdleAction");
		// The scale is reset because the loop can stop mid-tween and leave the button stretched.
		transform.localScale = DefaultScale;
	}
}
