/*
 * Shows the saved outfit and boots at start. For each, it activates the element at the stored
 * PlayerPrefs index, or element 0 when no key is stored.
 */
using UnityEngine;

[System.Serializable]
public class PutOn_210C0 : MonoBehaviour {
	public GameObject[] PritevioPutOn;
	public GameObject[] BootsPutOn;
	

	// Use this for initialization
	public void Start () {
		if(PlayerPrefs.HasKey("PritevioDress_ep210"))
			PritevioPutOn[PlayerPrefs.GetInt("PritevioDress_ep210")].SetActive(true);
		else
			PritevioPutOn[0].SetActive(true);
		
		if(PlayerPrefs.HasKey("BootsDress_ep210"))
			BootsPutOn[PlayerPrefs.GetInt("BootsDress_ep210")].SetActive(true);
		else
			BootsPutOn[0].SetActive(true);
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
