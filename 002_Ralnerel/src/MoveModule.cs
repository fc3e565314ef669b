/*
 * Moves MoveTarget to targetPos with iTween using the configured time, ease and loop, after
 * stopping tweens on its direct children. Start stores the world start position so StopAction can
 * cancel the tween and ease back to it. PauseAction and ResumeAction pass through to iTween on
 * MoveTarget.
 */
using UnityEngine;

public class MoveModule : MonoBehaviour {
	
	public GameObject	MoveTarget;
	public Transform	 targetPos;
	public float		time;
	public float		delay;
	 
	
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;
	
	private Vector3		OriginPosition;
	
	public bool isStartAction;
	// Use this for initialization
	void Start () {
		OriginPosition = MoveTarget.transform.position;
		if(isStartAction){
			ActionStart();
		}
	}
	
	void ActionStart () {
		
		// Iterating a Transform visits only its direct children, so deeper descendants keep their
		// tweens.
		if(MoveTarget.transform.childCount > 0){
			foreach (Transform childTransform in MoveTarget.transform) {
				iTween.Stop(childTransform.gameObject);
			}
		}
		
		 iTween.MoveTo(MoveTarget, iTween.Hash("position", targetPos, "time", time, "easeType",easeType, "loopType", loopType));
	}
	
	void StopAction () {
		iTween.Stop(MoveTarget);
		iTween.MoveTo(MoveTarget, iTween.Hash("position", OriginPosition, "time", time, "easeType", easeType));
	}
	
	void PauseAction () {
		iTween.Pause(MoveTarget);
	}
	void ResumeAction () {
		iTween.Resume(MoveTarget);
	}
	
	
	// Update is called once per frame
	void Update () {
	}
}
