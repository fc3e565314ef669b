/*
 * Shows or hides one saved choice per slot. For each of the fourteen item arrays that is not
 * empty, the integer stored in PlayerPrefs under the matching dataName entry picks which element
 * to use: OnEnable activates it and ActionStart deactivates it. ActionStop deletes every key
 * listed in deleteKeyName.
 */
using UnityEngine;

public class getIntData_138C2 : MonoBehaviour {

	public GameObject[] item1;
	public GameObject[] item2;
	public GameObject[] item3;
	public GameObject[] item4;
	public GameObject[] item5;
	public GameObject[] item6;
	public GameObject[] item7;
	public GameObject[] item8;
	public GameObject[] item9;
	public GameObject[] item10;
	public GameObject[] item11;
	public GameObject[] item12;
	public GameObject[] item13;
	public GameObject[] item14;
	
	/// <summary>
	/// Slot k reads dataName[k-1], so a filled item14 needs fourteen names, and each stored value
	/// must be a valid index into its slot's array.
	/// </summary>
	public string[] dataName;
	public string[] deleteKeyName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}	
	void OnEnable () {
		if (item1.Length != 0) {
			// A missing key makes PlayerPrefs.GetInt return 0, so with no saved choice the first
			// element is shown.
			item1[PlayerPrefs.GetInt(dataName[0])].SetActive(true);
			}
		if (item2.Length != 0) {
			item2[PlayerPrefs.GetInt(dataName[1])].SetActive(true);
		}
		if (item3.Length != 0) {
			item3[PlayerPrefs.GetInt(dataName[2])].SetActive(true);
		}
		if (item4.Length != 0) {
			item4[PlayerPrefs.GetInt(dataName[3])].SetActive(true);
		}
		if (item5.Length != 0) {
			item5[PlayerPrefs.GetInt(dataName[4])].SetActive(true);
		}
		if (item6.Length != 0) {
			item6[PlayerPrefs.GetInt(dataName[5])].SetActive(true);
		}
		if (item7.Length != 0) {
			item7[PlayerPrefs.GetInt(dataName[6])].SetActive(true);
		}
		if (item8.Length != 0) {
			item8[PlayerPrefs.GetInt(dataName[7])].SetActive(true);
		}
		if (item9.Length != 0) {
			item9[PlayerPrefs.GetInt(dataName[8])].SetActive(true);
		}
		if (item10.Length != 0) {
			item10[PlayerPrefs.GetInt(dataName[9])].SetActive(true);
		}
		if (item11.Length != 0) {
			item11[PlayerPrefs.GetInt(dataName[10])].SetActive(true);
		}
		if (item12.Length != 0) {
			item12[PlayerPrefs.GetInt(dataName[11])].SetActive(true);
		}
		if (item13.Length != 0) {
			item13[PlayerPrefs.GetInt(dataName[12])].SetActive(true);
		}
		if (item14.Length != 0) {
			item14[PlayerPrefs.GetInt(dataName[13])].SetActive(true);
		}
	}
	
	void ActionStart()
	{
		if (item1.Length != 0) {
			// Hides the element OnEnable showed only while the stored value is unchanged; if the
			// key was deleted in between, element 0 is hidden instead.
			item1[PlayerPrefs.GetInt(dataName[0])].SetActive(false);
		}
		if (item2.Length != 0) {
			item2[PlayerPrefs.GetInt(dataName[1])].SetActive(false);
		}
		if (item3.Length != 0) {
			item3[PlayerPrefs.GetInt(dataName[2])].SetActive(false);
		}
		if (item4.Length != 0) {
			item4[PlayerPrefs.GetInt(dataName[3])].SetActive(false);
		}
		if (item5.Length != 0) {
			item5[PlayerPrefs.GetInt(dataName[4])].SetActive(false);
		}
		if (item6.Length != 0) {
			item6[PlayerPrefs.GetInt(dataName[5])].SetActive(false);
		}
		if (item7.Length != 0) {
			item7[PlayerPrefs.GetInt(dataName[6])].SetActive(false);
		}
		if (item8.Length != 0) {
			item8[PlayerPrefs.GetInt(dataName[7])].SetActive(false);
		}
		if (item9.Length != 0) {
			item9[PlayerPrefs.GetInt(dataName[8])].SetActive(false);
		}
		if (item10.Length != 0) {
			item10[PlayerPrefs.GetInt(dataName[9])].SetActive(false);
		}
		if (item11.Length != 0) {
			item11[PlayerPrefs.GetInt(dataName[10])].SetActive(false);
		}
		if (item12.Length != 0) {
			item12[PlayerPrefs.GetInt(dataName[11])].SetActive(false);
		}
		if (item13.Length != 0) {
			item13[PlayerPrefs.GetInt(dataName[12])].SetActive(false);
		}
		if (item14.Length != 0) {
			item14[PlayerPrefs.GetInt(dataName[13])].SetActive(false);
		}
	}

	void ActionStop()
	{
		for(int i = 0 ; i < deleteKeyName.Length; i ++)
		{
			// Deleted keys read as 0 afterwards, so the next OnEnable shows each affected slot's
			// first element unless new values are saved.
			PlayerPrefs.DeleteKey(deleteKeyName[i]);
		}
	}
}
