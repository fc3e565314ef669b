/*
 * Handles taps on the pig and sheep characters. The first tap on each spawns an effect at its
 * Eff_Pos child, opens its dialog, plays the tap sound and hides the pig or sheep hint. After
 * stopAndWaitAnimals, taps are ignored and traceLoopAction runs every 0.1 s. It forces each
 * animator's LoopAction off until tracingTime reaches 1.7, then switches the flags on and cancels
 * itself.
 */
using UnityEngine;

public class SongTouchContoller_02 : myTouchController {

	public AudioSource snd_touch;
	public Animator[] animals;
	public  GameObject dialog_npc_pig1; 
	public  GameObject dialog_npc_pig2;
	public  GameObject dialog_sheep1;
	public  GameObject dialog_sheep2;

	public  GameObject eff_prefab;

	public  GameObject touch_UI_Pig;
	public  GameObject touch_UI_Sheep;

	private bool notTouch = false;

	private float tracingTime;

	// Use this for initialization
	void Start () {
		touch_UI_Pig.SetActive (true);
		touch_UI_Sheep.SetActive (true);
	}
		


	public override void touchRelease (GameObject touchTarget) {

		if (notTouch) {
			return;
		}

		// This is null when the target lacks an Eff_Pos child. Because this class spawns the
		// effect first, a matched case then throws before its dialog opens.
		Transform t_eff = touchTarget.transform.FindChild ("Eff_Pos");

		switch(touchTarget.name){
		case "npc_pig1":

			// While the dialog is open, repeat taps on the same character do nothing.
			if(!dialog_npc_pig1.activeSelf){
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);
				dialog_npc_pig1.SetActive(true);
                snd_touch.Play();

				if(touch_UI_Pig.activeSelf){
					touch_UI_Pig.SetActive(false);
				}
			}
			break;

		case "npc_pig2":

			if(!dialog_npc_pig2.activeSelf){
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);
				dialog_npc_pig2.SetActive(true);
                snd_touch.Play();

				if(touch_UI_Pig.activeSelf){
					touch_UI_Pig.SetActive(false);
				}
			}
			break;

		// sheep1 and sheep2 share touch_UI_Sheep, so a tap on either one hides it.
		case "sheep1":

			if(!dialog_sheep1.activeSelf){
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);
				dialog_sheep1.SetActive(true);
                snd_touch.Play();

				if(touch_UI_Sheep.activeSelf){
					touch_UI_Sheep.SetActive(false);
				}
			}
			break;

		case "sheep2":
			Debug.Log("dialog_sheep2.activeSelf : "+ dialog_sheep2.activeSelf);

			if(!dialog_sheep2.activeSelf){
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);
				dialog_sheep2.SetActive(true);
                snd_touch.Play();

				if(touch_UI_Sheep.activeSelf){
					touch_UI_Sheep.SetActive(false);
				}
			}
			break;

		default:
			break;	
		}	
	}


	public void stopAndWaitAnimals(){

		if(touch_UI_Pig.activeSelf){
			touch_UI_Pig.SetActive(false);
		}
		if(touch_UI_Sheep.activeSelf){
			touch_UI_Sheep.SetActive(false);
		}
		Debug.Log("Stop message");
		// touchRelease checks this flag first, so from now on every tap is dropped.
		notTouch = true;

		touchEnable = false;
		InvokeRepeating ("traceLoopAction", 0f, 0.1f);
	}

	void traceLoopAction(){
		for(int i=0; i<animals.Length; i++){
			if(animals[i].GetBool("LoopAction")){
				animals[i].SetBool("LoopAction",false);
				Debug.Log("Loop Stop");
			}
		}

		tracingTime += Time.fixedDeltaTime;
		Debug.Log("tracing time : "+ tracingTime);
		if(tracingTime >= 1.7f){
			// The counter is reset before the flags are re-enabled, so the next stop request
			// counts from zero.
			tracingTime = 0;
			for(int i=0; i<animals.Length; i++){
				// The first loop of this same call has already turned every flag false, so this
				// branch sets all of them true.
				if(animals[i].GetBool("LoopAction") == false){
					animals[i].SetBool("LoopAction",true);
				}
			}
			CancelInvoke("traceLoopAction");
		}

	}


}
