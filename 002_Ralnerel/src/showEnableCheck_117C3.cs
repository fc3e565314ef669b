/*
 * Activates showObj on a ShowObject message unless ShowDisable has switched that off; ShowEnable
 * switches it back on.
 */
using UnityEngine;

public class showEnableCheck_117C3 : MonoBehaviour {

	public GameObject showObj;	

	private bool bShow = true;

	void Start() {
	
	}

	void Update() {
	
	}

	void ShowObject() {
		if(bShow) {
			showObj.SetActive(true);
		}
	}

	void ShowDisable() {
		bShow = false;
	}

	void ShowEnable() {
		bShow = true;
	}
}
