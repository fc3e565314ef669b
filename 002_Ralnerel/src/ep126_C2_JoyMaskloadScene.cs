/*
 * Restores the mask built in the second game. Start reads the three picks stored under keys
 * ep126_C2_G2_0 to ep126_C2_G2_2, which ep126_C2_game2Controller writes, and switches on the
 * matching face, colour and decoration objects.
 */
using UnityEngine;

public class ep126_C2_JoyMaskloadScene : MonoBehaviour {
	public GameObject[] maskColor;
	public GameObject[] mask_face;
	public GameObject[] decoration;
	int gameCountIndex = 0;
	
	int[] objectIndex = new int[3];

	// Use this for initialization
	void Start () {
		for(int i=0; i<3; i++)
		{
			// A key that was never saved reads as 0, so the first object of that group is shown. A
			// value with no matching case turns on nothing in that group.
			objectIndex[i] = PlayerPrefs.GetInt("ep126_C2_G2_"+i);
			Debug.Log("GetInt ep126_C2_G2_: "+i+"::"+PlayerPrefs.GetInt("ep126_C2_G2_"+i));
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
        // The game accepts only objMask 1 to 3 as colours, so a saved colour pick is 1 to 3. Case
        // 0 is reached only when the key was never saved.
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
