/*
 * Activates ActivateTarget when a touch ends on an object named touchTargetName that is also
 * tagged TouchAble. The ray is cast from targetCam, or from the main camera when targetCam is not
 * set.
 */
using UnityEngine;

public class SimpleTouchActivate : MonoBehaviour {
	
	public Camera targetCam;
	public string touchTargetName;
	public GameObject ActivateTarget;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			// Each frame, only the first touch in the Began or Ended phase is handled; break stops
			// the loop at that touch.
			for(int i =0; i < Input.touchCount; i++){	
				Touch touch = Input.GetTouch(i);

				if (touch.phase == TouchPhase.Began) {
					touchBegan(touch.position);
					break;
				}else if (touch.phase == TouchPhase.Ended) {
					touchRelease(touch.position);
					break;
				}
			}
		}
	}
	
	void touchBegan(Vector3 position){
	}
	
	void touchRelease(Vector3 position){
		GameObject touchedObject = GetTouchObject(position);
		if(touchedObject != null && touchedObject.name.Equals(touchTargetName)){
			ActivateTarget.SetActive(true);
		}	
	}
	
	private GameObject GetTouchObject(Vector3 position) {
        RaycastHit hit;
		
		GameObject result = null;
	
		Camera cam = targetCam;
		// Unity's bool conversion treats an unassigned or destroyed camera as false.
		if(!targetCam){
			cam = Camera.main.camera;
		}
		
		Ray ray = cam.ScreenPointToRay(position);
		
		if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)){
			// Objects without the TouchAble tag return null, even when their name matches
			// touchTargetName.
			if(hit.collider.gameObject.tag.Equals("TouchAble")){
				result = hit.collider.gameObject;
			}
		}
		
		return result;
		
	}
}
