/*
 * Shows dialog cutscenes by activating objects: success, fail and hint pick a random entry, while
 * guide and clear use single objects that may be unset.
 */
using UnityEngine;
using System.Collections;

public class EP241_C1_Game01_DialogManager : MonoBehaviour {

	public GameObject CS_Guide;
	public GameObject[] CS_Success;
	public GameObject[] CS_Fail;
	public GameObject[] CS_Hints;
	public GameObject CS_Clear;
	
	// Use this for initialization
	void Start () {
	}
	
	public void Play_CS_Guide(){
		if(CS_Guide != null){
			CS_Guide.SetActive(true);
		}
	}	
	
	public void Play_CS_Success(){
		if(CS_Success.Length > 0){		
			StartCoroutine("SuccessCoroutine");
		}
	}

	IEnumerator SuccessCoroutine(){
		int randNum = 0;
		while(true){
			// Random.Range with ints excludes the maximum, so three entries give 0 to 2; an
			// already active entry is retried on the next frame until an inactive one is found.
			randNum = Random.Range(0, CS_Success.Length);
			if(CS_Success[randNum].activeSelf == false){
				CS_Success[randNum].SetActive(true);
				break;
			}
			yield return null;
		}
		yield return null;
	}
	
	public void Play_CS_Fail(){	
		if(CS_Fail.Length > 0){
			int randNum = Random.Range(0, CS_Fail.Length);
			CS_Fail[randNum].SetActive(true);
		}
	}	
	
	public void Play_CS_Hints(){	
		if(CS_Hints.Length > 0){
			int randNum = Random.Range(0, CS_Hints.Length);
			CS_Hints[randNum].SetActive(true);
		}
	}	
	
	public void Play_CS_Clear(){
		if(CS_Clear != null){
			CS_Clear.SetActive(true);
		}
	}
}
