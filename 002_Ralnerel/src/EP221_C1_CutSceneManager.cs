/*
 * Holds the first game's cutscene and sound objects. A cutscene plays by activating its object,
 * and a sound plays by calling Play on the object's AudioSource. Success and hint pick a random
 * entry only when none of that set is already active, so two of them never run at once.
 */
using UnityEngine;
using System.Collections;

public class EP221_C1_CutSceneManager : MonoBehaviour {
	
	public GameObject Guide_CutScene;
	public GameObject[] Success_CutScenes;
	public GameObject[] Fail_CutScenes;
	public GameObject[] FailNumber_CutScenes;
	public GameObject[] Hint_CutScenes;
	public GameObject Clear_CutScene;
	public GameObject SE_Touch;
	public GameObject SE_Wrong;
	
	public void PlayGuide(){
		Guide_CutScene.SetActive(true);
	}
	
	public void PlaySuccess(){
		bool isCanPlay = true;
		for(int i = 0 ; i < Success_CutScenes.Length ; i ++){
			if(Success_CutScenes[i].activeSelf){
				isCanPlay = false;
				break;
			}
		}
		if(isCanPlay){
			// The integer Random.Range excludes its maximum, so 3 cutscenes give an index of 0, 1
			// or 2.
			int nCutNum = Random.Range(0,Success_CutScenes.Length);
			Success_CutScenes[nCutNum].SetActive(true);
		}
	}
	
	public void PlayFail(){
		// The upper bound is Length - 1, so the last entry is never picked here. For example, 4
		// entries give 0 to 2.
		int nCutNum = Random.Range(0,Fail_CutScenes.Length - 1);
		Fail_CutScenes[nCutNum].SetActive(true);
	}
	
	public void PlayFailNumber(int num){
		StartCoroutine("FailPlace",num);
	}
	
	/// <summary>
	/// Shows the number cutscene for index num, then after 1 s the fixed fourth fail cutscene, so
	/// Fail_CutScenes needs at least 4 entries.
	/// </summary>
	IEnumerator FailPlace(int num){
		FailNumber_CutScenes[num].SetActive(true);
		yield return new WaitForSeconds(1f);
		Fail_CutScenes[3].SetActive(true);
	}
	
	public void PlayHint(){
		bool isCanPlay = true;
		for(int i = 0 ; i < Hint_CutScenes.Length ; i ++){
			if(Hint_CutScenes[i].activeSelf){
				isCanPlay = false;
				break;
			}
		}
		if(isCanPlay){
			int nCutNum = Random.Range(0,Hint_CutScenes.Length);
			Hint_CutScenes[nCutNum].SetActive(true);
		}
	}
	
	public void ClearCutScene(){
		Clear_CutScene.SetActive(true);
	}
	
	public void PlayTouch(){
		SE_Touch.audio.Play();
	}
	
	public void PlayWrong(){
		SE_Wrong.audio.Play();
	}
}
