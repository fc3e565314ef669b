using UnityEngine;

public class game_StartScene_C2 : MonoBehaviour {

	public GameObject[] startScene;
	private int ep124_SelectNum;

	// Use this for initialization
	void Start () {
		Debug.Log("ep124_c2_select : " +PlayerPrefs.GetInt("ep124_c2_select"));
		ep124_SelectNum = PlayerPrefs.GetInt("ep124_c2_select");
		// A missing key reads as 0, so selections 0 and 1 both open startScene[0]. Any value
		// outside 0 to 3 activates nothing.
		switch(ep124_SelectNum){
		case 0:
			startScene[0].SetActive(true);
			break;
		case 1:
			startScene[0].SetActive(true);
			break;
		case 2:
			startScene[1].SetActive(true);
			break;
		case 3:
			startScene[2].SetActive(true);
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}//end update

}
