/*
 * Runs a snowflake-catching minigame: Update keeps a random number of snow panels
 * (ep219_c2_SnowScript) showing, and a tap on a standing, unchecked flake sends it through
 * SnowMove to a destination point and marks one score slot. Caught flakes are counted in
 * nCountNum, and the tenth catch calls ClearStage, which moves the camera, waits for a cut scene
 * and replays the catches one by one in ClearCount before the final celebration. Tapping one of
 * the three snowmen plays a random action animation, and idle time brings up a hint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ep219_c2_MainScript_cytabex : MonoBehaviour {
	
	public GameObject OrginCamera;
	public GameObject OrginSnowCloud;
	
	public GameState_219_C2 GS;
	
	public GameObject[] Snow_Array;
	public GameObject[] SnowPanel_Array;  
	public GameObject[] SnowScore_Array; 
	public GameObject[] SnowShowPath_Array;  
	public GameObject[] SnowHidePath_Array;  
	public GameObject SnowCenterPath;
	
	public GameObject[] Hint_CutScenes;
	public GameObject[] Fail_CutScenes;
	public GameObject[] FeedBack_CutScenes;
	public GameObject WithCount_CutScene;
	public GameObject[] ClearCount_CutScenes;
	public GameObject AllClear_CutScene;
	
	public GameObject TouchEff;
	public GameObject ChangeEff;
	public GameObject GreatEff;
	
	/// <summary>
	/// Gates both spawning and tapping; SnowMove turns it off for the whole flight, so no new
	/// flakes appear then.
	/// </summary>
	bool isTouchEnable = false;
	/// <summary>
	/// Catches so far; indexes FeedBack_CutScenes, DestinationPoint and SnowScore_Array, so they
	/// need ten entries.
	/// </summary>
	public int nCountNum = 0;

	
	public float SnowIdle_Time = 1.0f;
	public float SnowMoveCenter_Time = 1.0f;
	public float SnowMoveStop_Time = 0.5f;
	public float SnowMoveTop_Time = 1.0f;
	public float SnowShow_Time = 2.0f;
	public float SnowStanding_Time = 2.0f;
	public float SnowHide_Time = 1.0f;
	public float ShowScore_Time = 1.0f;
	public float Alarm_Time = 10.0f;
	public float Camera_MoveTime = 2.0f;
	public float CountDeley_Time = 1.0f;
	
	private float fAlarm_Time = 0.0f;
	private ArrayList RandomArray = new ArrayList();
	private int nCurrentSnowCount = 0;
	/// <summary>
	/// Target number of panels shown at once; starts at 2 and is redrawn as 1 to 3 after each
	/// catch.
	/// </summary>
	private int randomSnow = 2;
	
	public GameObject[] DestinationPoint;
	public GameObject SnowMan01;
	public GameObject SnowMan02;
	public GameObject SnowMan03;
	
	public GameObject DestinationCamera;
	public GameObject DestinationSnowCloud;
	public GameObject SnowCloud_IdlePath;
	
	public GameObject Snow_initPosition;
	public GameObject Snow_CenterPosition;
	public GameObject[] Snow_CountPosition;
	
	public AudioSource Sound_flashing;
	public AudioSource Sound_SillySound;
	public AudioSource Sound_SnowFlake;
	public AudioSource Sound_Twinkle;
	public AudioSource Sound_Going;
	public AudioSource Sound_Congratulate;
	
	public GameObject UIObject;

	// Use this for initialization
	void Start () {
		GS = GameState_219_C2.Idle;
		
		for (int i = 0; i < Snow_Array.Length; i++) {
			Snow_Array[i].SetActive(true);
			// Each panel is the parent of its snow object and gets its show and hide paths by
			// matching index.
			Snow_Array[i].transform.parent.GetComponent<ep219_c2_SnowScript>().SetShow(this, SnowShowPath_Array[i], SnowHidePath_Array[i]);
		}
		
		StartCoroutine("GameStart");
	}
	
	/// <summary>
	/// Slides every UI child in from two units above over one second before enabling touch.
	/// </summary>
	IEnumerator GameStart() {
		UIObject.SetActive(true);
		for (int i = 0; i < UIObject.transform.childCount; i++) {
			GameObject moveObj = UIObject.transform.GetChild(i).gameObject;
			Vector3 formPosition = new Vector3(moveObj.transform.position.x,
												moveObj.transform.position.y + 2.0f,
												moveObj.transform.position.z);
			iTween.MoveFrom(moveObj, formPosition, 1.0f);
		}
		yield return new WaitForSeconds(1.0f);
		isTouchEnable = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (GS != GameState_219_C2.Clear && isTouchEnable) {
			// Rebuilt every frame: how many panels are in Show, Standing or Hide, and which
			// unchecked panels are Idle and can be shown.
			nCurrentSnowCount = 0;
			RandomArray.Clear();
			
			for (int i = 0; i < Snow_Array.Length; i++) {
				GameObject targetPanel = Snow_Array[i].transform.parent.gameObject;
				if (targetPanel.GetComponent<ep219_c2_SnowScript>().GS == GameState_219_C2.Show ||
					targetPanel.GetComponent<ep219_c2_SnowScript>().GS == GameState_219_C2.Standing ||
					targetPanel.GetComponent<ep219_c2_SnowScript>().GS == GameState_219_C2.Hide) {
					nCurrentSnowCount++;
				}
				
				if (targetPanel.GetComponent<ep219_c2_SnowScript>().isChecked == false &&
					targetPanel.GetComponent<ep219_c2_SnowScript>().GS == GameState_219_C2.Idle) {
					RandomArray.Add(i);
				}
			}
			// Shows at most one new panel per frame, so with randomSnow = 3 it takes several
			// frames to fill up.
			SnowIdle(randomSnow);
		}
		
		if (Input.GetMouseButtonDown(0) && isTouchEnable) {
			// Any click while touch is enabled resets the hint timer, whether or not it hits
			// anything.
			fAlarm_Time = 0.0f;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit))
			{
				GameObject TargetObject = hit.transform.gameObject;
				
				for (int i = 0; i < Snow_Array.Length; i++) {
					GameObject targetSnow = Snow_Array[i].gameObject;
					// Only an unchecked flake in the Standing state can be caught.
					if (!targetSnow.transform.parent.GetComponent<ep219_c2_SnowScript>().isChecked &&
					    targetSnow.transform.parent.GetComponent<ep219_c2_SnowScript>().GS == GameState_219_C2.Standing && 
					    targetSnow == TargetObject) {
						StartCoroutine("SnowMove", i);
						Sound_flashing.Play();
					}
	 			}
				
				if (TargetObject == SnowMan01) {
					// Integer Random.Range excludes the upper bound, so SnowMan01 gets ActionType
					// 1 or 2, SnowMan02 2 or 3 and SnowMan03 3 or 4.
					int RandomAniType = UnityEngine.Random.Range(1, 3);
					SnowMan01.GetComponent<Animator>().SetFloat("ActionType", RandomAniType);
					SnowMan01.GetComponent<Animator>().Play("Action");
					Sound_SillySound.Play();
				}  else if (TargetObject == SnowMan02) {
					int RandomAniType = UnityEngine.Random.Range(2, 4);
					SnowMan02.GetComponent<Animator>().SetFloat("ActionType", RandomAniType);
					SnowMan02.GetComponent<Animator>().Play("Action");
					Sound_SillySound.Play();
				} else if (TargetObject == SnowMan03) {
					int RandomAniType = UnityEngine.Random.Range(3, 5);
					SnowMan03.GetComponent<Animator>().SetFloat("ActionType", RandomAniType);
					SnowMan03.GetComponent<Animator>().Play("Action");
					Sound_SillySound.Play();
				}
			} 
		}
		
		if (GS != GameState_219_C2.Clear) {
			fAlarm_Time += Time.deltaTime;
			if (fAlarm_Time >= Alarm_Time) {
				fAlarm_Time = 0.0f;
				int nRandomNum = UnityEngine.Random.Range(0, 3);
				Hint_CutScenes[nRandomNum % 3].SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// The chosen panel flies and every other active panel starts hiding, so the field is cleared
	/// for the next spawn.
	/// </summary>
	IEnumerator SnowMove(int snowNum) {
		isTouchEnable = false;
		GameObject targetSnow = null;
		for (int i = 0; i < Snow_Array.Length; i++) {
			if (i == snowNum) {
				targetSnow = Snow_Array[i].transform.parent.gameObject;
				targetSnow.GetComponent<ep219_c2_SnowScript>().SnowMove();
			} else if (Snow_Array[i].transform.parent.gameObject.activeSelf) {
				Snow_Array[i].transform.parent.gameObject.GetComponent<ep219_c2_SnowScript>().StartHide();
			}
		}

		// In iTween the RotateBy amount counts whole turns, so the flake spins once on the way to
		// the centre, and RotateAdd gives a second 360-degree turn on the way up.
		iTween.RotateBy(targetSnow, new Vector3(0.0f, 1.0f, 0.0f), SnowMoveCenter_Time);
		iTween.MoveTo(targetSnow, SnowCenterPath.transform.position, SnowMoveCenter_Time);
		FeedBack_CutScenes[nCountNum].SetActive(true);
		yield return new WaitForSeconds(SnowMoveCenter_Time);
		
		iTween.RotateAdd(targetSnow, new Vector3(0.0f, 360.0f, 0.0f), SnowMoveTop_Time);
		iTween.MoveTo(targetSnow, DestinationPoint[nCountNum].transform.position, SnowMoveTop_Time);
		Sound_Going.Play();
		
		yield return new WaitForSeconds(SnowMoveTop_Time); 
		
		GameObject ChangeEffect = Instantiate(ChangeEff, targetSnow.transform.position, Quaternion.identity) as GameObject;
		ChangeEffect.SetActive(true); 
		targetSnow.SetActive(false);
		Sound_Twinkle.Play();
		// Children of the score slot tagged TargetPoint are switched on and those tagged UFO are
		// tinted grey to mark the slot as filled.
		foreach ( Transform Child in SnowScore_Array[nCountNum].transform )
		{
			if ( Child.CompareTag("TargetPoint") == true )
			{
				Child.gameObject.SetActive(true);
			}
			else if ( Child.CompareTag("UFO") == true )
			{
				Child.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			}
		}
		randomSnow = UnityEngine.Random.Range(1, 4);
		
		nCountNum = nCountNum + 1;
		isTouchEnable = true;
		// The tenth catch ends play; ClearStage sets GS to Clear, which stops spawning and hints.
		if (nCountNum >= 10) {
			ClearStage();
		}
	}
	
    /// <summary>
    /// Picks one random entry of RandomArray only when fewer than MoveSnowNumber panels are
    /// currently visible.
    /// </summary>
    void SnowIdle(int MoveSnowNumber) {
		if (nCurrentSnowCount < MoveSnowNumber) {
			if (RandomArray.Count > 0) {
				int RandomTemp = UnityEngine.Random.Range(0, RandomArray.Count);
				GameObject randomPanel = Snow_Array[(int)RandomArray[RandomTemp]].transform.parent.gameObject;
				randomPanel.GetComponent<ep219_c2_SnowScript>().StartShow();
				
			}
		}
	}
	
	public void ClearStage() {
		GS = GameState_219_C2.Clear;
		isTouchEnable = false;
		StartCoroutine("StartClearCount");
	}
	
	IEnumerator StartClearCount() {
		
		yield return new WaitForSeconds(CountDeley_Time * 0.5f);
		// Hides the parent of the first score slot, the score display itself.
		SnowScore_Array[0].transform.parent.gameObject.SetActive(false);
		
		
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(OrginCamera, DestinationCamera.transform.position, Camera_MoveTime);
		iTween.MoveTo(OrginSnowCloud, DestinationSnowCloud.transform.position, Camera_MoveTime);
		
		yield return new WaitForSeconds(Camera_MoveTime);
		
		for (int i = 0; i < Snow_Array.Length; i++) {
			// Returns every flake to the start point so ClearCount can fly them in again from one
			// place.
			Snow_Array[i].transform.position = Snow_initPosition.transform.position;
		}
		
		WithCount_CutScene.SetActive(true);
		yield return StartCoroutine("WaitCoroutine", WithCount_CutScene);
		
		StartCoroutine("ClearCount");
	}
	
	IEnumerator ClearCount() {
		
		while(true) {
			// Index 10 - nCountNum runs 0, 1 … 9 as nCountNum falls from 10 to 1, so these arrays
			// and Snow_CountPosition need ten entries.
			ClearCount_CutScenes[10 - nCountNum].SetActive(true);
			Snow_Array[10 - nCountNum].transform.parent.gameObject.SetActive(true);
			iTween.MoveTo(Snow_Array[10 - nCountNum], Snow_CenterPosition.transform.position, CountDeley_Time * 0.5f);
			iTween.RotateBy(Snow_Array[10 - nCountNum], new Vector3(-1.0f, 0.0f, 0.0f), CountDeley_Time * 0.5f);
			
			
			// Each flake takes three 0.34 × CountDeley_Time waits, about 1.02 seconds with the
			// default delay, before the next starts.
			yield return new WaitForSeconds(CountDeley_Time * 0.34f);
			
			
			iTween.MoveTo(Snow_Array[10 - nCountNum], Snow_CountPosition[10 - nCountNum].transform.position, CountDeley_Time * 0.5f);
			iTween.RotateBy(Snow_Array[10 - nCountNum], new Vector3(0.0f, 1.0f, 0.0f), CountDeley_Time * 0.5f);
			yield return new WaitForSeconds(CountDeley_Time * 0.34f);
			
			GameObject ChangeEffect = Instantiate(ChangeEff, Snow_Array[10 - nCountNum].transform.position, Quaternion.identity) as GameObject;
			ChangeEffect.SetActive(true);
			Sound_Twinkle.Play();
			yield return new WaitForSeconds(CountDeley_Time * 0.34f);
			nCountNum--;
			// After the last flake, an effect is spawned at every flake and the loop exits to the
			// closing sound and GreatEff.
			if (nCountNum <= 0) {
				
				AllClear_CutScene.SetActive(true);
				for (int i = 0; i < Snow_Array.Length; i++) {
					GameObject LastEffect = Instantiate(ChangeEff, Snow_Array[i].transform.position, Quaternion.identity) as GameObject;
					LastEffect.SetActive(true);
				}
				break;
			}
			yield return null;	
		}
		Sound_Congratulate.Play();
		GreatEff.SetActive(true);
		
	}
	
	/// <summary>
	/// Finishes only once obj is deactivated, so the cut scene must switch itself off for the
	/// sequence to continue.
	/// </summary>
	IEnumerator WaitCoroutine(GameObject obj) {
		while (obj.activeSelf) {
			yield return null;
		} 
	}
}
