using UnityEngine;

/// <summary>
/// Forwards press and release to a maraca: a press over an object tagged CollisionBox sends it
/// ActionStart, and releasing the button sends ActionStop to the last object pressed. Input is
/// ignored until this component receives ActionStart.
/// </summary>
[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/OutDoor/Drum/MaracasPlayer")]
public class MaracasPlayer : MonoBehaviour {
	
	public Camera cam;
	
	private bool bMouseDown;
	private Vector3 curPos;
	private Vector3 prePos;
	private GameObject curHitObj;
	
	private bool bActionStart;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(!bActionStart) {
			return;
		}
		
		// A press that misses the box sets nothing and sends nothing.
		if (Input.GetMouseButtonDown(0) && CheckProcess() ) {  // mousedown
			bMouseDown = true;
			
			if(curHitObj != null)
				curHitObj.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		} else if(Input.GetMouseButtonUp(0)) {  // mouseup
			bMouseDown = false;
			
			// The release goes to the last object hit, even if the pointer has moved off it.
			if(curHitObj != null)
				curHitObj.SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
		}
		
		if(bMouseDown) {
			prePos = curPos;
		}
	}
	
	bool CheckProcess() {
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		// Only hits within 20 units count.
		if ( Physics.Raycast(ray, out hit, 20) && hit.transform.gameObject.tag=="CollisionBox") {
			curHitObj = hit.transform.gameObject;
			curPos = hit.transform.position;
			
			return true;
		}
		
		return false;
	}
	
	void ActionStart() {
		bActionStart = true;
	}
}
