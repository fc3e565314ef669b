/*
 * Loops up to four separate effects while enabled: a vertical squash of scaleObj, a fade of
 * alphaObj, blinking activeObj, and a swinging leaf. The scale and leaf loops chain iTween
 * "oncomplete" calls on this GameObject. The fade and blink loops are coroutines that start a new
 * copy of themselves at the end of each cycle. OnDisable stops the tweens and puts the scale and
 * the leaf rotation back to their neutral values.
 */
using UnityEngine;
using System.Collections;

public class BackgroundMotionS2 : MonoBehaviour {

	public GameObject scaleObj;
	public GameObject alphaObj;
	public GameObject activeObj;
	public GameObject leafObj;

	[SerializeField] float scaleMotionTime = 0.5f;
	[SerializeField] float downScaleRatio = 0.95f;
	[SerializeField] float alphaMotionTime = 0.5f;
	[SerializeField] float alphaDelayTime = 0.5f;
	[SerializeField] float onOffMotionTime = 0.7f;

	[SerializeField] float scaleDelayTime = 0.0f;
	[SerializeField] iTween.EaseType scaleType;
	[SerializeField] iTween.EaseType alphaType;

	[SerializeField] float leftAngle = 4.0f;
	[SerializeField] float rightAngle = 14.0f;

	void OnEnable(){
		StartMotion ();
	}

	void OnDisable(){
		if (scaleObj != null) {
			iTween.Stop (scaleObj);
			// Resets to one, not to a stored value, so a scaleObj that rests at another scale ends
			// at one after disabling.
			scaleObj.transform.localScale = Vector3.one;
		}

		if (alphaObj != null) {
			iTween.Stop(alphaObj);
		}

		if (activeObj != null) {
			iTween.Stop (activeObj);
		}
		
		if (leafObj != null) {
			iTween.Stop (leafObj);
			leafObj.transform.localRotation = Quaternion.Euler (Vector3.zero);
		}
	}

	void StartMotion(){
		if (scaleObj != null) {
			ScaleDownMotion ();
		}

		if (alphaObj != null) {
			StartCoroutine (StartTweenAlpha ());
		}

		if (activeObj != null) {
			StartCoroutine (LoopOnOffCoroutine ());
		}

		if (leafObj != null) {
			LeafOriginRotate ();
		}
	}

	void ScaleDownMotion(){
		// Each leg first waits scaleDelayTime, then tweens only the y scale; a ratio of 0.95
		// shrinks the object by 5% and back.
		iTween.ScaleTo (scaleObj, iTween.Hash (
			"y", downScaleRatio, 
			"time", scaleMotionTime,
			"delay", scaleDelayTime,
			"easetype", scaleType,
			"oncomplete", "ScaleUpMotion",
			"oncompletetarget", gameObject
		));
	}

	void ScaleUpMotion(){
		iTween.ScaleTo (scaleObj, iTween.Hash (
			"y", 1.0f,
			"delay", scaleDelayTime,
			"time", scaleMotionTime,
			"easetype", scaleType,
			"oncomplete", "ScaleDownMotion",
			"oncompletetarget", gameObject
		));	
	}

	IEnumerator StartTweenAlpha(){
		TweenAlpha.Begin (alphaObj.gameObject, alphaMotionTime, 0.0f);
    	// One cycle lasts twice alphaMotionTime plus alphaDelayTime; with the defaults a full
    	// fade-out and fade-in takes 2 s.
    	yield return new WaitForSeconds (alphaMotionTime + alphaDelayTime);

		TweenAlpha.Begin (alphaObj.gameObject, alphaMotionTime, 1.0f);
        yield return new WaitForSeconds (alphaMotionTime + alphaDelayTime);

        StartCoroutine (StartTweenAlpha ());
	}

	IEnumerator LoopOnOffCoroutine() {
		activeObj.SetActive(false);
        yield return new WaitForSeconds(onOffMotionTime);

		activeObj.SetActive(true);
        yield return new WaitForSeconds(onOffMotionTime);

        StartCoroutine(LoopOnOffCoroutine());
	}

	void LeafOriginRotate(){
		LeftRotateMotion();
	}

	void LeftRotateMotion(){
		iTween.RotateTo (leafObj, iTween.Hash(
			"z", leftAngle,
			"time", 2.0f,
			"easetype", iTween.EaseType.easeInOutQuad,
			"looptype", iTween.LoopType.pingPong,
			"oncompleteparams", leafObj, 
			"oncomplete", "RightRotateMotion",
			"oncompletetarget", gameObject
		));
	}

	/// <summary>
	/// Rotates to rightAngle over a fixed 2 s and then hands back to LeftRotateMotion, so the leaf
	/// keeps alternating between the two angles.
	/// </summary>
	void RightRotateMotion(GameObject leafObj){
		Hashtable ht = new Hashtable ();
		ht.Add ("z", rightAngle);
		ht.Add ("time", 2.0f);
		ht.Add ("easetype", iTween.EaseType.easeInOutQuad);
		ht.Add ("oncompletetarget", gameObject);
		ht.Add ("oncomplete", "LeftRotateMotion");
		ht.Add ("oncompleteparams", leafObj);

		iTween.RotateTo (leafObj, ht);
	}
}
