/*
 * Runs the character-selection screen between games, reading shared progress from a
 * StateSender_e204W2 found in the scene. Start restores which characters were already picked and
 * their stored colour, locks them out of touch and shows matching dialogs, then shows a start
 * prompt or, at a play count of 3, the ending. Touching a character opens its choice dialog and
 * writes the chosen index and flag back to the state sender for the next scene. Until a touch
 * arrives, update keeps re-showing the start prompt every waitTime seconds.
 */
using UnityEngine;
using System.Collections;

public class BridgeController_e204W2 : myTouchController {

	/// <summary>
	/// Local copies of the state sender's per-character flags and colour indices, loaded once in
	/// Start and read only there.
	/// </summary>
	private bool isBennySelected;
	private int BennySelectColor;

	private bool isIsaSelected;
	private int IsaSelectColor;

	private bool isTicoSelected;
	private int TicoSelectColor;

	public GameObject Char_Benny;
	public GameObject Char_Isa;
	public GameObject Char_Tico;

	public GameObject Dialog_ClearBenny;
	public GameObject Dialog_ClearIsa;
	public GameObject Dialog_ClearTico;

	public GameObject[] Dialog_ActiveBennyColor;
	public GameObject[] Dialog_ActiveIsaColor;
	public GameObject[] Dialog_ActiveTicoColor;

	public GameObject Dialog_ChoiceBenny;
	public GameObject Dialog_ChoiceTico;
	public GameObject Dialog_ChoiceIsa;

	public GameObject Dialog_DefaultColorBenny;
	public GameObject Dialog_DefaultColorIsa;
	public GameObject Dialog_DefaultColorTico;

	public GameObject Eff_Benny;
	public GameObject Eff_Isa;
	public GameObject Eff_Tico;

	public GameObject Dialog_Start01;
	public GameObject Dialog_Start02;

	private StateSender_e204W2 stateSender;

	public GameObject Dialog_GameEnding;

	/// <summary>
	/// Idle timer state: update advances stime only while isStop is false, and a touch stops it.
	/// </summary>
	private bool isStop;
	private float stime;
	public float waitTime;


	void Start() {
		stateSender = FindObjectOfType<StateSender_e204W2>();
		
		if (stateSender != null) {
			
			// A count of 3 schedules the ending instead of a prompt; 0 shows the first start
			// dialog and 1 or 2 the second.
			if (stateSender.playCount == 3) {
				Debug.Log ("Clear");
				StartCoroutine("Ending");
			
			} else if (stateSender.playCount == 0) {
				Dialog_Start01.SetActive (true);
			} else if (stateSender.playCount <= 2) {
				Dialog_Start02.SetActive (true);
			}
			
			isIsaSelected = stateSender.isIsaSelected;
			isBennySelected = stateSender.isBennySelected;
			isTicoSelected = stateSender.isTicoSelected;

			IsaSelectColor = stateSender.IsaSelectColor;
			TicoSelectColor = stateSender.TicoSelectColor;
			BennySelectColor = stateSender.BennySelectColor;

			// A character already chosen has its collider disabled so it can't be touched again.
			// Only two stored colours per character map to an active-colour dialog; for Isa, 2
			// shows element 0 and 3 shows element 1, and any other value leaves both hidden.
			if (isIsaSelected) {
				Char_Isa.collider.enabled = false;
				Dialog_ClearIsa.SetActive(true);
				Eff_Isa.SetActive(false);
				Dialog_DefaultColorIsa.SetActive(false);

				if (IsaSelectColor == 2) {
					Dialog_ActiveIsaColor [0].SetActive (true);
				} else if (IsaSelectColor == 3) {
					Dialog_ActiveIsaColor [1].SetActive (true);
				}
			}
			
			if (isBennySelected) {
				Char_Benny.collider.enabled = false;
				Dialog_ClearBenny.SetActive(true);
				Eff_Benny.SetActive(false);
				Dialog_DefaultColorBenny.SetActive(false);
			
				if (BennySelectColor == 0) {
					Dialog_ActiveBennyColor [0].SetActive (true);
				} else if (BennySelectColor == 4) {
					Dialog_ActiveBennyColor [1].SetActive (true);
				}
			}
			
			if (isTicoSelected) {
				Char_Tico.collider.enabled = false;
				Dialog_ClearTico.SetActive(true);
				Eff_Tico.SetActive(false);
				Dialog_DefaultColorTico.SetActive(false);
			
				if (TicoSelectColor == 1) {
					Dialog_ActiveTicoColor [0].SetActive (true);
				} else if (TicoSelectColor == 5) {
					Dialog_ActiveTicoColor [1].SetActive (true);
				}
			}
	
		}
	}

	/// <summary>
	/// A null target does nothing. Any other target disables touch and stops the idle timer, even
	/// when its name matches none of the three characters.
	/// </summary>
	public override void touchRelease(GameObject touchTarget) {

			if(touchTarget != null) {
				touchEnable = false;
				timerStop ();
				
				if(touchTarget.name.Equals("npc_Benny")){

					Dialog_ChoiceBenny.SetActive(true);
					Eff_Benny.SetActive(false);
					// GameController_e204W2 reads this index as selectedCharacter, so 0, 1 and 2
					// must name the same characters in both classes.
					stateSender.selectedTargetIndex = 0;
					stateSender.isBennySelected = true;
				}else if(touchTarget.name.Equals("npc_Isa")){
					Dialog_ChoiceIsa.SetActive(true);
					Eff_Isa.SetActive(false);
					stateSender.selectedTargetIndex = 1;
					stateSender.isIsaSelected = true;
				}else if(touchTarget.name.Equals("npc_Tico")){
					Dialog_ChoiceTico.SetActive(true);
					Eff_Tico.SetActive(false);
					
					stateSender.selectedTargetIndex = 2;
					stateSender.isTicoSelected = true;
				}
			}
	}

	IEnumerator Ending() {
		yield return new WaitForSeconds (2.5f);
		Dialog_GameEnding.SetActive (true);
	}

	/// <summary>
	/// Each time stime reaches waitTime the prompt is shown again and stime restarts from 0. With a
	/// play count of 3 or more neither prompt appears, but the timer keeps cycling.
	/// </summary>
	public override void update () {
		if (!isStop) {
			stime += Time.deltaTime;
			
			if(stime >= waitTime) {
				if (stateSender.playCount == 0) {
					Dialog_Start01.SetActive (true);
				} else if (stateSender.playCount <= 2) {
					Dialog_Start02.SetActive (true);
				}
				stime = 0;
			}
		}
	}
	
	private void timerStart() {
		stime = 0f;
		isStop = false;
	}
	
	private void timerStop() {
		isStop = true;
		stime = 0f;
	}
}
