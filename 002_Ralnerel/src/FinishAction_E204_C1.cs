using UnityEngine;

public class FinishAction_E204_C1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Finish(){
		Debug.Log ("Finish Action");
		// Sinks to y -0.1 over 2 seconds after a 1.5 second delay, then deactivates through
		// unActivate.
		iTween.MoveTo(this.gameObject, iTween.Hash("x",this.transform.position.x,"y",-0.1f,"z",this.transform.position.z,"time",2,"delay", 1.5f,"looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeInSine, "oncomplete","unActivate"));
	}

	void unActivate(){
		this.gameObject.SetActive (false);
	}
}
