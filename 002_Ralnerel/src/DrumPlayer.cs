/*
 * Turns taps on an object tagged CollisionBox into drum strikes graded by distance from the box
 * center. Each tap is measured, mapped through checkStep to slot 0, 1 or 2, and sent to the hit
 * object as SetIndex followed by ActionStart. Input is ignored until some other object sends
 * ActionStart to this one.
 */
using UnityEngine;

[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/OutDoor/Drum/DrumPlayer")]
public class DrumPlayer : MonoBehaviour {
	
	public Camera cam;
	/// <summary>
	/// Thresholds on the scaled distance; at least three entries are read, in ascending order.
	/// </summary>
	public float[] checkStep;
	
	private bool bMouseDown;
	private bool bActionStart;
	private Vector3 middlePos = Vector3.zero;
	private Vector3 curPos;
	private GameObject hitObj;
	private float distance;
	
	void Start () {
	}
	
	void Update () {
		if(!bActionStart) {
			return;
		}
		
		if (Input.GetMouseButtonDown(0) && CheckProcess() ) {
			bMouseDown = true;
			distance = GetDistance();
			CheckStep(distance);
		} else if(Input.GetMouseButtonUp(0)) {
			bMouseDown = false;
		}
		
		if(bMouseDown) {
		}
	}
	
	bool CheckProcess() {
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if ( Physics.Raycast(ray, out hit, 20) && hit.transform.gameObject.tag=="CollisionBox") {
			curPos =  hit.point;
			hitObj = hit.transform.gameObject;
			
			return true;
		}
		return false;
	}
	
	float GetDistance() {
		// The center is taken from the first box hit and kept, because middlePos stays nonzero
		// after that.
		if(middlePos == Vector3.zero) {
			middlePos.x = hitObj.collider.bounds.center.x;
			middlePos.y = hitObj.collider.bounds.center.y;
			middlePos.z = hitObj.collider.bounds.center.z;
		}
		// Scaled by 100, so a tap 0.3 units from the center gives 30.
		return Vector3.Distance(middlePos, curPos)*100;
	}
	
	/// <summary>
	/// With checkStep {10, 25, 40}, a value of 30 gives slot 2, a value of 5 gives slot 0, and
	/// anything above 40 sends nothing.
	/// </summary>
	void CheckStep(float checkValue) {
		if(checkValue > checkStep[2]) {
		} else if(checkValue > checkStep[1]) {
			hitObj.SendMessage("SetIndex", 2, SendMessageOptions.DontRequireReceiver);
			hitObj.SendMessage("ActionStart", curPos, SendMessageOptions.DontRequireReceiver);
		}
		else if(checkValue > checkStep[0]) {
			hitObj.SendMessage("SetIndex", 1, SendMessageOptions.DontRequireReceiver);
			hitObj.SendMessage("ActionStart", curPos, SendMessageOptions.DontRequireReceiver);
		} else {
			hitObj.SendMessage("SetIndex", 0, SendMessageOptions.DontRequireReceiver);
			hitObj.SendMessage("ActionStart", curPos, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void ActionStart() {
		bActionStart = true;
	}
}
