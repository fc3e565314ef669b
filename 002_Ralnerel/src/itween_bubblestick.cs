using UnityEngine;

public class itween_bubblestick : MonoBehaviour {
	
	
	
	
	
	
	
	// Use this for initialization
	void Start () {
		// Scale and fade start together, and both last half a second.
		iTween.ScaleTo(this.gameObject, iTween.Hash("y", 0.04f,"x", 0.04f,"z", 0.04f,"easeType", iTween.EaseType.easeOutCirc, "time", 0.5f, "oncomplete", "FadeOuts"));
	
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.5f, "easeType", iTween.EaseType.easeInBack));
	
		
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
