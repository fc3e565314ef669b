/*
 * Makes this camera follow a target's x and z while keeping the camera's starting height.
 * SetCameraDistance can also push the target forward along z in steps until it reaches a limit.
 * Update does this only while following is enabled.
 */
using UnityEngine;

[System.Serializable]
public class FollowTarget_Camera_s210C1 : MonoBehaviour {
	
	public Transform target;
	public bool bDistanceMode;
	
	private Transform myTransform;              // this transform
	private Vector3 tempPos;
	private float camHeight;
	private bool bStart;
	
	private float distance;
	private float limitTargetPos;
	private float movingTime;
	private float temp;
	
	public FollowTarget_Camera_s210C1() {
		movingTime = 1.0f;
	}
	
	public virtual void Awake () {
		myTransform = this.gameObject.transform;
		camHeight = this.gameObject.transform.position.y;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(bStart) {
			if(bDistanceMode) {
				// Each frame the target moves distance/50 along z. With the target at z 5 and
				// add_distance 10, the limit is 15 and each step is 0.2.
				float targetPos = target.position.z + (distance/50);
				
				target.position = new Vector3(target.position.x, target.position.y, targetPos);
				Debug.Log(" z : " + tempPos.z + ", limitTargetPos : " + limitTargetPos);
				// tempPos still holds last frame's target position here. Once it reaches the
				// limit, the target is snapped to it and distance mode ends.
				if(!(tempPos.z < limitTargetPos)){
					bDistanceMode = false;
					target.position = new Vector3(target.position.x, target.position.y, limitTargetPos);
				}
			}
			tempPos = target.position;
			tempPos.y = camHeight;
			myTransform.transform.position = tempPos;
		}
	}
	
	public virtual void SetFollow ( bool bFollow  ) {
		bStart = bFollow ;
	}
	public virtual void EnableFollow () {
		bStart = true ;
	}
	public virtual void DisableFollow () {
		bStart = false ;
	}
	
	public virtual void SetCameraDistance ( float add_distance  ) {
		bDistanceMode = true;
		distance = add_distance;
		limitTargetPos = target.transform.position.z + add_distance;
	}
	
	public virtual void UpdateDistance () {
	}
	
	public virtual void UpdateComplete () {
		bDistanceMode = false;
	}
	
	public virtual void Main(){}
}
