using UnityEngine;

public class figure_shake : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ShakePosition(this.gameObject, iTween.Hash("y", 0.03f,"x", 0.03f,"z", 0.03f,"easeType", iTween.EaseType.easeOutCirc, "time", 1.0f, "oncomplete", "FadeOuts"));

	
		// Runs alongside the shake over the same second; when it completes, the object is
		// destroyed.
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0.0f, "time", 1.0f, "easeType", iTween.EaseType.easeInBack, "oncomplete", "EndEffect"));
	}

	void EndEffect() {

		Destroy(this.gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
