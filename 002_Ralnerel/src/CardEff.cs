using UnityEngine;

/// <summary>
/// Pulses x and z between the current scale and 0.55 every 0.5 seconds, forever.
/// </summary>
public class CardEff : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo( gameObject, iTween.Hash(
			"x", 0.55f,
			"z", 0.55f,
			"time", 0.5f,
			"delay", 0,
			"looptype", iTween.LoopType.pingPong,
			"easetype", iTween.EaseType.linear
		));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
