/*
 * Runs a two-phase button minigame on a conveyor of headbands. In the first phase a tap on a
 * tagged button presses the machine and gives that button's index to the current headband as its
 * jewel. After that, gameState advances and the conveyor moves before input reopens. Once eight
 * headbands are done, isGameCrown switches Update to a crown phase where only button 0 is correct.
 * Steps are chained through iTween oncomplete callbacks and SendMessage, in the order ObjectTouch,
 * SetSprinkleJewel, NextStep, CheckEndGame. In both phases a countdown from waitDelayTime fires a
 * wait prompt when the player is idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController_128_c3_2 : MonoBehaviour {
	public Camera cam;
	private Ray ray;
	private RaycastHit hit;
	
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public GameObject successActionItem;
	
	[HideInInspector]
	public float waitDelayTime;
	/// <summary>
	/// Seconds left before the idle prompt; it is reset to waitDelayTime on each accepted tap and
	/// each time the prompt fires.
	/// </summary>
	private float limitTime;
	
	private	bool	bActionStart = false;
	
	public GameObject[] guideEff = new GameObject[4];
	public GameObject guide;
	public GameObject completeEff;
	
	/// <summary>
	/// Index of the headband being decorated; it indexes hairBand and counts up to MaxGameNum,
	/// where CheckEndGame switches to the crown phase.
	/// </summary>
	private int	gameState;
	private int	MaxGameNum = 8;
	
	// 잼 장착		
	public GameObject[] hairBand = new GameObject[8];
	
	// 밴드 움직이는 babd babd_Trans
	public GameObject ui_Bar, machine;
	public Transform bar_in, bar_out;
	public Transform machine_in, machine_out;
	public Transform pressPos;
	
	public float tweenTime;
	
	public UVMapScroller conveyorBelt;
	public GameObject hairBandParent;
	
	public GameObject[] touchObject = new GameObject[4];
	
	//sound
	public GameObject sound_moveUI, sound_conveyorMove, sound_press, sound_moveUIwait, sound_pushButton;
	
	public	Transform conveyor_out;
	public  Transform conveyor_in;
	public  Transform conveyor_in_2;
	
	public GameObject[] btnEff = new GameObject[4];
	public Transform[] btn_down = new Transform[4];
	public Transform[] btn_origin = new Transform[4];
	
	
	private float	time = 0.4f;
	
	public GameObject endEff;
	
	
	private	bool	firstMoveConveyor = true;
	/// <summary>
	/// Index of the last pressed button, read after the tween callbacks by NextStep, ShowFx and
	/// HairbandChangeJewel.
	/// </summary>
	private	int		curPushState;
	
	public GameObject daisyCrown;
	public GameObject crownJewel;
	
	
	private bool isGameCrown = false;
	public GameObject[] successAnswer = new GameObject[4];
	public GameObject guide3;
	public GameObject[] guideObjs;
	/// <summary>
	/// Records which crown-phase guides ActionStart shows; a wrong button's entry is cleared so its
	/// guide stays hidden.
	/// </summary>
	private bool[] guideObjsOn = new bool[4];
	public GameObject waitActionItem_3;
	public GameObject failSound;
	public GameObject successActionItem_3;
	
	void Start()
	{
		
	}
	
	/// <summary>
	/// Resets the idle timer and gameState, fires startActionItem and lays out the machines, and
	/// marks every crown guide visible again.
	/// </summary>
	private void Init() {
		limitTime = waitDelayTime;
		
		if (startActionItem != null) {
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
		
		// 이것저것 초기화 해준다.
		gameState = 0;
		
		SettingMachines();
		
		// 진짜 게임 
		isGameCrown = false;
		
		for (int i = 0; i < guideObjs.Length; i++) {
			guideObjsOn[i] = true;
		}
		
	}
	
	void MoveMachineIn() {
		sound_moveUIwait.SendMessage("ActionStart");
		
		// The bar arrives in two thirds of tweenTime, so with tweenTime 3 it lands after 2 seconds
		// while the machine takes 3.
		ITweenMoveTo(ui_Bar, bar_in.position, tweenTime/3f*2f, 0f);
		ITweenMoveTo(machine, machine_in.position, tweenTime, 0f);
	}
	
	void MoveMachineOut() {
		sound_moveUI.SendMessage("ActionStart");
		
		ITweenMoveTo(ui_Bar, bar_in.position, tweenTime, 0f, "GoNextGame", this.gameObject);
		ITweenMoveTo(machine, machine_out.position, tweenTime, 0f);
	}
	
	/// <summary>
	/// Reopens input and restarts the guide; in the crown phase it also shows only the guides of
	/// buttons not yet rejected.
	/// </summary>
	void ActionStart() {
		bActionStart = true;
		guide.SetActive(true);
		guide.SendMessage("ActionStart");
		
		if (isGameCrown == true) {
			for (int i = 0; i < guideObjs.Length; i++) {
				if (guideObjsOn[i]) {
					guideObjs[i].SetActive (true);
				} else {
					guideObjs[i].SetActive (false);
				}
			}
			
		}
	}
	
	void Update()
	{
		if (bActionStart == false) {
			return ;
		}
		
		if (isGameCrown == false) {
			// 이기는 게임
			if (Input.GetMouseButtonDown(0)) {
				ray = cam.ScreenPointToRay(Input.mousePosition);
				
				if (Physics.Raycast(ray, out hit)) {
					if(Time.timeScale == 0f) {
						return;
					}
					
					// Only objects tagged MiniGameItem count; input then stays closed until the
					// callback chain calls ActionStart again.
					if (hit.transform.gameObject.tag == "MiniGameItem") {
						ObjectTouch(hit.transform.gameObject);
						
						// 정답을 건드렸을 경우
						limitTime = waitDelayTime;
						bActionStart = false;
						if ( guide.activeSelf ) {
							guide.SendMessage("MoveActionStop");
							guide.SetActive(false);
						}
					}
				}
			}
			
			// Update returns early while input is closed, so this countdown only runs while a tap
			// is expected.
			limitTime -= Time.deltaTime;
			
			if (limitTime < 0f) {
				// 습관적으로 wait 버튼 보여주기
				
				limitTime = waitDelayTime;
				
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				
				if (guide.activeSelf == false) {
					guide.SetActive(true);
					guide.SendMessage("ActionStart");
				}
				
			}
		} else {
			if (Input.GetMouseButtonDown(0)) {
				ray = cam.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit)) {
					if(Time.timeScale == 0f) {
						return;
					}
					
					if (hit.transform.gameObject.tag == "MiniGameItem") {
						
						limitTime = waitDelayTime;
						bActionStart = false;
						ObjectTouch_3(hit.transform.gameObject);
						
						if ( guide.activeSelf ) {
							guide.SendMessage("MoveActionStop");
							guide.SetActive(false);
						}
					}
				}
			}
			
			limitTime -= Time.deltaTime;
			if (limitTime < 0f) {
				// 습관적으로 wait 버튼 보여주기
				limitTime = waitDelayTime;
				waitActionItem_3.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void StartCheckEndGame() {
		StartCoroutine("CheckEndGame");
	}
	
	/// <summary>
	/// Waits 1.5 seconds, hides the decorated headband's jewel effect and moves on. Once gameState
	/// reaches 8, the end action fires and the conveyor runs with the hairband parent watching
	/// conveyor_in_2, and isGameCrown switches phases. Otherwise the belt runs 1.42 seconds, stops
	/// and input reopens.
	/// </summary>
	IEnumerator CheckEndGame() {
		yield return new WaitForSeconds (1.5f);
		
		// This runs before the increment, while gameState still points at the headband just
		// decorated.
		hairBand[gameState].SendMessage("DisableJewelEffect");
		
		gameState++;
		
		if (gameState - MaxGameNum >= 0) {
			yield return new WaitForSeconds(1f);
			
			bActionStart = false;
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			
			MoveConveyorBelt();
			
			endEff.SetActive(true);
			endEff.SendMessage("Start");
			hairBandParent.SendMessage("StartCheckPos", conveyor_in_2.transform.position.z);
			hairBandParent.SendMessage("SetGameMode");
			
			isGameCrown = true;
			
		} else {
			MoveConveyorBelt();
			yield return new WaitForSeconds(1.42f);
			
			StopConveyorBelt();
			EnableTouch();
		}
	}
	
	// 정답 누른 상황
	void ObjectTouch(GameObject obj) {
		// Finds which touchObject was hit; an object not in the array does nothing. A match
		// presses that button down and starts the jewel step with its index.
		UnityEngine.Debug.Log("ObjectTouch : " + obj);
		for (int i = 0; i < touchObject.Length; i++) {
			if (obj == touchObject[i]) {
				bActionStart = false;
				
				curPushState = i;
				guideEff[curPushState].SetActive(true);
				guideEff[curPushState].SendMessage("Start");
				
				sound_pushButton.SendMessage("ActionStart");
				
				ITweenMoveTo(touchObject[i], btn_down[i].position, 0.3f, 0f);
				btnEff[i].SetActive(true);
				
				SprinkleJewel();
				break;
			}
		}
	}
	
	/// <summary>
	/// Crown-phase handler. A wrong button sinks and comes back up, its oncomplete calls
	/// ActionStart to reopen input, and it is untagged and its guide turned off so it cannot be
	/// picked again. Button 0 starts GameStep_3.
	/// </summary>
	void ObjectTouch_3(GameObject obj) {
		UnityEngine.Debug.Log("ObjectTouch : " + obj);
		for (int i = 0; i < touchObject.Length; i++) {
			if (obj == touchObject[i]) {
				bActionStart = false;
				
				curPushState = i;
				
				if (curPushState != 0) {
					failSound.SendMessage("ActionStart");
					ITweenMoveTo(touchObject[i], btn_down[i].position, 0.3f, 0f);
					
					ITweenMoveTo(touchObject[i], btn_origin[i].position, 0.3f, 0.3f, "ActionStart", this.gameObject);
					
					touchObject[i].tag = "Untagged";
					guideObjsOn[i] = false;
					
				} else {
					ITweenMoveTo(touchObject[i], btn_down[i].position, 0.3f, 0f);
					btnEff[i].SetActive(true);
					GameStep_3();
				}
				guideEff[curPushState].SetActive(true);
				guideEff[curPushState].SendMessage("Start");
				
				sound_pushButton.SendMessage("ActionStart");
				
				break;
			}
		}
	}
	
	void SprinkleJewel() {
		StartCoroutine("SetSprinkleJewel");
	}
	
	/// <summary>
	/// Presses the machine 0.3 seconds after the tap. GetNum goes to the headband before
	/// ChangeJewel, so the right jewel is created, and the return tween calls NextStep.
	/// </summary>
	IEnumerator SetSprinkleJewel() {
		yield return new WaitForSeconds (0.3f);
		
		ITweenMoveTo(machine, pressPos.position, 0.3f, 0f);
		sound_press.SendMessage("ActionStart");
		
		HairbandChangeJewel();
		
		yield return new WaitForSeconds(0.3f);
		
		hairBand[gameState].SendMessage("ChangeJewel");
		
		ITweenMoveTo(machine, machine_in.position, 0.3f, 0f, "NextStep", this.gameObject);
	}
	
	void GameStep_3() {
		StartCoroutine("SetGameStep_3");
	}
	
	/// <summary>
	/// Uses the same press timing as SetSprinkleJewel, but shows the crown jewel, lifts button 0
	/// and ends with ClearGame.
	/// </summary>
	IEnumerator SetGameStep_3() {
		yield return new WaitForSeconds (0.3f);
		
		ITweenMoveTo(machine, pressPos.position, 0.3f, 0f);
		sound_press.SendMessage("ActionStart");
		
		yield return new WaitForSeconds(0.3f);
		
		crownJewel.SetActive(true);
		
		ITweenMoveTo(machine, machine_in.position, 0.3f, 0f, "ClearGame", this.gameObject);
		
		ITweenMoveTo(touchObject[0], btn_origin[0].position, 0.3f, 0f);
		btnEff[0].SetActive(false);
		
		GameObject newCleanFx;
		newCleanFx = Instantiate(completeEff) as GameObject;
		newCleanFx.transform.parent = completeEff.transform.parent;
		newCleanFx.SetActive(true);
	}
	
	void ClearGame() {
		successActionItem_3.SendMessage("ActionStart");
	}
	
	/// <summary>
	/// Both overloads move linearly; the second also names a method to call on v_fTarget when the
	/// move ends, which is how this class chains its steps.
	/// </summary>
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay) {
		iTween.MoveTo (v_obj, iTween.Hash(
			"position", v_pos,
			"time", v_time,
			"delay", v_delay,
			"easeType", iTween.EaseType.linear
		));
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget) {
		iTween.MoveTo (v_obj, iTween.Hash(
			"position", v_pos,
			"time", v_time,
			"delay", v_delay,
			"easeType", iTween.EaseType.linear,
			"oncomplete", v_fName,
			"oncompletetarget", v_fTarget
		));
	}
	
	/// <summary>
	/// Places the bar and machine at their out positions before MoveMachineIn slides them in. The
	/// loop runs childCount - 1 times, so with nine children it collects Headband0 through
	/// Headband7 by name and calls Init on each.
	/// </summary>
	private void SettingMachines() {
		ui_Bar.SetActive(true);
		ui_Bar.transform.position = bar_out.position;
		machine.transform.position = machine_out.position;
		
		for (int i = 0; i < hairBandParent.transform.childCount - 1; i++) {
			string s = "Headband" + i;
			
			hairBand[i] = hairBandParent.transform.FindChild(s).gameObject;
			hairBand[i].SendMessage("Init");
		}
		
		MoveMachineIn();
		// The hairband parent reports back once its z passes conveyor_in.
		hairBandParent.SendMessage("StartCheckPos", conveyor_in.transform.position.z);
		
		daisyCrown.SetActive (true);
	}
	
	void MoveConveyorBelt() {
		sound_conveyorMove.SetActive(true);
		sound_conveyorMove.SendMessage("ActionStart");
		
		// The belt texture and the hairband parent start together, and StopConveyorBelt halts
		// both.
		conveyorBelt.GetComponent<UVMapScroller>().uvAnimationSpeed = new Vector2(0.0f, 0.4f); // x, y
		hairBandParent.SendMessage("StartScrollMap");
	}
	
	void StopConveyorBelt() {
		sound_conveyorMove.SetActive(false);
		
		conveyorBelt.GetComponent<UVMapScroller>().uvAnimationSpeed = new Vector2(0.0f, 0.0f); // x, y
		hairBandParent.SendMessage("StopScrollMap");
	}
	
	void HairbandChangeJewel() {
		hairBand[gameState].SendMessage("GetNum", curPushState);
	}
	
	void HairBandStop() {
		hairBandParent.SendMessage("StopScrollMap");
	}
	
	void NextStep() {
		ShowFx();
		
		btnEff[curPushState].SetActive(false);
		
		// The button rises after a 0.6 second delay, and StartCheckEndGame runs only once it is
		// back up.
		ITweenMoveTo(touchObject[curPushState], btn_origin[curPushState].position, 0.3f, 0.6f, "StartCheckEndGame", this.gameObject);
	}
	
	void ShowFx() {
		GameObject newCleanFx;
		newCleanFx = Instantiate(completeEff) as GameObject;
		newCleanFx.transform.parent = completeEff.transform.parent;
		newCleanFx.SetActive(true);
		
		successAnswer[curPushState].SetActive(true);
		
		successActionItem.SendMessage("ActionStart");
	}
	
	void EnableTouch() {
		ActionStart();
	}
}
