/*
 * Runs a sequence of color-spraying rounds on headbands moving along a conveyor, with one round
 * per touch. Init puts the machine, the UI bar and the headbands in their start positions. When
 * the machine's move-in tween completes, it calls ActionStart, which opens input. A touch on one
 * of the touchObject buttons presses that button, sprays its color and recolors the current
 * headband. A later NextStep message advances gameState and ends in CheckEndGame. That method
 * either moves the belt to the next headband and reopens input, or plays the ending once
 * MaxGameNum rounds are done.
 */
using UnityEngine;
using System.Collections;

public class GameController_128_c3 : MonoBehaviour {
	public Camera cam;
	Ray ray;
	RaycastHit hit;
	public GameObject[] touchObject = new GameObject[4];
	public Transform[] btn_down = new Transform[4];
	public Transform[] btn_origin = new Transform[4];
	/// <summary>
	/// Also the number of entries in hairBand that gameState indexes (0 to 7), so the end check
	/// fires once every slot has been used.
	/// </summary>
	int MaxGameNum = 8;
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public GameObject successActionItem;
	
	
	public float waitDelayTime;
	/// <summary>
	/// Idle countdown, which is only decremented while input is open; when it drops below zero, the
	/// wait prompt and the guide are shown again.
	/// </summary>
	float limitTime;
	
	bool bActionStart;
	public GameObject guide;
	public GameObject completeEff;
	public GameObject[] successAnswer = new GameObject[4];
	
	/// <summary>
	/// Index of the current headband, and the count of rounds already finished.
	/// </summary>
	int gameState;
	
	public GameObject ui_Bar;
	public GameObject machine;
	public Transform bar_in;
	public Transform bar_out;
	public Transform machine_in;
	public Transform machine_out;
	public float tweenTime;
	
	public UVMapScroller conveyorBelt;
	
	public GameObject hairBandParent;
	public GameObject[] hairBand = new GameObject[8];
	
	public Color[] _color = new Color[4];
	
	public GameObject[] spray;
	
	public GameObject[] btnEff = new GameObject[4];
	
	public GameObject sound_moveUI;
	public GameObject sound_conveyorMove;
	public GameObject sound_spray;
	public GameObject sound_moveUIwait;
	public GameObject sound_pushButton;
	
	public GameObject[] guideEff = new GameObject[4];
	public GameObject endEff;
	
	public Transform conveyor_out;
	public Transform conveyor_in;
	
	public Transform conveyor_out_2;
	
	/// <summary>
	/// Index of the last pressed button; it selects the spray, color, effect and answer for that
	/// round.
	/// </summary>
	int curPushState;
	
	public GameController_128_c3_2 gameCon_2;
	
	// Use this for initialization
	void Start () {
		Init ();
	}
	
	/// <summary>
	/// Places every object before the tweens start, so the machine and bar slide in from their
	/// "out" positions.
	/// </summary>
	void Init(){
		limitTime = waitDelayTime;
		if(startActionItem != null){
		 	startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
		gameState = 0;
		
		SettingMachines();		
	}
	
	
	void MoveMachineIn(){
		sound_moveUI.SendMessage("ActionStart");
		// The bar uses two thirds of tweenTime, so with tweenTime 1.5 it arrives after 1.0 s,
		// ahead of the machine.
		ITweenMoveTo(ui_Bar, bar_in.position, tweenTime/3*2, 0 );
		// Its completion calls ActionStart, so touch input stays closed until the machine is in
		// place.
		ITweenMoveTo(machine, machine_in.position, tweenTime, 0, "ActionStart", this.gameObject);	
		
	}
	void MoveMachineOut(){
		sound_moveUI.SendMessage("ActionStart");
		// The bar's completion triggers GoNextGame, which hands control to gameCon_2.
		ITweenMoveTo(ui_Bar, bar_out.position, tweenTime/3*2, 0, "GoNextGame", this.gameObject);
		ITweenMoveTo(machine, machine_out.position, tweenTime, 0);	
	}
	
	void ActionStart(){
		bActionStart = true;
		guide.SetActive(true);
		guide.SendMessage("ActionStart");
		StopConveyorBelt();
	}
	
	// Update is called once per frame
	void Update () {
		if(!bActionStart){
			return;
		}
		if(Input.GetMouseButtonDown(0)){
			ray = cam.ScreenPointToRay(Input.mousePosition);	
			if(Physics.Raycast(ray, out hit)){
				// The paused check comes after the raycast but before any state change, so clicks
				// made while paused are ignored.
				if(Time.timeScale == 0){
		       		return;
				}
				if(hit.transform.gameObject.tag == "MiniGameItem"){
					ObjectTouch(hit.transform.gameObject);
					limitTime = waitDelayTime;
					// Input stays closed from here until EnableTouch runs after the round ends,
					// including when the hit object is not one of the buttons.
					bActionStart = false;
					if(guide.activeSelf){
						guide.SendMessage("MoveActionStop");
						guide.SetActive(false);
					}
				}
			}
		}
		limitTime -= Time.deltaTime;
		if(limitTime < 0 ){
			limitTime = waitDelayTime;
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			if(!guide.activeSelf){
				guide.SetActive(true);
				guide.SendMessage("ActionStart");
			}
		}
	}
	void StartCheckEndGame(){
		StartCoroutine("CheckEndGame");		
	}
	IEnumerator CheckEndGame(){
		yield return new WaitForSeconds(1.0f);
		if(gameState - MaxGameNum >= 0){
			yield return new WaitForSeconds(1.0f);
			bActionStart = false;
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			endEff.SetActive(true);
			endEff.SendMessage("Start");
			MoveConveyorBelt();
			yield return new WaitForSeconds(2.0f);
			HairBandStop();
			
		}else{
			MoveConveyorBelt();
			yield return new WaitForSeconds(1.42f);
			StopConveyorBelt();
			EnableTouch();
			guide.SetActive(true);
			guide.SendMessage("ActionStart");
		}	
	}
	
	void ObjectTouch( GameObject obj ){
		Debug.Log("ObjectTouch : " + obj);
		// Matches by reference, so the button index becomes the color index for the whole round.
		for(int i=0; i<touchObject.Length; i++){
			if(obj == touchObject[i]){
				bActionStart = false;								
				curPushState = i;
				guideEff[curPushState].SetActive(true);
				guideEff[curPushState].SendMessage("Start");
				sound_pushButton.SendMessage("ActionStart");
				ITweenMoveTo(touchObject[i], btn_down[i].position, 0.3f, 0);				
				btnEff[i].SetActive(true);
				SprinkleSpray();
				return;	
			}
		}
	}
	
	void SprinkleSpray(){
		StartCoroutine("SetSprinkleSpray");		
	}
	IEnumerator SetSprinkleSpray(){
		// The 0.3 s wait matches the button-down tween, so the spray starts once the press
		// finishes.
		yield return new WaitForSeconds(0.3f);
		spray[curPushState].SetActive(true);
		sound_spray.SetActive(true);
		HairbandChangeColor();
		yield return new WaitForSeconds(2.5f);
		spray[curPushState].SetActive(false);
		sound_spray.SetActive(false);
	}
	
	
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay){
		iTween.MoveTo(v_obj, iTween.Hash(
				"position", v_pos,				
				"time", v_time,
				"delay", v_delay,
				"easeType", iTween.EaseType.easeInSine
				));
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget){
		iTween.MoveTo(v_obj, iTween.Hash(
				"position", v_pos,				
				"time", v_time,
				"delay", v_delay,
				"easeType", iTween.EaseType.easeInSine,
				"oncomplete", v_fName, "oncompletetarget", v_fTarget
				));
	}
	
	void SettingMachines(){
		
		ui_Bar.SetActive(true);
		ui_Bar.transform.position = bar_out.position;
		machine.transform.position = machine_out.position;
		hairBandParent.transform.position = conveyor_out.position;
		
		// Fills slots for childCount minus one children, each looked up by the name "Headband"
		// plus its index, and resets each one with Init.
		for(int i=0; i < (hairBandParent.transform.childCount - 1); i++){
			string name = "Headband" + i;
			hairBand[i] = hairBandParent.transform.FindChild(name).gameObject;
			hairBand[i].SendMessage("Init");
		}
		MoveMachineIn();
		MoveConveyorBelt();		
	}	
	
	void MoveConveyorBelt(){
		sound_conveyorMove.SetActive(true);
		sound_conveyorMove.SendMessage("ActionStart");
		conveyorBelt.GetComponent<UVMapScroller>().uvAnimationSpeed = new Vector2(0, 0.4f);
		hairBandParent.SendMessage("StartScrollMap");
	}
	void StopConveyorBelt(){
		sound_conveyorMove.SetActive(false);
		conveyorBelt.GetComponent<UVMapScroller>().uvAnimationSpeed = new Vector2(0, 0);
		hairBandParent.SendMessage("StopScrollMap");
	}
	
	void HairBandStop(){
		hairBandParent.transform.position = conveyor_out_2.position;
	}
	
	void HairbandChangeColor(){
		// Sends the button index and then its color to the headband for the current round.
		hairBand[gameState].SendMessage("GetNum", curPushState);
		hairBand[gameState].SendMessage("StartChange", _color[curPushState]);	
	}
	
	/// <summary>
	/// Only the button-return tween (0.6 s delay + 0.3 s) delays StartCheckEndGame, while gameState
	/// is raised at once, so the end check sees the updated count.
	/// </summary>
	void NextStep(){
		ShowFx();
		btnEff[curPushState].SetActive(false);
		ITweenMoveTo(touchObject[curPushState], btn_origin[curPushState].position, 0.3f, 0.6f, "StartCheckEndGame", this.gameObject);	
		gameState ++;				
	}
	void ShowFx(){
		// The clone gets the original's parent, so each round leaves its own effect instance next
		// to the template.
		GameObject tempFx = Instantiate(completeEff) as GameObject;
		tempFx.transform.parent = completeEff.transform.parent;
		tempFx.SetActive(true);
		successAnswer[curPushState].SetActive(true);
		successActionItem.SendMessage("ActionStart");
	}
	void EnableTouch(){
		bActionStart = true;
	}
	
	void GoNextGame(){
		gameCon_2.SendMessage("Init");
	}
}
