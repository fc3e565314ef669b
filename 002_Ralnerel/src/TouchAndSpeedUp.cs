/*
 * Adds 0.5 to loopBackground.speed each time a press starting on the object named TouchArea is
 * released. The limit is checked before adding, so from 1.0 with a maximum of 6.0 it stops after
 * ten taps at exactly 6.0.
 */
using UnityEngine;

public class TouchAndSpeedUp : MonoBehaviour {

	public Camera mainCamera;
	private GameObject touchTarget;
	
	public LoopBackgrounds loopBackground;
	public float defaultSpeed = 1.0f;
	public float maxSpeed = 6.0f;

	// Use this for initialization
	void Start () {
		loopBackground.speed = defaultSpeed;
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			touchTarget = GetTouchObject();
		}
		
		if(Input.GetMouseButtonUp(0) && touchTarget != null && loopBackground.speed < maxSpeed){
			if(touchTarget.name.Equals("TouchArea")) {
				loopBackground.speed += 0.5f;
				Debug.Log("Touch : " + touchTarget.name);
			}
			touchTarget = null;
		} 
	}


	GameObject GetTouchObject(){
		RaycastHit hit;
		GameObject target = null;
		Ray ray = mainCamera.ScreenPointToRay(Input.mousePosition); 
		if (Physics.Raycast (ray.origin, ray.direction * 10, out hit)) {
			target = hit.collider.gameObject;
		}
		return target;
	} 
}
