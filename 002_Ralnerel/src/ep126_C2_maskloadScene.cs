/*
 * Restores the mask built in the first game. Start reads the picks stored under ep126_C2_G1_0 to
 * ep126_C2_G1_2, which ep126_C2_game1Controller writes, and switches on one face, one colour and
 * one decoration object.
 */
using UnityEngine;

public class ep126_C2_maskloadScene : MonoBehaviour {
	public GameObject[] maskColor;
	public GameObject[] mask_face;
	public GameObject[] decoration;
	int gameCountIndex = 0;
	
	int[] objectIndex = new int[3];
	
	// Use this for initialization
	void Start () {
		for(int i=0; i<3; i++)
		{
			// A missing key reads as 0, which shows the first object of that group. A value with
			// no case shows nothing in that group.
			objectIndex[i] = PlayerPrefs.GetInt("ep126_C2_G1_"+i);
			Debug.Log("GetInt ep126_C2_G1_: "+i+"::"+PlayerPrefs.GetInt("ep126_C2_G1_"+i));
		}
		
        switch (objectIndex[0])
        {
            case 0:
                mask_face[0].SetActive(true);
                break;
            case 1:
                mask_face[1].SetActive(true);
                break;
            case 2:
                mask_face[2].SetActive(true);
                break;
        }
        // Saved colour picks are 1 to 3, since only objMask 1 to 3 can be tapped. Case 0 comes
        // only from a key that was never saved.
        switch (objectIndex[1])
        {
            case 0:
                maskColor[0].SetActive(true);
                break;
            case 1:
                maskColor[1].SetActive(true);
                break;
            case 2:
                maskColor[2].SetActive(true);
                break;
            case 3:
                maskColor[3].SetActive(true);
                break;
        }
        switch (objectIndex[2])
        {
            case 0:
                decoration[0].SetActive(true);
                break;
            case 1:
                decoration[1].SetActive(true);
                break;
            case 2:
                decoration[2].SetActive(true);
                break;
        }	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
