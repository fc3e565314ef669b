/*
 * Plays a two-stage effect driven by iTween oncomplete callbacks, which iTween invokes by method
 * name. The object springs to 0.04 scale over 0.5 s, FadeOuts then fades its alpha to zero, and
 * EndEffect destroys it.
 */
using UnityEngine;

public class itween_spring : MonoBehaviour {




	// Use this for initialization
	void Start () 
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash("y", 0.04f, "x", 0.04f, "z", 0.04f, "easeType", iTween.EaseType.spring, "time", 0.5f, "oncomplete", "FadeOuts"));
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
