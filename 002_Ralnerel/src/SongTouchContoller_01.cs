/*
 * Handles taps on the cow and duck characters of one scene. The first tap on each character opens
 * its dialog, plays the tap sound, spawns an effect at its Eff_Pos child and hides the matching
 * hint. stopAndWaitAnimals then blocks tap handling and starts traceLoopAction every 0.1 s. That
 * loop holds every animator's LoopAction flag off until tracingTime reaches 1.7, then turns all
 * flags back on and stops itself.
 */
using UnityEngine;

public class SongTouchContoller_01 : myTouchController {

	public AudioSource snd_touch;
	public Animator[] animals;

	public  GameObject dialog_npc_cow1; 
	public  GameObject dialog_npc_cow2;
	public  GameObject dialog_npc_duck1;
	public  GameObject dialog_npc_duck2;
	public  GameObject dialog_npc_duck3;

	public  GameObject eff_prefab;

	public  GameObject touch_UI_Cow;
	public  GameObject touch_UI_Duck;

	/// <summary>
	/// Set only by stopAndWaitAnimals. Once it is true, touchRelease ignores every later tap for
	/// the life of this component.
	/// </summary>
	private bool notTouch = false;

	private float tracingTime;

	// Use this for initialization
	void Start () {
		touch_UI_Cow.SetActive (true);
		touch_UI_Duck.SetActive (true);
	}

	public override void touchRelease(GameObject touchTarget) {

		if (notTouch) {
			return;
		}

		// This lookup runs for every target, before the switch. If a matched character has no
		// Eff_Pos child, t_eff is null and the Instantiate argument throws.
		Transform t_eff = touchTarget.transform.FindChild("Eff_Pos");

		// The match is exact and case-sensitive. Any other name falls to default and nothing
		// happens.
		switch(touchTarget.name){
		case "npc_cow1":

			// The dialog's active state blocks repeats: while it is open, further taps on npc_cow1
			// play no sound and spawn no effect.
			if(!dialog_npc_cow1.activeSelf){
				dialog_npc_cow1.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);
				Debug.Log("touch!!!!!!!!");
				// Both cows share touch_UI_Cow, so the first successful tap on either one hides
				// it.
				if(touch_UI_Cow.activeSelf){
					touch_UI_Cow.SetActive(false);
				}
			}
			break;

		case "npc_cow2":

			if(!dialog_npc_cow2.activeSelf){
				dialog_npc_cow2.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);
				Debug.Log("touch!!!!!!!!");
				if(touch_UI_Cow.activeSelf){
					touch_UI_Cow.SetActive(false);
				}
			}
			break;

		case "npc_duck1":

			if(!dialog_npc_duck1.activeSelf){
				dialog_npc_duck1.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);
				Debug.Log("touch!!!!!!!!");
				if(touch_UI_Duck.activeSelf){
					touch_UI_Duck.SetActive(false);
				}
			}
			break;

		case "npc_duck2":

			if(!dialog_npc_duck2.activeSelf){
				dialog_npc_duck2.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);
				Debug.Log("touch!!!!!!!!");
				if(touch_UI_Duck.activeSelf){
					touch_UI_Duck.SetActive(false);
				}
			}
			break;

		case "npc_duck3":

			if(!dialog_npc_duck3.activeSelf){
				dialog_npc_duck3.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);
				Debug.Log("touch!!!!!!!!");
				if(touch_UI_Duck.activeSelf){
					touch_UI_Duck.SetActive(false);
				}
			}
			break;

		default:
			break;	
		}	
			
	}


	public void stopAndWaitAnimals(){
		
		if(touch_UI_Cow.activeSelf){
			touch_UI_Cow.SetActive(false);
		}
		if(touch_UI_Duck.activeSelf){
			touch_UI_Duck.SetActive(false);
		}
		Debug.Log("Stop message");

		touchEnable = false;
		notTouch = true;
		// With a delay of 0, the first tick runs at once. A second call before the loop ends adds
		// another repeating invoke, and the later CancelInvoke by name stops both.
		InvokeRepeating ("traceLoopAction", 0f, 0.1f);
	}

	void traceLoopAction(){
		for(int i=0; i<animals.Length; i++){
			if(animals[i].GetBool("LoopAction")){
				animals[i].SetBool("LoopAction",false);
				Debug.Log("Loop Stop");
			}
		}

		// Each call adds fixedDeltaTime, not the 0.1 s repeat interval. With a 0.02 fixed step,
		// reaching 1.7 takes 85 calls, about 8.5 s.
		tracingTime += Time.fixedDeltaTime;
		Debug.Log("tracing time : "+ tracingTime);
		if(tracingTime >= 1.7f){
			for(int i=0; i<animals.Length; i++){
				animals[i].SetBool("LoopAction",true);
			}
			tracingTime = 0;
			CancelInvoke("traceLoopAction");
		}

	}


}
