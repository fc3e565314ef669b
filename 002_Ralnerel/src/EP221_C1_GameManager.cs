/*
 * Runs the first matching round. Start shuffles the start slots of pieces and number labels, hides
 * the UI background and plays the guide. StartGame moves the camera, reveals the background, guide
 * hands and target slots, then after 7 s enables the pieces and this manager's input. On each
 * release, Update resolves the first dragged piece as a match, a wrong slot or a drop on nothing,
 * and counts matches until every piece is placed. Ten idle seconds trigger a hint. The piece,
 * slot, number, 3D figure and ChildPosition arrays are parallel: index i of each belongs together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EP221_C1_GameManager : MonoBehaviour {
	
	private bool isTouchEnable;
	
	public Camera MainCamera;
	public Camera UICamera;
	public GameObject[] Child_Array;
	public GameObject[] Child_BG_Array;
	public GameObject[] Child_Number_Array;
	public GameObject[] Child_3D_Array;
	public Transform DefaultCameraPosition;
	public Transform[] ChildPosition_Array;
	public Transform[] RandomPosition_Array;
	public Transform[] RandomPosition_Number_Array;
	public GameObject[] CountNumber_Array;
	public GameObject Eff_Number;
	public GameObject UIBGObj;
	public Transform UIBGObjCameraPosition;
	public GameObject Eff_Touch;
	public EP221_C1_CutSceneManager CutSceneMansger;
	
	/// <summary>
	/// A shuffled permutation of piece indices, where entry i is the random position slot given to
	/// piece i.
	/// </summary>
	private ArrayList Child_ArrayList = new ArrayList();
	
	/// <summary>
	/// Seconds since the last release while touch is enabled, reset to 0 on release and at each 10
	/// s hint.
	/// </summary>
	private float fAlarm_Time;
	private int nEndCount;
	public GameObject SE_Number;
	
	public GameObject[] GuideHand;
	private bool isGuideHand;
	
	// Use this for initialization
	void Start () {
		
		RandomChildList();
		UIBGObj.SetActive(false);
		CutSceneMansger.PlayGuide();
	}
	
	void RandomChildList(){
		
		ArrayList ChildList = new ArrayList();
		for (int i = 0; i < Child_Array.Length ; i++) {
			ChildList.Add(i);
		}
		// Each pass moves a random remaining index into the result. For example, draws 1, 0, 2
		// send piece 0 to RandomPosition_Array[1]. Both position arrays need at least
		// Child_Array.Length entries.
		while(ChildList.Count > 0){
			int nTemp = Random.Range(0,ChildList.Count);
			Child_ArrayList.Add(ChildList[nTemp]);
			ChildList.RemoveAt(nTemp);
		}
		
		ChildList.Clear();
		
		for (int i = 0; i < Child_Array.Length; i++) {
			Child_Array[i].GetComponent<EP221_C1_Child>().SetDefaultPosition(UICamera,RandomPosition_Array[(int)Child_ArrayList[i]].position);
			Child_Number_Array[i].transform.position = RandomPosition_Number_Array[(int)Child_ArrayList[i]].position;
		}
	}
	
	public void CountNumber(string number){
		
		SE_Number.audio.Play();
		// The number string is 1-based, so "3" selects CountNumber_Array[2], and int.Parse throws
		// on a string that is not a number.
		int nCountNum = int.Parse(number) - 1;
		if(!CountNumber_Array[nCountNum].activeSelf){
			CountNumber_Array[nCountNum].SetActive(true);
		}
		GameObject objEffect = Instantiate(Eff_Number, CountNumber_Array[nCountNum].transform.position, CountNumber_Array[nCountNum].transform.rotation) as GameObject;
		objEffect.SetActive(true);
		
		// Both tweens run from an offset back to the current pose: rising 0.5 units and turning in
		// from y 90°.
		iTween.MoveFrom (CountNumber_Array[nCountNum] ,iTween.Hash ("y" ,CountNumber_Array[nCountNum].transform.position.y - 0.5f, "time" ,0.5f));
		iTween.RotateFrom (CountNumber_Array[nCountNum], iTween.Hash ("y" , 90f, "time" , 1f));
	}
	
	public void StartGame(){
		StartCoroutine("StartGameCoroutine");
	}
	
	IEnumerator StartGameCoroutine(){
		
		iTween.MoveTo(MainCamera.gameObject,DefaultCameraPosition.position,1f);
		iTween.RotateTo(MainCamera.gameObject ,DefaultCameraPosition.rotation.eulerAngles ,1f);
		UIBGObj.SetActive(true);
		iTween.MoveFrom(UIBGObj,UIBGObjCameraPosition.position,1f);
		// There is 1 s for the camera and background tweens, then slots and hands appear, and 6 s
		// more pass before any piece can be touched.
		yield return new WaitForSeconds(1f);
		StartCoroutine("ShowGuideHand");
		for (int i = 0; i < Child_BG_Array.Length; i++) {
			Child_BG_Array[i].SetActive(true);
		}
		yield return new WaitForSeconds(6f);
		for (int i = 0; i < Child_Array.Length; i++) {
			Child_Array[i].GetComponent<EP221_C1_Child>().StartGame();
		}
		isTouchEnable = true;
	}
	
	IEnumerator ShowGuideHand(){
		
		isGuideHand = true;
		// Hands are shown 2 s apart, and one that is already active still costs its 2 s wait.
		for (int i = 0; i < GuideHand.Length; i++) {
			if(!GuideHand[i].activeSelf){
				GuideHand[i].SetActive(true);
			}
			yield return new WaitForSeconds(2f);
		}
		isGuideHand = false;
	}
	
	void HideGuideHand(){
		StopCoroutine("ShowGuideHand");
		for (int i = 0; i < GuideHand.Length; i++) {
			if(GuideHand[i].activeSelf){
				// Every hand that is active at this point must handle a ReSet_Prefab message.
				GuideHand[i].SendMessage("ReSet_Prefab");
			}
		}
		isGuideHand = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isTouchEnable){
			if(Input.GetMouseButtonUp(0)){
				
				if(isGuideHand){
					HideGuideHand();	
				}
				
				// Any release counts as activity and restarts the hint countdown.
				fAlarm_Time = 0;
				
				bool isFind = false;
				
				for (int i = 0; i < Child_Array.Length; i++) {
					
					// Only the first active piece that reports a drag is resolved, because the
					// break after it ends the loop.
					if(Child_Array[i].GetComponent<EP221_C1_Child>().GetIsDrag() && Child_Array[i].activeSelf){
						
						if(Child_Array[i].GetComponent<EP221_C1_Child>().CheckCollision()){
							
							// The first active slot that also reports an overlap decides the
							// outcome, and a match means slot index equals piece index.
							for (int j = 0; j < Child_BG_Array.Length; j++) {
								
								if(Child_BG_Array[j].activeSelf){
									if(Child_BG_Array[j].GetComponent<EP221_C1_Child>().CheckCollision()){	
										isFind = true;
										if(i == j){
											Child_Array[i].GetComponent<EP221_C1_Child>().FindPlace();
											Child_BG_Array[j].GetComponent<EP221_C1_Child>().ShowNumber();
											Child_Number_Array[i].SetActive(false);
											Child_3D_Array[i].GetComponent<EP221_C1_Child>().FindLine(ChildPosition_Array[j].position);
											
											// Slot 0 adds count 3, slot 1 adds 5 and slot 2 adds
											// 7, and any other slot shows no count.
											switch(j){
												case 0:
													CountNumber("3");
												break;
												case 1:
													CountNumber("5");
												break;
												case 2:
													CountNumber("7");
												break;
											}
											
											nEndCount ++;
											// When the last match is made, input is switched off
											// and the clear cutscene plays instead of a success
											// one.
											if(nEndCount >= Child_Array.Length){
												isTouchEnable = false;
												CutSceneMansger.ClearCutScene();
											}else{
												CutSceneMansger.PlaySuccess();
											}
										}else{
											// The piece sinks and returns over 7 s, and the 3D
											// figure is placed at the wrong slot and walks off.
											// The number fail cutscene uses the piece index i.
											Child_Array[i].GetComponent<EP221_C1_Child>().GoUIDefaultPosition();
											Child_3D_Array[i].GetComponent<EP221_C1_Child>().GoDefaultPosition(ChildPosition_Array[j].position);
											CutSceneMansger.PlayFailNumber(i);
										}
										break;
									}
								}
								
							}
							
							// The piece overlapped something, but no active slot reported an
							// overlap, so it is treated like a drop on nothing.
							if(!isFind){
								
								Child_Array[i].GetComponent<EP221_C1_Child>().RePosition();
								CutSceneMansger.PlayFail();
							}
							
						}else{
							//아무곳에도 안들어 갓을시.
							Child_Array[i].GetComponent<EP221_C1_Child>().RePosition();
							CutSceneMansger.PlayFail();
						}
						break;
						
					}
				}
			}
			
			fAlarm_Time += Time.deltaTime;
			
			// A hint plays every 10 s without a release, and the guide hands restart each time.
			if(fAlarm_Time >= 10){
				fAlarm_Time = 0;
				CutSceneMansger.PlayHint();
				StartCoroutine("ShowGuideHand");
			}
		}	
	}
}
