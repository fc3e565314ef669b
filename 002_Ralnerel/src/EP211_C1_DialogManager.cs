/*
 * Activates dialog objects chosen from inspector-set arrays and single slots. Methods that take a
 * string parse it with int.Parse, so text that is not a number throws. The fail and hint methods
 * pick a random entry instead. Every method only activates; nothing here hides a dialog. Empty
 * arrays, null slots and indexes at or above the array length are skipped.
 */
using UnityEngine;

public class EP211_C1_DialogManager : MonoBehaviour {

	/***********************************
	 * CS_GuideIdx 
	 ***********************************/
	public 	GameObject[] CS_Guide;                                                                                                                                                                          
	public 	GameObject CS_GameStart;	

	public 	GameObject[] CS_Success;
	public 	GameObject[] CS_Fail;
	public 	GameObject[] CS_Hints;
	public 	GameObject CS_Clear;
	public 	GameObject CS_ReadyCount;
	public  GameObject[]  CS_Count;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	
	/****************************************
	 *  Dialog Start
	 ******************************************/
	//Guide
	public void Play_CS_Guide(string strIndex){
		// strIndex is parsed twice; with three guides, "2" activates CS_Guide[2] while "3" does
		// nothing.
		if(CS_Guide.Length > 0 && int.Parse(strIndex) < CS_Guide.Length ){
			CS_Guide[int.Parse(strIndex)].SetActive(true);	
		}
	}
	//GameStart
	public void Play_CS_GameStart(){
		if(CS_GameStart != null) {
			CS_GameStart.SetActive(true);	
		}
	}
	//Success
	public void Play_CS_Success(string strIndex){
		if(CS_Success.Length > 0 && int.Parse(strIndex) < CS_Success.Length ){
			CS_Success[int.Parse(strIndex)].SetActive(true);	
		}
	}
	//Fail
	public void Play_CS_Fail(){
		if(CS_Fail.Length > 0 ){
			// Random.Range with int arguments excludes the upper bound, so index runs from 0 to
			// Length-1.
			int index = UnityEngine.Random.Range(0,CS_Fail.Length);
			CS_Fail[index].SetActive(true);	
		}
	}
	//Hints
	public void Play_CS_Hints(){
		if(CS_Hints.Length > 0 ){
			int index = UnityEngine.Random.Range(0,CS_Hints.Length);
			CS_Hints[index].SetActive(true);	
		}
	}
	//Clear
	public void Play_CS_Clear(){
		if(CS_Clear != null) {
			CS_Clear.SetActive(true);	
		}
	}
	//ReadyCount
	public void Play_CS_ReadyCount(){
		if(CS_ReadyCount != null) {
			CS_ReadyCount.SetActive(true);	
		}
	}
	//Count
	public void Play_CS_Count(string strIndex){
		if(CS_Count.Length > 0 && int.Parse(strIndex) < CS_Count.Length ){
			CS_Count[int.Parse(strIndex)].SetActive(true);	
		}
	}
}
