/*
 * Runs the fork-road part of each path. GameManager_e103W1 sets mode and then calls
 * initObjectActives, initState and objectsActive, so only the stone, flower or rainbow group is
 * shown, and a start dialog follows one second later. Touching Left_eff or Right_eff records the
 * small or big choice in isBigMode and plays a choice dialog and click effect. ModeChange then
 * ends the game with the big or small end dialog in rainbow mode, or otherwise passes the choice
 * to GameManager_e103W1.GotoChant.
 */
using UnityEngine;
using System.Collections;

public class PathSelector : myTouchController
{
	//mode
	private readonly int MODE_STONE = 0;
	private readonly int MODE_FLOWER = 1;
	private readonly int MODE_RAINBOW = 2;
	
	//state control
	public GameManager_e103W1 gameManager;
	public Camera Sub_Camera;

	
	/// <summary>
	/// The switches below read 0 as stone, 1 as flower and 2 as rainbow. GameManager_e103W1 writes
	/// this value before calling initState.
	/// </summary>
	public int mode;
	

	/// <summary>
	/// False means small and true means big. Only touchRelease sets it, and ModeChange reads it.
	/// </summary>
	private bool isBigMode = false;

	public GameObject obj_Stones;
	public GameObject obj_Flowers;
	public GameObject obj_Rainbows;




	public GameObject dialog_ForkroadFlower;
	public GameObject dialog_ForkroadStone;
	public GameObject dialog_ForkroadRainbow;

	public GameObject dialog_Choice01;
	public GameObject dialog_Choice02;

	public GameObject dialog_rndStart01;
	public GameObject dialog_rndStart02;
	public GameObject dialog_rndStart03;

	//dialog Event
	public GameObject Dialog_Setup;
	public GameObject Dialog_Start_GameScene;
	public GameObject Dialog_Start_SecondGameScene;
	public GameObject Dialog_Game_End_Scene;
	public GameObject Dialog_Game_End_Scene_Big;
	public GameObject Dialog_Game_End_Scene_Small;
	public GameObject Dialog_RainbowStart_GameScene;

	//effect Objects
	public GameObject Eff_touchEff;

	public GameObject Eff_LeftTouchEff;
	public GameObject Eff_RightTouchEff;
	public Transform Pos_RainBowLeftEff;
	public Transform Pos_RainBowRightEff;
	public GameObject Eff_LeftClickEff;
	public GameObject Eff_RightClickEff;



	
	//sound
	public AudioSource Snd_Click01;
	public AudioSource Snd_Click02;

	

	

	// Use this for initialization
	void Start () {
		Debug.Log ("Start");
	}
	
	void OnEnable(){

	}
	
	//initial State
	public void initState(){

		// Only rainbow mode moves the two touch effects, to the rainbow anchor positions. Other
		// modes keep whatever positions the effects already have.
		if (mode == MODE_RAINBOW) {
			
			Eff_LeftTouchEff.transform.localPosition = Pos_RainBowLeftEff.localPosition;
			Eff_RightTouchEff.transform.localPosition = Pos_RainBowRightEff.localPosition;
			
		}
		
		StartCoroutine (delayAfterActive (1));

	}
	
	/// <summary>
	/// Reads gameManager.count after the delay. GoToPath increments count right after initState, so
	/// the value here is 1 on the first path and 2 on the second. Outside rainbow mode, any other
	/// count shows no start dialog.
	/// </summary>
	IEnumerator delayAfterActive(float delay){
	
		yield return new WaitForSeconds (delay);

		if(mode == MODE_RAINBOW) {

			Dialog_RainbowStart_GameScene.SetActive(true);
			// Rainbow mode switches the inherited targetCamera to Sub_Camera, and nothing here
			// switches it back.
			targetCamera = Sub_Camera;

		}else{

			Debug.Log("MOde = "+ gameManager.count);
			if(gameManager.count == 1) {
				
				Dialog_Start_GameScene.SetActive(true);
				
			} else if(gameManager.count == 2){
		
				Dialog_Start_SecondGameScene.SetActive(true);

			}

		}

	}


	//act Dialog_ForkroadNCV
	private void PlayForkroad_Dialog(){

		// Values outside 0 to 2 show no fork dialog.
		switch (mode) {
			case 0:
				dialog_ForkroadStone.SetActive (true);
				break;
			case 1:
				dialog_ForkroadFlower.SetActive (true);
				break;
			case 2:
				dialog_ForkroadRainbow.SetActive (true);
				break;
		}
	}
	
	//Stone & Flower mode controll
	private void ModeChange(){
	
		//finish or change mode
		if (mode == MODE_RAINBOW) {
			
			if(isBigMode){

				Dialog_Game_End_Scene_Big.SetActive(true);

			}else{

				Dialog_Game_End_Scene_Small.SetActive(true);
			
			}
		

		} else {
	
			// For stone and flower, the chosen size goes to GotoChant, which only shows the big or
			// small dialog.
			gameManager.GotoChant(isBigMode);
		
		}
	}
	
	private void ActiveTouchEff(){
		Eff_touchEff.SetActive (true);
		RandomStartDialog();
		
	}
	
	private void RandomStartDialog(){
		
		// The int Range excludes 3, so each of the three start dialogs is equally likely.
		int rnd = Random.Range (0, 3);
		
		switch (rnd) {
		case 0:
			dialog_rndStart01.SetActive(true);
			break;
		case 1:
			dialog_rndStart02.SetActive(true);
			break;
		case 2:
			dialog_rndStart03.SetActive(true);
			break;
		}
		
	}
	
	private void ChoiceDialog(){
		
		int rnd = Random.Range (0, 2);
		
		switch (rnd) {
		case 0:
			dialog_Choice01.SetActive(true);
			break;
		case 1:
			dialog_Choice02.SetActive(true);
			break;
		}
		
		
	}

	public override void touchRelease(GameObject touchTarget){
			
		// Guards against a null target. Both click sounds play for any non-null target, even one
		// that is neither effect.
		if (touchTarget != null) {

			Debug.Log("touchTarget : " + touchTarget.name);


			// Left means small and right means big. Each branch hides the shared Eff_touchEff and
			// spawns a click effect at the touched side.
			if (touchTarget.name.Equals ("Left_eff")) {
			
				Debug.Log ("LeftEff = small");

				//change mode - small

				isBigMode = false;
			

				//start ChoiceDialog
				ChoiceDialog ();

				Eff_touchEff.SetActive(false);

				GameObject clikEff =  Instantiate(Eff_LeftClickEff, Eff_LeftTouchEff.transform.position , Quaternion.identity) as GameObject;
				clikEff.SetActive(true);

			} else if (touchTarget.name.Equals ("Right_eff")) {
			
				Debug.Log ("RightEff = small");


				//change mode - big

				isBigMode = true;
			

				//start ChoiceDialog
				ChoiceDialog ();

				Eff_touchEff.SetActive(false);

				GameObject clikEff =  Instantiate(Eff_RightClickEff, Eff_RightTouchEff.transform.position , Quaternion.identity) as GameObject;
				clikEff.SetActive(true);
			
			}



			Snd_Click01.Play ();
			Snd_Click02.Play ();

		}

	}
	
	/// <summary>
	/// GameManager_e103W1 calls this before objectsActive, so only the group for the new mode ends
	/// up active.
	/// </summary>
	public void initObjectActives(){
	
		obj_Stones.SetActive (false);
		obj_Flowers.SetActive (false);
		obj_Rainbows.SetActive (false);
	
	}
	
	public void objectsActive(){
	
		switch (mode) {
		
		case 0:
			obj_Stones.SetActive(true);
			break;
		case 1:
			obj_Flowers.SetActive(true);
			break;
		case 2:
			obj_Rainbows.SetActive(true);
			break;
		
		}
	}

	
	
}
