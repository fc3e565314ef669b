/*
 * Handles taps on nine characters (two cows, three ducks, two pigs, two sheep) that share one
 * hint, touch_UI. The first tap on each character opens its dialog, plays the sound, spawns the
 * effect at its Eff_Pos child and hides the hint. stopAndWaitAnimals blocks taps and starts
 * traceLoopAction every 0.1 s. That loop holds each animator's LoopAction off until tracingTime
 * reaches 1.9, then turns the flags back on and cancels itself. touchEnable() lifts the block so
 * that taps can resume.
 */
using UnityEngine;

public class SongTouchContoller_03 : myTouchController {

	public AudioSource snd_touch;

	public Animator[] animals;

	public  GameObject dialog_npc_cow3; 
	public  GameObject dialog_npc_cow4;
	public  GameObject dialog_npc_duck4;
	public  GameObject dialog_npc_duck5;
	public  GameObject dialog_npc_duck6;
	public  GameObject dialog_npc_pig3;
	public  GameObject dialog_npc_pig4;
	public  GameObject dialog_sheep3;
	public  GameObject dialog_sheep4;

	public  GameObject eff_prefab;

	/// <summary>
	/// One hint serves every character here, so the first successful tap on any of them hides it.
	/// </summary>
	public  GameObject touch_UI;

	private bool notTouch = false;

	private float tracingTime;

	// Use this for initialization
	void Start () {
		touch_UI.SetActive (true);
	}

	public override void touchRelease(GameObject touchTarget) {

		if (notTouch) {
			return;
		}

		// When a matched target has no Eff_Pos child, t_eff is null and the Instantiate call in
		// that case throws, after the dialog has already opened.
		Transform t_eff = touchTarget.transform.FindChild("Eff_Pos");

		// The sheep cases match the names sheep_3 and sheep_4, with an underscore. A target named
		// any other way reaches default and is ignored.
		switch(touchTarget.name){
		case "npc_cow3":

			// An open dialog blocks repeats. The sound and effect fire again only after the dialog
			// has been deactivated elsewhere.
			if(!dialog_npc_cow3.activeSelf){
				
				dialog_npc_cow3.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);

				if(touch_UI.activeSelf){
					touch_UI.SetActive(false);
				}
			}
			break;

		case "npc_cow4":

			if(!dialog_npc_cow4.activeSelf){
				
				dialog_npc_cow4.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);

				if(touch_UI.activeSelf){
					touch_UI.SetActive(false);
				}
			}
			break;

		case "npc_duck4":

			if(!dialog_npc_duck4.activeSelf){
				
				dialog_npc_duck4.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);

				if(touch_UI.activeSelf){
					touch_UI.SetActive(false);
				}
			}
			break;

		case "npc_duck5":

			if(!dialog_npc_duck5.activeSelf){
				
				dialog_npc_duck5.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);

				if(touch_UI.activeSelf){
					touch_UI.SetActive(false);
				}
			}
			break;

		case "npc_duck6":

			if(!dialog_npc_duck6.activeSelf){
				
				dialog_npc_duck6.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);

				if(touch_UI.activeSelf){
					touch_UI.SetActive(false);
				}
			}
			break;

		case "npc_pig3":

			if(!dialog_npc_pig3.activeSelf){
				
				dialog_npc_pig3.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);

				if(touch_UI.activeSelf){
					touch_UI.SetActive(false);
				}
			}
			break;

		case "npc_pig4":

			if(!dialog_npc_pig4.activeSelf){
				
				dialog_npc_pig4.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);

				if(touch_UI.activeSelf){
					touch_UI.SetActive(false);
				}
			}
			break;

		case "sheep_3":

			if(!dialog_sheep3.activeSelf){
				
				dialog_sheep3.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation );

				if(touch_UI.activeSelf){
					touch_UI.SetActive(false);
				}
			}
			break;

		case "sheep_4":

			if(!dialog_sheep4.activeSelf){
				
				dialog_sheep4.SetActive(true);
                snd_touch.Play();
				Instantiate(eff_prefab,t_eff.position,t_eff.localRotation);

				if(touch_UI.activeSelf){
					touch_UI.SetActive(false);
				}
			}
			break;

		default:
			break;	
		}	

	}

	public void stopAndWaitAnimals(){

		// The tap cases check activeSelf first, but this line does not. Calling SetActive(false)
		// on an inactive object leaves it inactive.
		touch_UI.SetActive (false);

		Debug.Log("Stop message");

		notTouch = true;
		// The base prefix is required because the touchEnable method below hides the inherited
		// touchEnable member of the same name.
		base.touchEnable = false;
		InvokeRepeating ("traceLoopAction", 0f, 0.1f);
	}

	/// <summary>
	/// Clears both blocks set by stopAndWaitAnimals. It does not cancel a traceLoopAction loop that
	/// is still running.
	/// </summary>
	public void touchEnable(){
		notTouch = false;
		base.touchEnable = true;
	}

	void traceLoopAction(){
		for(int i=0; i<animals.Length; i++){
			if(animals[i].GetBool("LoopAction")){
				animals[i].SetBool("LoopAction",false);
				Debug.Log("Loop Stop");
			}
		}

		// Each 0.1 s call adds fixedDeltaTime. With a 0.02 fixed step, 1.9 is reached after 95
		// calls, about 9.5 s.
		tracingTime += Time.fixedDeltaTime;
		Debug.Log("tracing time : "+ tracingTime);
		if(tracingTime >= 1.9f){
			for(int i=0; i<animals.Length; i++){
				if(animals[i].GetBool("LoopAction") == false){
					animals[i].SetBool("LoopAction",true);
				}
			}
			// Reset so that the next stopAndWaitAnimals starts counting from zero.
			tracingTime = 0;
			CancelInvoke("traceLoopAction");
		}

	}

}
