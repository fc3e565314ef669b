/*
 * Moves the object by amount with iTween.MoveBy after startDelay, starting by itself when isStart
 * is set; ActionStart restarts any running tween and pending delay, and ActionStop cancels both.
 */
using UnityEngine;
using System.Collections;

public class MoveByModule : MonoBehaviour {


	public Vector3 amount;
	public float speed;
	public iTween.EaseType easeType;
	public iTween.LoopType loopType;
	public Space space;
	public bool isLocal;

	public float startDelay;

	public bool isStart;

	void Start () {

		if(isStart == true) {
		
			ActionStart();
		}
	}


	void ActionStart() {

		iTween.Stop(this.gameObject);

		// Stopping by name first means a second call resets the delay instead of queuing another
		// move.
		StopCoroutine("Scheduler_moveStart");
		StartCoroutine("Scheduler_moveStart");
	}


	void ActionStop() {

		iTween.Stop(this.gameObject);
		
		StopCoroutine("Scheduler_moveStart");		
	}


	IEnumerator Scheduler_moveStart() {

		
		yield return new WaitForSeconds(startDelay);
		
		iTween.MoveBy(this.gameObject,
		              iTween.Hash("amount", amount, "speed", speed, "easeType", easeType, "looptype", loopType, "space", space, "isLocal", isLocal));
	}
}
