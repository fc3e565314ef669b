/*
 * Makes an object pulse: StartScale ping-pongs its scale between the current value and
 * DefaultScale times fMaxScaleRate (e.g. 1.2) over fScaleTime seconds each way, and StopScale
 * halts that and snaps back to the scale captured in Start.
 */
using UnityEngine;

public class EP002_C1_ScaleSchedule : MonoBehaviour {

	public Vector3 DefaultScale;
	public float fMaxScaleRate = 1.2f;
	public float fScaleTime = 1.0f;

	// Use this for initialization
	void Start () {
		DefaultScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartScale(){

		iTween.Stop(this.gameObject);
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", DefaultScale * fMaxScaleRate, 
		                                            "time", fScaleTime,
		                                            "looptype", iTween.LoopType.pingPong,
		                                            "easetype",iTween.EaseType.linear));
	}

	public void StopScale(){

		// Stopping first keeps a running tween from overwriting the restored scale.
		iTween.Stop(this.gameObject);
		transform.localScale = DefaultScale;
	}
}
