/*
 * Activates cut objects on request; callers in these files use SendMessage, which discards the
 * GameObject the last three methods return.
 */
using UnityEngine;

public class EP002_C1_SEManager : MonoBehaviour {

	public GameObject[] CS_RainObjs;
	public GameObject[] CS_Results;
	public GameObject CS_Clear;
	public GameObject CS_Hint;
	public GameObject CS_AutoPlay;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Activates only the first entry whose name contains strName, so array order decides between
	/// entries whose names both match.
	/// </summary>
	public void Play_CS_RainObjs(string strName){

		foreach(GameObject rainObj in CS_RainObjs){
			if(rainObj.name.Contains(strName)){
				rainObj.SetActive(true);
				break;
			}
		}

	}

	public void Play_CS_Results(string strName){

		Debug.Log("Play_CS_Results");

		foreach(GameObject result in CS_Results){
			if(result.name.Contains(strName)){
				result.SetActive(true);
				break;
			}
		}

	}

	public GameObject Play_CS_Clear(){
		
		CS_Clear.SetActive(true);
		return CS_Clear;
	}

	public GameObject Play_CS_Hint(){
		
		CS_Hint.SetActive(true);
		return CS_Hint;
	}

	public GameObject Play_CS_AutoPlay(){
		
		CS_AutoPlay.SetActive(true);
		return CS_AutoPlay;
	}

}
