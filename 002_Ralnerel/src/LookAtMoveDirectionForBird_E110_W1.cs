/*
 * Turns the object each physics step to face the way it moved since the previous step, unless
 * isLookAtMoveDirection is off.
 */
using UnityEngine;

public class LookAtMoveDirectionForBird_E110_W1 : MonoBehaviour {
	private Vector3 lastPos;
	public bool isLookAtMoveDirection = true;
	
	void Awake(){
		lastPos = transform.position;
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void FixedUpdate(){
		LookAtMoveDirectionCheck();
	}
	
	void LookAtMoveDirectionCheck()	{	// Bird에서만
		if (!isLookAtMoveDirection)	
			return;
		// A zero step is skipped so the last heading holds.
		if (transform.position-lastPos != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(transform.position-lastPos,Vector3.up);
		lastPos = transform.position;
	}
}
