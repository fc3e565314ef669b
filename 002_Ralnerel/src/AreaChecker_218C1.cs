// The 218C1 game's backpack area: knows whether the dragged item is over the bag, opens it then, and closes it again.
using UnityEngine;

public class AreaChecker_218C1 : MonoBehaviour {

	public bool isInBound;
	public GameObject Action_Open;
	public GameObject Action_CurrectClose;

	void OnTriggerEnter(Collider coll) {
		isInBound = true;
		Action_Open.SetActive(true);
	}

	void OnTriggerExit(Collider coll) {
		isInBound = false;
	}

	void CurrectCloseAction() {
		Action_Open.SetActive(false);
		Action_CurrectClose.SetActive(true);
	}

	void Close_action() {
		Action_Open.SetActive(false);
	}
}
