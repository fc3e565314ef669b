// Switches its camera between perspective and orthographic each time ChangeProjection is set.
using UnityEngine;

public class CameraProjectionChange : MonoBehaviour {

	public bool ChangeProjection;

	void Update() {
		if (ChangeProjection) {
			ChangeProjection = false;
			camera.orthographic = !camera.orthographic;
		}
	}
}
