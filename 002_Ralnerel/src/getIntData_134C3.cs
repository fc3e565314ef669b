/*
 * Shows one saved variant in each of six object groups. The integer stored in PlayerPrefs under
 * the matching dataName key picks which element is activated at start, and ActionStart deactivates
 * the same element.
 */
using UnityEngine;

public class getIntData_134C3 : MonoBehaviour {
	public GameObject[] item0;
	public GameObject[] item1;
	public GameObject[] item2;
	public GameObject[] item3;
	public GameObject[] item4;
	public GameObject[] item5;

	public string[] dataName;
	
	// Use this for initialization
	void Start () {
		// Empty groups are skipped. A non-empty group k needs dataName[k], and a missing key reads
		// as 0, which selects the first element.
		if(item0.Length != 0) {
			item0[PlayerPrefs.GetInt(dataName[0])].SetActive(true);	
		}
		if(item1.Length != 0) {
			item1[PlayerPrefs.GetInt(dataName[1])].SetActive(true);	
		}
		if(item2.Length != 0) {
			item2[PlayerPrefs.GetInt(dataName[2])].SetActive(true);	
		}
		if(item3.Length != 0) {
			item3[PlayerPrefs.GetInt(dataName[3])].SetActive(true);	
		}
		if(item4.Length != 0) {
			item4[PlayerPrefs.GetInt(dataName[4])].SetActive(true);	
		}
		if(item5.Length != 0) {
			item5[PlayerPrefs.GetInt(dataName[5])].SetActive(true);	
		}
	}
	
	/// <summary>
	/// The index is read again here, so a value saved after Start would hide a different element.
	/// </summary>
	private void ActionStart() {
		if(item0.Length != 0) {
			item0[PlayerPrefs.GetInt(dataName[0])].SetActive(false);	
		}
		if(item1.Length != 0) {
			item1[PlayerPrefs.GetInt(dataName[1])].SetActive(false);	
		}
		if(item2.Length != 0) {
			item2[PlayerPrefs.GetInt(dataName[2])].SetActive(false);	
		}
		if(item3.Length != 0) {
			item3[PlayerPrefs.GetInt(dataName[3])].SetActive(false);	
		}
		if(item4.Length != 0) {
			item4[PlayerPrefs.GetInt(dataName[4])].SetActive(false);	
		}
		if(item5.Length != 0) {
			item5[PlayerPrefs.GetInt(dataName[5])].SetActive(false);	
		}
	}
}
