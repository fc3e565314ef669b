/*
 * Activates the second game's cutscene objects and plays its stage and water sounds through each
 * object's AudioSource. Methods that return a GameObject hand back the object they activated, so
 * the caller can track it. Find numbers are 1-based, while the clear index is 0-based.
 */
using UnityEngine;

public class EP221_C2_CutSceneManager : MonoBehaviour {
	
	public GameObject Guide_CutScene;
	public GameObject[] DFind_CutScenes;
	public GameObject[] BFind_CutScenes;
	public GameObject[] DHint_CutScenes;
	public GameObject[] BHint_CutScenes;
	public GameObject[] Clear_CutScenes;
	public GameObject Count_CutScene;
	public GameObject SE_ChangeStage;
	public GameObject SE_Water;
	
	public GameObject PlayGuide(){
		Guide_CutScene.SetActive(true);
		
		return Guide_CutScene;
	}
	
	/// <summary>
	/// nFindNum 1 selects element 0, so 0 or a number above the array length is out of range.
	/// </summary>
	public GameObject PlayPritevioFind(int nFindNum){
		
		// Pairs the Pritevio-named method with the DFind array; the Boots method uses BFind.
		DFind_CutScenes[nFindNum-1].SetActive(true);
		
		return DFind_CutScenes[nFindNum-1];
	}
	
	public GameObject PlayBootsFind(int nFindNum){
		BFind_CutScenes[nFindNum-1].SetActive(true);
		
		return BFind_CutScenes[nFindNum-1];
	}
	
	/// <summary>
	/// Picks a random hint each call without checking whether one is already showing, unlike the
	/// first game's hint.
	/// </summary>
	public void PlayPritevioHint(){
		int nCutNum = Random.Range(0,DHint_CutScenes.Length);
		DHint_CutScenes[nCutNum].SetActive(true);
	}
	
	public void PlayBootsHint(){
		int nCutNum = Random.Range(0,BHint_CutScenes.Length);
		BHint_CutScenes[nCutNum].SetActive(true);
	}
	
	public GameObject PlayClear(int cutNum){
		
		Clear_CutScenes[cutNum].SetActive(true);
		return Clear_CutScenes[cutNum];
	}
	
	public void PlayCount(){
		Count_CutScene.SetActive(true);
	}
	
	public void PlaySelectStage(){
		SE_ChangeStage.audio.Play();
	}
	
	
	/// <summary>
	/// true plays the water sound from the start, and false stops it.
	/// </summary>
	public void PlayWaterLoop(bool isLoop){
		
		if(isLoop){
			SE_Water.audio.Play();
		}else{
			SE_Water.audio.Stop();
		}
	}
	
	
}
