/*
 * Keeps the camera behind and above the follow transform. Updates run in LateUpdate so they use
 * follow's position for the current frame. Start selects fixed mode. Rotate mode eases the camera
 * toward a point distanceUp above and distanceAway behind follow.
 */
using UnityEngine;

public class ThirdPersonCamera_Nav_Target : MonoBehaviour {
	
	public float distanceAway;
	public float distanceUp;
	
	public float smooth;
	
	GameObject hovercraft;
	Vector3 targetPosition ;
	public Transform follow;
	
	private bool isRotateCam;
	
	
	void Start () {
		SetCamMode(false);
		
	}
	
	
	void LateUpdate () {
		
		if(GetCamMode()){
			RotateCamMode();
		} else {
			FixedCamMode();
		}
	}
	
	void RotateCamMode(){
		targetPosition = follow.position + Vector3.up* distanceUp - follow.forward * distanceAway;
		
		// Each frame closes Time.deltaTime*smooth of the remaining gap; for example, smooth 5 at
		// 0.02 seconds per frame closes 10%.
		transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * smooth);
		transform.LookAt (follow);
		targetPosition.Normalize();
	}
	
	void FixedCamMode(){
		
		float wantedRotationAngle = follow.eulerAngles.y;
		float wantedHeight = follow.position.y + distanceUp;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, 0);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, Time.deltaTime * smooth);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle,0);
		// The position is rebuilt from follow every frame and pushed distanceAway back along the
		// yaw. Only the height is eased.
		transform.position = follow.position;
		transform.position -= currentRotation * Vector3.forward * distanceAway;
		
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z); //if you don't want consider z
		transform.LookAt (follow);
		
		targetPosition.Normalize();
	}
	
	
	 void SetCamMode(bool b){
		isRotateCam =b; 
	}
	
	 bool GetCamMode(){
		return isRotateCam;
	}
	
	
	
}
