// The 116_C1 race's road: its backgrounds run towards the camera and the one that passes behind goes to the far end.
using UnityEngine;

public class BGLoop : MonoBehaviour {

	public Transform[] bgs;
	public float bgLength;
	public float speed;

	bool isLoop;
	int mostFarBGIndex;

	void Awake() {
		for (int i = 0; i < bgs.Length; i++) {
			if (bgs[i].localPosition.z > bgs[mostFarBGIndex].localPosition.z)
				mostFarBGIndex = i;
		}
	}

	void Update() {
		if (!isLoop)
			return;

		for (int i = 0; i < bgs.Length; i++) {
			bgs[i].localPosition -= Vector3.forward * speed * Time.deltaTime;
		}
		for (int i = 0; i < bgs.Length; i++) {
			if (bgs[i].localPosition.z < -bgLength) {
				bgs[i].localPosition = bgs[mostFarBGIndex].localPosition + Vector3.forward * bgLength;
				mostFarBGIndex = i;
			}
		}
	}

	public int GetMostFarBGIndex() {
		return mostFarBGIndex;
	}

	void BGLoopStart() {
		isLoop = true;
	}

	void SetSpeed(float s) {
		speed = s;
	}
}
