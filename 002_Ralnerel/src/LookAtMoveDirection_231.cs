/*
 * In each physics step, rotates the object to face the direction it moved since the previous step,
 * as long as isLookAtMoveDirection is set.
 */
using UnityEngine;

public class LookAtMoveDirection_231 : MonoBehaviour {

	Vector3 lastPos;
	public bool isLookAtMoveDirection = true;

	// Use this for initialization
	void Awake () {
		lastPos = transform.position;
	}
	
	void Start () {
	
	}

	void Update () {
	
	}

	void FixedUpdate()
	{
		LookAtMoveDirectionCheck();
	}

	void LookAtMoveDirectionCheck()
	{
		if (!isLookAtMoveDirection)
			return;

		// A step without movement is skipped because it has no direction to look along.
		if ((transform.position - lastPos) != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(transform.position - lastPos);
		}
		lastPos = transform.position;
	}
}
