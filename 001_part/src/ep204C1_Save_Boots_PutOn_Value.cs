/*
 * Stores boots choice 1 or 2 under the key the reader file uses and saves it to disk at once.
 */
using UnityEngine;

public class ep204C1_Save_Boots_PutOn_Value : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}
	
	public void PutOn_Set_01() {
		PlayerPrefs.SetInt("ep204C1_Boots_PutOn",1);
		PlayerPrefs.Save();
	}
	
	public void PutOn_Set_02() {
		PlayerPrefs.SetInt("ep204C1_Boots_PutOn",2);
		PlayerPrefs.Save();
	}
	
	void Main () {
	
	}
}
