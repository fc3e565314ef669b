using UnityEngine;

public class DisactivateScript_133 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Freezes the NGUI position tween where it currently is.
	/// </summary>
	void StopScript(){
		GetComponent<TweenPosition>().enabled = false;
	}
}
