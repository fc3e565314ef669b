/*
 * Shows FreshNature and flips the active state of every leaf object under each ChangeObj entry.
 * Objects with children are only recursed into, never toggled.
 */
using UnityEngine;

public class ep219_c3_2_ChangeMapScript : MonoBehaviour {

	public GameObject FreshNature;
	public GameObject[] ChangeObj;

	public void ChangeMap() {
		FreshNature.SetActive(true);
		for(int n=0 ; n<ChangeObj.Length ; n++ ) {
			FindChildAndChangeMap(ChangeObj[n].gameObject);
		}
	}

	void FindChildAndChangeMap(GameObject parentObj) {
		if(parentObj.transform.childCount > 0) {
			for(int n=0 ; n<parentObj.transform.childCount; n++ ) {
				FindChildAndChangeMap(parentObj.transform.GetChild(n).gameObject);
			}
		}else {
			parentObj.SetActive(!(parentObj.activeSelf));
		}
	}
}
