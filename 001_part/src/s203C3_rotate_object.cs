/*
 * Spins this object around its z axis by speed_rotation degrees per second until StopRotation is
 * called; there is no way to restart it.
 */
using UnityEngine;

public class s203C3_rotate_object : MonoBehaviour {

	public float speed_rotation = 1.0f;
	private Transform myTransform;
	
	private bool bActionStart = true;
	
	public string axis;
	
	void Start () {
		myTransform = gameObject.transform;
	}

	void Update () {
		if (!bActionStart)
			return;
	
		// For example, a speed of 90 with a frame time of 0.02 s adds 1.8 degrees this frame.
		float z = myTransform.rotation.eulerAngles.z + Time.deltaTime * speed_rotation;
		Quaternion rot = myTransform.rotation;
		Vector3 vec = rot.eulerAngles;
		vec.z = z;
		
		rot.eulerAngles = vec;
		myTransform.rotation = rot;
	}
	
	public void StopRotation() {
		bActionStart = false;
	}
	
	void Main () {
	
	}
}
