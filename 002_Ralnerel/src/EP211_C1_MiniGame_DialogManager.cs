/*
 * Plays dialog cutscenes by activating GameObjects, picking one at random wherever a group holds
 * several. Game managers call it through SendMessage.
 */
using UnityEngine;

public class EP211_C1_MiniGame_DialogManager : MonoBehaviour {
	public GameObject CS_Guide;	
	public GameObject[] CS_Fail;
	public GameObject[] CS_Hints;
	public GameObject CS_Clear;
	
	public SecondStepArray[] CS_Success;	
	
	void Start () {
	
	}
	
	public void Play_CS_Guide () {
		if (CS_Guide != null) {
			CS_Guide.SetActive(true);
		}
	}
	
	/// <summary>
	/// The string index selects a group, and one entry in that group is picked at random. For
	/// example, "2" with three entries gives Random.Range(0,3), which returns 0, 1 or 2. An index
	/// past the array, or an empty group, plays nothing.
	/// </summary>
	public void Play_CS_Success (string strIndex) {
		if (CS_Success.Length > 0 && int.Parse(strIndex) < CS_Success.Length && CS_Success[int.Parse(strIndex)].Obj.Length > 0) {
			int Random_int = Random.Range(0, CS_Success[int.Parse(strIndex)].Obj.Length);			
			
			CS_Success[int.Parse(strIndex)].Obj[Random_int].SetActive(true);
		}
	}

	public void Play_CS_Fail () {
		if (CS_Fail.Length > 0) {
			int Random_int = Random.Range(0, CS_Fail.Length);			
			
			CS_Fail[Random_int].SetActive(true);
		}
	}
	
	public void Play_CS_Hints () {
		if (CS_Hints.Length > 0) {
			int Random_int = Random.Range(0, CS_Hints.Length);			
			
			CS_Hints[Random_int].SetActive(true);
		}
	}

	public void Play_CS_Clear () {
		if (CS_Clear != null) {
			CS_Clear.SetActive(true);
		}
	}
}
