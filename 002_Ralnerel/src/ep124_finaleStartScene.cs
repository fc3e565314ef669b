/*
 * Shows the start scene that matches the stored PlayerPrefs selection: 0 or 1 use startScene[0], 2
 * uses [1] and 3 uses [2]; it reads the key without deleting it.
 */
using UnityEngine;

public class ep124_finaleStartScene : MonoBehaviour {
	public GameObject[] startScene;
	
	int ep124_SelectNum;

	void Start () 
	{
		Debug.Log("ep124_c2_select : " + PlayerPrefs.GetInt("ep124_c2_select"));
		ep124_SelectNum = PlayerPrefs.GetInt("ep124_c2_select");
		switch (ep124_SelectNum)
		{
		case 0:{
			startScene[0].SetActive(true);
			
			break;
		}
		case 1:{
			startScene[0].SetActive(true);
			
			break;
		}
		case 2:{
			startScene[1].SetActive(true);
			
			break;
		}
		case 3:{
			startScene[2].SetActive(true);
			
			break;
		}
		
		}
	}
	
	void Update () {
	}
}
