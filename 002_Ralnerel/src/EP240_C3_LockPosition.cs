using UnityEngine;

/// <summary>
/// Pins the object to its starting local position every frame, overriding any parent animation or
/// tween that moves it.
/// </summary>
public class EP240_C3_LockPosition : MonoBehaviour {

	private Vector3 vLocalLockPosition = Vector3.zero;
	
	// Use this for initialization
	void Start () {
		vLocalLockPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = vLocalLockPosition;
	}
}
