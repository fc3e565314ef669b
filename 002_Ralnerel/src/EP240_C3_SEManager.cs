/*
 * Activates cutscene objects on demand; Play_CS_Guide takes its index as a string and parses it,
 * so "1" activates CS_Guides[1] and a non-numeric string throws.
 */
using UnityEngine;

public class EP240_C3_SEManager : MonoBehaviour {

	public GameObject[] CS_Guides;
	public GameObject CS_Fail_Water;
	public GameObject CS_Fail_Fire;
	public GameObject CS_GameClear;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Play_CS_Guide( string strIndex ){
		int nIndex = int.Parse(strIndex);
		CS_Guides[nIndex].SetActive(true);	
	}
	
	public void Play_CS_Fail_Water(){
		CS_Fail_Water.SetActive(true);
	}
	public void Play_CS_Fail_Fire(){
		CS_Fail_Fire.SetActive(true);
	}
	
	public void Play_CS_GameClear(){
		CS_GameClear.SetActive(true);
	}
}
