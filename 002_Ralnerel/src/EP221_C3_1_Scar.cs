// A sore spot of the EP221_C3_1 doctor game: the right tool touching it cures it and counts the cure.
using UnityEngine;

public class EP221_C3_1_Scar : MonoBehaviour {

	public EP221_C3_1_GameManager GameManager;
	public GameObject CureTool;
	public GameObject CureObj;

	void OnTriggerEnter(Collider coll) {
		if (coll.gameObject == CureTool) {
			Cure();
		}
	}

	public void Cure() {
		CureObj.SetActive(true);
		gameObject.SetActive(false);
		GameManager.SetCureCount(1);
	}
}
