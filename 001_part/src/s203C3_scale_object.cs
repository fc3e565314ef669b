/*
 * Makes this object pulse in scale. Start records the base scale and a peak of base times scale,
 * so 1.1 on (2, 2, 2) gives (2.2, 2.2, 2.2). Update starts a 0.5 second tween whenever a flag is
 * set. The tween's completion callback sets the opposite flag, so zoom in and out alternate
 * indefinitely, or stop after one zoom-out when bPlayOnce is set.
 */
using UnityEngine;

public class s203C3_scale_object : MonoBehaviour {

	public float playTime = 1.0f;
	public float scale = 1.1f;
	
	public bool bPlayOnce = false;
	
	private Vector3 value_MinScale;
	private Vector3 value_MaxScale;
	private GameObject myGameObject;
	
	public bool bZoomIn;
	public bool bZoomOut;
	
	void Start () {
		myGameObject = gameObject;
		value_MinScale = myGameObject.transform.localScale;
		value_MaxScale = value_MinScale * scale;
	}

	void Update () {
		if (bZoomIn) {
			// The flag is cleared before the tween starts, so each request launches only one
			// tween.
			bZoomIn = false;
			iTween.ScaleTo(myGameObject, iTween.Hash("scale", value_MaxScale, "time", 0.5f, "oncomplete", "ZoomInComplete", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.easeInSine));
		}
		
		if (bZoomOut) {
			bZoomOut = false;
			iTween.ScaleTo(myGameObject, iTween.Hash("scale", value_MinScale, "time", 0.5f, "oncomplete", "ZoomOutComplete", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.easeInSine));
		}
	}
	
	public void ZoomInComplete() {
		bZoomIn = false;
		bZoomOut = true;
	}
	
	public void ZoomOutComplete() {
		if (bPlayOnce) {
			bZoomIn = false;
			bZoomOut = false;
		}
		else {
			bZoomIn = true;
			bZoomOut = false;
		}
	}
	
	public void StartZoomInMood() {
		bZoomIn = true;
		bZoomOut = false;
	}
	
	public void StartZoomOutMood() {
		bZoomIn = false;
		bZoomOut = true;	
	}
	
	public void Stop() {
		bZoomIn = false;
		// Cancels running tweens on this object and snaps it back to the base scale recorded in
		// Start.
		bZoomOut = false;
		
		iTween.Stop(this.gameObject);
		
		myGameObject.transform.localScale = value_MinScale;
	}
	
	void Main () {
	
	}
}
