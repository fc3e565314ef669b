// A bead of the 128_c1_2 sorting game: knows whether it lies in a box and whether that box is its own colour's.
using UnityEngine;

public class BeadController_128_c1_2 : MonoBehaviour {

	public GameObject rightBox;
	public GameObject tail;
	public bool bTriggerEnter;
	public bool isRightAnswer;

	Vector3 originPos;

	void Start() {
		originPos = transform.position;
	}

	void OnTriggerEnter(Collider coll) {
		if (coll.gameObject.CompareTag("CollisionBox")) {
			bTriggerEnter = true;
			isRightAnswer = coll.gameObject == rightBox;
		}
	}

	void OnTriggerExit(Collider coll) {
		if (coll.gameObject.CompareTag("CollisionBox")) {
			bTriggerEnter = false;
			isRightAnswer = false;
		}
	}

	void ShowTail() {
		tail.SetActive(true);
	}

	void Catch() {
		tail.SetActive(false);
	}

	void MoveSuccess() {
		transform.position = rightBox.transform.position;
	}

	void MoveFail() {
		transform.position = originPos;
		bTriggerEnter = false;
		isRightAnswer = false;
	}
}
