/*
 * Shows saved clothing on one of two snowmen. snowIndex 0 reads PlayerPrefs keys
 * 204_C3_snowCloth_0..3 and any other index reads 4..7; each non-empty value activates the child
 * with that name.
 */
using UnityEngine;

public class SnowClothing_E204_C1 : MonoBehaviour {

	public int snowIndex;

	// Use this for initialization
	void Start () {

		if(snowIndex == 0)
		{
			for(int i=0;i<4;i++)
			{
				string c_prefName = PlayerPrefs.GetString("204_C3_snowCloth_"+i);
				
				// GetString returns an empty string for a missing key, so unset slots are skipped.
				if(c_prefName != string.Empty && c_prefName != null)
				{
					transform.FindChild(c_prefName).gameObject.SetActive(true);

				}
			}
		}
		else
		{
			for(int i=4;i<8;i++)
			{
				string c_prefName = PlayerPrefs.GetString("204_C3_snowCloth_"+i);
				
				if(c_prefName != string.Empty && c_prefName != null)
				{
					transform.FindChild(c_prefName).gameObject.SetActive(true);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
