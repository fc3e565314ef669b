/*
 * Moves MoveTarget by the offset targetPos after delay seconds using iTween's MoveBy, with isLocal
 * and space, and can return it on StopAction. Start records the start position in the same space
 * (local or world) that StopAction tweens in. ActionStart stops tweens on direct children, then
 * runs the delayed move in a coroutine.
 */
using UnityEngine;
using System.Collections;

public class myMoveModule : MonoBehaviour {
	
	public GameObject	MoveTarget;
	/// <summary>
	/// Used as an offset amount for MoveBy, not as an absolute position.
	/// </summary>
	public Vector3	 targetPos;
	public float		time;
	public float		delay;
	
	
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;
	
	private Vector3		OriginPosition;
	
	public bool 		isLocal;
	public bool isStartAction;
	public Space space;
	
	// Use this for initialization
	void Start () {
		// Local position when isLocal is set, otherwise world position, matching StopAction.
		OriginPosition = isLocal ? MoveTarget.transform.localPosition : MoveTarget.transform.position;
		if(isStartAction){
			ActionStart();
		}
	}
	
	void ActionStart () {
		if(MoveTarget.transform.childCount > 0){
			foreach (Transform childTransform in MoveTarget.transform) {
				iTween.Stop(childTransform.gameObject);
			}
		}
		
		StartCoroutine(MoveAction());
	}
	
	IEnumerator MoveAction(){
		// The delay is waited here in the coroutine rather than passed to iTween.
		yield return new WaitForSeconds(delay);
        iTween.MoveBy(MoveTarget, iTween.Hash("amount", targetPos, "time", time, "easeType", easeType, "loopType", loopType, "isLocal", isLocal, "space", space));
    }
	
	void StopAction () {
		iTween.Stop(MoveTarget);
		// Returns to the position saved in Start, in local space when isLocal is set, so the
		// return point matches how the start was recorded.
		iTween.MoveTo(MoveTarget, iTween.Hash("position", OriginPosition, "time", time, "easeType", easeType, "isLocal", isLocal));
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
