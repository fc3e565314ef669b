/*
 * Applies an iTween punch rotation of Angle to punchTargets, using time, delay and loopType. It
 * runs from Start when isStartAction is set, or through ActionStart, and stops tweens on direct
 * children first. StopAction, PauseAction and ResumeAction pass through to iTween on punchTargets.
 */
using UnityEngine;

public class PunchRotModule : MonoBehaviour {
	
	public GameObject punchTargets;
	public Vector3 Angle;
	public float time;
	public float delay;
	
	
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;
	
	private Vector3		OriginPosition;
	
	public bool isStartAction;
	
	// Use this for initialization
	void Start () {
		if(isStartAction){
			ActionStart();
		}
	}
	
	void ActionStart () {
		
		if(punchTargets.transform.childCount > 0){
			foreach (Transform childTransform in punchTargets.transform) {
				iTween.Stop(childTransform.gameObject);
			}
		}
		
	 	iTween.PunchRotation(punchTargets, iTween.Hash("amount", Angle, "time", time, "delay", delay, "loopType", loopType));
	}
	
	void StopAction () {
		iTween.Stop(punchTargets);
	}
	
	void PauseAction () {
		iTween.Pause(punchTargets);
	}
	void ResumeAction () {
		iTween.Resume(punchTargets);
	}
	
	
	// Update is called once per frame
	void Update () {
	}
}
