/*
 * Reads the saved boots choice and turns on the first or second boots object; any other stored
 * value, including an unset key (read as 0), shows neither.
 */
using UnityEngine;

public class ep204C1_Get_Boots_PutOn_Value : MonoBehaviour {
	
	public GameObject boots_PutOn_01;
	public GameObject boots_PutOn_02;
	
	void Start () {
	}
	
	void Update () {
	}
	
	public void PutOn_Muffler() {
		int boots_PutOn_Value = PlayerPrefs.GetInt("ep204C1_Boots_PutOn");
		
		if (boots_PutOn_Value == 1) boots_PutOn_01.SetActive(true);
		else if (boots_PutOn_Value == 2) boots_PutOn_02.SetActive(true);
	}
	
	void Main () {
	
	}
}
