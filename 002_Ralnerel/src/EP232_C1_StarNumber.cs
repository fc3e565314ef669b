/*
 * Pulses the object between its starting scale and 1.2 times that scale in an iTween ping-pong
 * loop. Stopping restores the starting scale that Start captured.
 */
using UnityEngine;

public class EP232_C1_StarNumber : MonoBehaviour {

	private Vector3 vDefaultScale;
	public float fScale_Time = 0.5f;

	// Use this for initialization
	void Start () {
		vDefaultScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PingPongScale() {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", vDefaultScale * 1.2f, "time", fScale_Time, "looptype", iTween.LoopType.pingPong ));
	}

	public void StopPingPongScale() {
		iTween.Stop( gameObject );

		transform.localScale = vDefaultScale;
	}
}
