/*
 * When an object enters this trigger, it is moved from the action camera's view onto the UI camera
 * at the same spot on screen. A pickup sound and effect play there, and then a timed coroutine
 * runs. That coroutine stops the game, flies the object to an impact point and shows a character
 * dialog. It then parks the object in a slot chosen from its name, and either resumes play or
 * completes the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TriggerDetector_e209w4_G3 : MonoBehaviour {
	public GameObject UICam;
	public Camera ActionCam;
	public Transform Scale_Convert;
	public Transform Pos_Impact;
	public Transform[] Pos_Char;
	public GameObject[] Dialog_Char;
	public GameController_e209w4_G3 gameController;

	public AudioSource Snd_Get;
	public GameObject Eff_Get;

	public AudioSource Snd_Appear;
	public AudioSource Snd_Move;
	public GameObject Eff_Appear;

	public AudioSource Snd_GotoUi;

	


	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider coll) {
	
		// The position is projected to screen space through ActionCam and then back into world
		// space through the UI camera, so the object keeps its on-screen spot; z comes from
		// Scale_Convert to place it at UI depth.
		Vector3 charPos = ActionCam.WorldToScreenPoint(coll.gameObject.transform.position);
		coll.gameObject.transform.parent = UICam.transform;
		Vector3 transPos = new Vector3(UICam.camera.ScreenToWorldPoint(charPos).x, UICam.camera.ScreenToWorldPoint(charPos).y, Scale_Convert.transform.position.z);
		coll.gameObject.transform.position = transPos;
		coll.gameObject.transform.localScale = Scale_Convert.localScale;
		
		
		//icon effect
		Snd_Get.Play ();
		GameObject cloneEffIcon = Instantiate (Eff_Get) as GameObject;
		cloneEffIcon.transform.position = transPos;
		cloneEffIcon.SetActive (true);

		StartCoroutine (movingAction (coll.gameObject));
								
		//collider 지우기
		coll.enabled = false;
	
	}
	
	/// <summary>
	/// The waits add up to about 0.3 + 0.45 + 1.0 + 1.5 + 0.5 = 3.75 seconds, and the game stays
	/// stopped for all of it.
	/// </summary>
	IEnumerator movingAction (GameObject target) {
		gameController.gameStop ();

		int myPosIndex = nameByIndex (target.name);

		iTween.RotateTo (target, iTween.Hash("rotation", Pos_Impact, "time", 0.3f, "easeType", iTween.EaseType.linear));
		
		yield return new WaitForSeconds(0.3f);
		
		iTween.MoveTo(target, iTween.Hash("position", Pos_Impact, "time", 1.0f, "easeType", iTween.EaseType.easeInBack));
		iTween.ScaleTo(target, iTween.Hash("scale", Pos_Impact, "time", 1.0f, "easeType", iTween.EaseType.easeInBack));
		
		yield return new WaitForSeconds(0.45f);
		
		Snd_Move.Play();
		
		yield return new WaitForSeconds(1.0f);
		
		Snd_Appear.Play();
		
		GameObject cloneEff = Instantiate (Eff_Appear) as GameObject;
		cloneEff.transform.position = Eff_Appear.transform.position;
		cloneEff.SetActive (true);
		Dialog_Char[myPosIndex].SetActive(true);
		
		yield return new WaitForSeconds(1.5f);
		
		iTween.MoveTo(target, iTween.Hash("position", Pos_Char[myPosIndex], "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
		iTween.ScaleTo(target, iTween.Hash("scale", Pos_Char[myPosIndex], "time", 0.5f, "easeType", iTween.EaseType.easeOutSine));
		
		Snd_GotoUi.Play();
		
		yield return new WaitForSeconds(0.5f);
		
		// Sections below 4 resume play; section 4 and above finish the game instead.
		if(gameController.currentSection < 4){
			gameController.gamePlay ();
		} else {
			gameController.GameCompleteAction();
		}
		
	}	
	
	
	/// <summary>
	/// Reads the fourth '_'-separated part of the name, so "a_b_c_k" gives "k" and slot 2. An
	/// unlisted key falls back to slot 0, and a name with fewer than four parts throws.
	/// </summary>
	int nameByIndex (string name) {
		
		string slotKey = name.Split('_')[3];
		int index = 0;
		switch (slotKey) {
			case "i":
				index = 0;
				break;
			case "j":
				index = 1;
				break;
			case "k":
				index = 2;
				break;
			case "l":
				index = 3;
				break;
		}
		
		return index;
		
	}

	static Dictionary<string, int> bop;
}
