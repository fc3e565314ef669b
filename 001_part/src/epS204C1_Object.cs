// A star or snowball of the S204 C1 runner: moves down its lane while moving, is counted once collected.
using UnityEngine;

public class epS204C1_Object : MonoBehaviour {

	public int myNumber;
	public float speed = 10f;
	public float end_Z = 0f;

	bool isMoving = false;
	bool isComplate = false;

	void Update () {
		if (!isMoving) return;
		Vector3 pos = transform.position;
		pos.z += speed * Time.deltaTime;
		transform.position = pos;
		if (pos.z >= end_Z) isMoving = false;
	}

	public void Set_isMoving(bool b) {
		isMoving = b;
	}

	public bool Get_isMoving() {
		return isMoving;
	}

	public void Set_isComplate(bool b) {
		isComplate = b;
	}

	public bool Get_isComplate() {
		return isComplate;
	}

	public void Set_nowPosition(int i) {
		myNumber = i;
	}

	public void Endding() {
		isMoving = false;
		gameObject.SetActive(false);
	}
}
