/*
 * Springs the object's x and z scale to 0.05 over 3.5 s while leaving y unchanged. FadeOuts then
 * fades it out over 0.5 s, and EndEffect destroys it.
 */
using UnityEngine;

public class itween_txt : MonoBehaviour {
	
	
	
	
	
	
	
	// Use this for initialization
	void Start () {
		
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.05f, "z", 0.05f, "easeType", iTween.EaseType.spring, "time", 3.5f, "oncomplete", "FadeOuts"));
		
		
	}
	void FadeOuts(){

		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "easeType", iTween.EaseType.easeInBack,"oncomplete","EndEffect"));
	}

		void EndEffect() {
			Destroy(this.gameObject);
		}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
