/*
 * Runs the star-collecting game as a state machine that Update polls every frame, with each
 * working state acting once before falling to eStandBy. eStart finds the input manager and fills
 * three start lanes, and eGuide shows the guide dialog. Set_eStartInvokeRepeating must then be
 * called to start spawning a star or snow object every 6 seconds and to turn on autoplay after 180
 * seconds. Get_Star counts down the six stars, and reaching zero triggers the ending run.
 */
using UnityEngine;
using System.Collections;

public class epS204C1_Game_Manager : MonoBehaviour {

	/// <summary>
	/// Every state except eStandBy sets the state to eStandBy after running, so each one fires
	/// exactly once per entry.
	/// </summary>
	enum epS204C1GameState { eStart, eGuide, eStartInvokeRepeating, eEndding, eStandBy };
	epS204C1GameState gameState  = epS204C1GameState.eStart;
	
	epS204C1_Input_Manager Input_Manager;
	
	/// <summary>
	/// Holds three lane positions (x -0.5, 1, 2.5 at z -205), added once in eStart; spawns pick one
	/// at random.
	/// </summary>
	ArrayList start_Position =  new ArrayList();
	bool OnAutoPlay = false;
	
	public GameObject pritevio;
	public GameObject boots;
	public GameObject t_collider;

	public  GameObject [] snow_Object;
	public  GameObject [] star_Object;	
	public GameObject[] ui_Star_Number;
	
	int total_Get_Star = 6;
	
	
	public GameObject guide_Dialog;
	public GameObject ending_Dialog;
	
	public GameObject[] end_Position;
	
	public AudioClip end_SE;
	
	void Start () {
	}
	
	void Update () {
		GameState();
		
		if (OnAutoPlay) 
			Auto_Play();
	}
		
	public void GameState () {
		switch (gameState){
			case epS204C1GameState.eStart: 
				OnAutoPlay = false;
				
				Get_Input_Manager();
				
				start_Position.Add(new Vector3(-0.5f, 0.70f,-205));
				start_Position.Add(new Vector3(1f, 0.70f, -205));
				start_Position.Add(new Vector3(2.5f, 0.70f, -205));
				
				gameState = epS204C1GameState.eGuide;
			break;
			
			case epS204C1GameState.eGuide: 
				guide_Dialog.SetActive(true);
				
				gameState = epS204C1GameState.eStandBy;				
			break;
			
			case epS204C1GameState.eStartInvokeRepeating: 
				// The first spawn comes after 4 seconds, then one every 6 seconds until
				// CancelInvoke runs in the ending.
				InvokeRepeating("Random_Object",4,6);
				Invoke("Set_AutoPlay", 180);
				
				gameState = epS204C1GameState.eStandBy;
			break;
			
			case epS204C1GameState.eEndding:				
				Endding_Run_Pritevio_Boots();
				
				gameState = epS204C1GameState.eStandBy;	
			break;

			case epS204C1GameState.eStandBy:
			break;
		}
	}

	public void Set_eStartInvokeRepeating() {
		gameState = epS204C1GameState.eStartInvokeRepeating;
	}

	public void Get_Input_Manager() {
		GameObject go = GameObject.Find("Input_Manager");
		Input_Manager = (epS204C1_Input_Manager)go.GetComponent("epS204C1_Input_Manager");
	}
	
	
	public void Random_Object() {
		// The integer Random.Range excludes its upper bound, so this gives 0 or 1, an even split
		// between star and snow.
		if(Random.Range(0,2) == 0)  Set_Start_Star();
		else Set_Start_Snow();
	}
	
	public void Set_Start_Snow() {
		int i = 0;
		// Only the first idle snow object is launched; if every snow object is already moving,
		// nothing spawns this time.
		for(i = 0; i < snow_Object.Length; i++){
			if(!snow_Object[i].GetComponent<epS204C1_Object>().Get_isMoving()){
				int p = Random.Range(0, start_Position.Count);

				snow_Object[i].gameObject.SetActive(true);
				snow_Object[i].gameObject.transform.position = (Vector3)start_Position[p];
	
				snow_Object[i].gameObject.SendMessage("Set_isMoving", true);	
				break;
			}
		}		
	}
	
	public void Set_Start_Star() {		
		bool checkArray = false;
		int limitCount = 0;
		
		// Random probing gives up after 1000 misses, so when every star is moving or already
		// collected, no star is launched.
		while(!checkArray && limitCount < 1000){
		
			int i = Random.Range(0, star_Object.Length);
			if(!star_Object[i].GetComponent<epS204C1_Object>().Get_isMoving()	
				&& !star_Object[i].GetComponent<epS204C1_Object>().Get_isComplate()){
					
				int p = Random.Range(0, start_Position.Count);
				
				star_Object[i].gameObject.transform.position = (Vector3)start_Position[p];
				star_Object[i].GetComponent<epS204C1_Object>().Set_nowPosition(i);
				
				star_Object[i].gameObject.SendMessage("Set_isMoving", true);			
			
				checkArray = true;
			}
			else {
				limitCount++;
			}
		}
	}
	
	
	
	/// <summary>
	/// Marks the star collected and hides it, then pushes its UI marker to local z 30. The count
	/// starts at 6, so the sixth call reaches 0 and starts the ending; any later calls go negative
	/// and skip the marker move.
	/// </summary>
	public void Get_Star(int i) {
		
		star_Object[i].GetComponent<epS204C1_Object>().Set_isComplate(true);
		star_Object[i].SetActive(false);
		
		total_Get_Star--;
		
		if (total_Get_Star >= 0) {
			int offset_z = 30;
			
			Vector3 starPos = ui_Star_Number[i].gameObject.transform.localPosition;
			starPos.z = offset_z;
			ui_Star_Number[i].gameObject.transform.localPosition = starPos;
		}
		
		if (total_Get_Star == 0) gameState = epS204C1GameState.eEndding;
	}
	
	
	public void Endding() {		
		ending_Dialog.SetActive(true);
	}
	
	public bool Get_AutoPlayMode() { 
		return OnAutoPlay;
	}
	
	public void Set_AutoPlay() {		
		OnAutoPlay = true;
	}
	
	public void Auto_Play() {
		// Each frame, every moving, uncollected star has its x snapped to the collider's x, so it
		// runs into the collider and gets collected without input.
		bool isTrue = true;
		
		foreach (GameObject x in star_Object) {
			if(x.GetComponent<epS204C1_Object>().Get_isMoving() == isTrue
				&& !x.GetComponent<epS204C1_Object>().Get_isComplate()){
				
				Vector3 starPos = x.gameObject.transform.position;
				starPos.x = t_collider.gameObject.transform.position.x;
				x.gameObject.transform.position = starPos;
			}
		}
	}
	
	public void Endding_Run_Pritevio_Boots() {
		// Stops both the repeating spawn and a pending Set_AutoPlay if it has not fired yet.
		CancelInvoke();
		
		Input_Manager.Set_Touch_Disable();
		GetComponent<AudioSource>().PlayOneShot(end_SE);
				
		// Both figures move only in z, over 12 seconds, to the end point of the lane the input
		// manager reports. The dialog opens after 3 seconds, while they are still moving.
		iTween.MoveTo(pritevio.gameObject, iTween.Hash("z", end_Position[Input_Manager.Get_nowPosition()].gameObject.transform.position.z,"time",12,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(boots.gameObject, iTween.Hash("z", end_Position[Input_Manager.Get_nowPosition()].gameObject.transform.position.z,"time",12,"easeType",iTween.EaseType.linear));
		
		Invoke("Endding",3);
	}
	
	void Main () {
	}
}
