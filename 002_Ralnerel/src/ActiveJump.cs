/*
 * Plays a three-step jump on the ActorChar attached to this object. After a delay it fires the
 * start action. Then, each frame the actor reports idle, it fires the idle action until idleCount
 * runs out, and finally the end action. With idleCount 2, that is start, idle, idle, end.
 */
using UnityEngine;
using System.Collections;

public class ActiveJump : MonoBehaviour {
	
	/// <summary>
	/// Set only once the start action has had 0.2 s to begin; while false, Update ignores the
	/// actor's idle state.
	/// </summary>
	private bool isActive;
	private int idleJumpCount;

	public int startIndex = 155;
	public int idleIndex = 156;
	public int endIndex = 157;
	public int idleCount = 2;

	void Start () {
		isActive = false;
	}
	
	void Update () {
		if(isActive && GetComponent<ActorChar>().isIdle){
			if(idleJumpCount > 0){
				Debug.Log(name + " Idle JumpCount = " + idleJumpCount);
				GetComponent<ActorChar>().Action(idleIndex, false, null);
				idleJumpCount--;
			}
			else{
				Debug.Log(name + " End JumpCount = " + idleJumpCount);
				GetComponent<ActorChar>().Action(endIndex, false, null);
				isActive = false;
			}
		}
	}

	void ActionStart (float delay) {
		StartCoroutine(JumpStart(delay));
	}

	IEnumerator JumpStart (float delay) {
		yield return new WaitForSeconds(delay);
		Debug.Log(name + " JumpStart~~");
		idleJumpCount = idleCount;
		GetComponent<ActorChar>().Action(startIndex, false, null);
		// Waiting 0.2 s before enabling means Update does not start counting idle jumps in the
		// frames right after the start action is issued.
		yield return new WaitForSeconds(0.2f);
		isActive = true;
	}
}
