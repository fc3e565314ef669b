/*
 * Rotates Target by Angle with iTween and can ease it back to where it started. Start saves
 * Target's Euler angles before any tween runs, and StopAction later returns Target to them.
 * ActionStart stops tweens on Target's direct children. It then either adds Angle once with the
 * chosen ease and loop, or, when harfDvi is set, runs Schedule_harfDvi. StopAction ends that
 * coroutine and Target's tween before the return tween starts.
 */
using UnityEngine;
using System.Collections;

public class AngleMotionModule : MonoBehaviour {
	
	public GameObject Target;
	public Vector3 Angle;
	public float time;
	public float delay;
	
	
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;
	
	public bool harfDvi;
	
	
	private Vector3 originAngle;
	
	public bool isStartAction;
	public bool returnOriginAngle = true;
	
	// Use this for initialization
	void Start () {
		originAngle = Target.transform.eulerAngles;
		if(isStartAction){
			ActionStart();
		}
	}
	
	void ActionStart () {
		
		if(Target.transform.childCount > 0){
			foreach (Transform childTransform in Target.transform) {
				iTween.Stop(childTransform.gameObject);
			}
		}
		
		if(harfDvi){
			StartCoroutine(Schedule_harfDvi());
		}else{
	 		iTween.RotateAdd(Target, iTween.Hash("amount", Angle, "time", time, "easeType",easeType, "loopType", loopType));
		}
	}
	
	
	
	IEnumerator Schedule_harfDvi() {
		// Reverses Angle and doubles it. For example, Angle (0, 30, 0) gives (0, -60, 0), which is
		// twice the first step in the opposite direction.
		Vector3 pingPongAngle = new Vector3(Angle.x * 2 * -1, Angle.y * 2 * -1, Angle.z * 2 * -1);
		 iTween.RotateAdd(Target, iTween.Hash("amount", Angle, "time", time, "easeType", iTween.LoopType.pingPong));
		yield return new WaitForSeconds(time);
	 	iTween.RotateAdd(Target, iTween.Hash("amount", pingPongAngle, "time", time, "easeType", easeType, "loopType", iTween.LoopType.pingPong));
	}
	
	
	
	
	
	void StopAction () {
		StopAllCoroutines();
		iTween.Stop(Target);
		if(returnOriginAngle){
			iTween.RotateTo(Target, iTween.Hash ("rotation", originAngle, "time", time, "easeType", easeType));	
		}
	}
	
	void PauseAction () {
		iTween.Pause(gameObject);
	}
	void ResumeAction () {
		iTween.Resume(gameObject);
	}
	
	
	// Update is called once per frame
	void Update () {
	}
}
