/*
 * Turns the object each physics step to face along its movement, comparing the current position
 * with the one saved the step before. Airplanes and boats face forward along the motion, and
 * anything else faces the opposite way.
 */
using UnityEngine;

public class LookAtMoveDirection_e211 : MonoBehaviour {

	public bool isAirPlane;
	public bool isBoat;
	private Vector3 lastPos;
	public bool isLookAtMoveDirection = true;
	
	// Use this for initialization
	void Awake () {
		lastPos = transform.position;
	}
	
	void Start () {
		
	}
	
	void Update () {
	}
	
	void FixedUpdate () {
		LookAtMoveDirectionCheck();
	}
	
	private void LookAtMoveDirectionCheck()
	{
		// While off, lastPos is not updated.
		if(isLookAtMoveDirection == false)
		{
			return;
		}
		
		if( lastPos - transform.position != Vector3.zero)
		{
			if(isAirPlane == true)
			{
				// Airplanes use their current up axis as the up hint, as boats do.
				transform.rotation = Quaternion.LookRotation(transform.position - lastPos, transform.up );
			}
			else if(isBoat == true)
			{
				transform.rotation = Quaternion.LookRotation(transform.position - lastPos, transform.up );
			}
			else
			{
				transform.rotation = Quaternion.LookRotation(lastPos - transform.position, transform.up );
			}
		}
		
		lastPos = transform.position;
	}
}
