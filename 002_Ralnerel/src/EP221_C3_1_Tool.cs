// A tool of the EP221_C3_1 doctor game: idles on its tray, is caught and dragged, and goes back to its place.
using UnityEngine;

public class EP221_C3_1_Tool : MonoBehaviour {

	public GameObject IdleAction;

	Vector3 vDefaultPosition;
	Transform defaultParent;

	void Awake() {
		vDefaultPosition = transform.position;
		defaultParent = transform.parent;
	}

	public void StartIdleAction() {
		IdleAction.SetActive(true);
	}

	public void StopIdleAction() {
		IdleAction.SetActive(false);
	}

	public void CatchTool(Vector3 touchPosition) {
		StopIdleAction();
	}

	public void GoDefaultPosition() {
		transform.parent = defaultParent;
		transform.position = vDefaultPosition;
	}
}
