/*
 * Pulses the object's scale toward toScale and back while a collider is inside the trigger, unless
 * isActionStop is set.
 */
using UnityEngine;

public class TriggerScaler : MonoBehaviour {

	public Vector3 originScale;
	public Vector3 toScale;
	public bool isActionStop;
	void OnTriggerEnter (Collider coll) {
		if(!isActionStop)
		{
			iTween.ScaleTo(this.gameObject,iTween.Hash(
				"scale",toScale,
				"time",0.2f,
				"delay",0f,
				"looptype",iTween.LoopType.pingPong,
			    "easetype",iTween.EaseType.easeInOutSine,
			    "isLocal",true));

			Debug.Log("Trigger Enter");
		}
	}
	
	void OnTriggerExit(Collider coll){
		ActionStop();
	}
	
	void ActionStop(){
		Debug.Log("Stop");
		iTween.Stop(this.gameObject);
		// Stopping the pingPong tween leaves the scale mid-pulse, so it is reset to originScale.
		this.gameObject.transform.localScale = originScale;
	}
}
