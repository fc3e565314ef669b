/*
 * Runs a pick-the-right-coconut game over several rounds. Start shuffles a play order of coconut
 * indices. SetCoconut shows the current round's target coconut next to one random decoy, and a
 * click is checked by raycast in CheckAnswer. A correct pick hides the target, spawns an appear
 * effect, starts that round's success action and advances gamePlayCnt. A wrong pick plays the fail
 * action. The same indexs entry selects the start, wait, success and show items, so those arrays
 * must line up index for index with coconutBundle.
 */
using UnityEngine;
using System.Collections;

public class CoconutChooseGameCon_e_lv1_Review_C1 : MonoBehaviour {
	public GameObject readyActionItem;
	public GameObject[] startActionItems;
	public GameObject[] coconutShowItems;
	public GameObject[] successActionItems;
	public GameObject[] waitActionItems;
	public float waitTime;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject[] coconutBundle;
	public Transform[] coconutPositions;
	public GameObject appearEffPrefab;
	public AudioSource successSound;
	public AudioSource failSound;
	public Camera cam;

	/// <summary>
	/// Shuffled order of 0..coconutBundle.Length-1; the entry at gamePlayCnt is the current round's
	/// target coconut.
	/// </summary>
	private int[] indexs;

	private int gamePlayCnt;
	private int showCoconutIndex;
	private bool isTouchEnable;
	private float checkTime;

	void Start() {
		// float.MaxValue keeps the wait check in Update false until SetCoconut starts the timer.
		checkTime = float.MaxValue;

		indexs = new int[coconutBundle.Length];

		for(int i = 0; i < coconutBundle.Length; i++) {
			indexs[i] = i;
		}

		RandomizeArray <int>(indexs);
	}
	
	void Update() {
		if(Input.GetMouseButtonDown(0) && isTouchEnable) {
			StartCoroutine("CheckAnswer");
		}

		// Fires whenever checkTime holds a real time, whether or not touch is enabled. For
		// example, with checkTime 12 and waitTime 5 it fires at 17 and resets to 17, so the prompt
		// repeats every 5 s.
		if(checkTime + waitTime <= Time.time) {
			SetCheckTimeNow();
			waitActionItems[indexs[gamePlayCnt]].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	IEnumerator CheckAnswer() {
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 100.0f)) {
			GameObject hitObj = hit.transform.gameObject;
			
			// Only the current round's target counts as correct; the decoy falls to the else
			// branch.
			if(hitObj == coconutBundle[indexs[gamePlayCnt]]) {
				SetIsTouchDisable();
				// Stops the repeating wait prompt until the next SetCoconut.
				checkTime = float.MaxValue;
				successSound.Play();
				// The pulse is sized from this controller's lossyScale, not from the coconut's own
				// scale.
				iTween.ScaleTo(hitObj, iTween.Hash("scale", transform.lossyScale * 1.5f, "easetype", "linear", "time", 0.25f));
				yield return new WaitForSeconds(0.25f);
				iTween.ScaleTo(hitObj, iTween.Hash("scale", transform.lossyScale, "easetype", "linear", "time", 0.25f));
				yield return new WaitForSeconds(0.25f);

				// The child named "Pritevio_Touch_Wait_eff_big" must exist under every coconut.
				for (int i = 0; i < coconutBundle.Length; i++) {
					coconutBundle[i].transform.FindChild("Pritevio_Touch_Wait_eff_big").gameObject.SetActive(false);
				}

				// The effect is placed at the coconut's position before the coconut is hidden.
				GameObject tempEff = Instantiate(appearEffPrefab, hitObj.transform.position, Quaternion.identity) as GameObject;
				tempEff.SetActive(true);
				hitObj.SetActive(false);
				successActionItems[indexs[gamePlayCnt]].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				// Advanced only after the success action is started, so that action uses this
				// round's index.
				gamePlayCnt += 1;
			}
			
			else {	
				// A hit counts as wrong only if it is one of the coconuts; hits on anything else
				// do nothing.
				for(int i = 0; i < coconutBundle.Length; i++) {
					if(hitObj == coconutBundle[i]) {
						SetIsTouchDisable();
						// Restarts the wait timer, but touch stays disabled here.
						SetCheckTimeNow();
						failSound.Play();
						iTween.ScaleTo(hitObj, iTween.Hash("scale", transform.lossyScale * 1.5f, "easetype", "linear", "time", 0.25f));
						yield return new WaitForSeconds(0.25f);
						iTween.ScaleTo(hitObj, iTween.Hash("scale", transform.lossyScale, "easetype", "linear", "time", 0.25f));
						yield return new WaitForSeconds(0.25f);
						failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}

	void PlayReadyActionItem() {
		// Shows the ready action while rounds remain and the end action exactly when gamePlayCnt
		// equals startActionItems.Length; beyond that it does nothing.
		if(gamePlayCnt < startActionItems.Length) {
			readyActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		} 

		else if(gamePlayCnt == startActionItems.Length) {
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	void PlayStartActionItem() {
		startActionItems[indexs[gamePlayCnt]].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void SetCoconut() {
		for(int i = 0; i < coconutBundle.Length; i++) {
			coconutBundle[i].SetActive(false);
		}
		// Shuffling the positions puts the target on coconutPositions[0] and the decoy on [1] at
		// varying places.
		RandomizeArray <Transform>(coconutPositions);

		coconutBundle[indexs[gamePlayCnt]].transform.position = coconutPositions[0].position;
		coconutBundle[indexs[gamePlayCnt]].SetActive(true);
		coconutBundle[indexs[gamePlayCnt]].transform.FindChild("Pritevio_Touch_Wait_eff_big").gameObject.SetActive(true);
	
		int decoyIndex;

		// Retries until the pick differs from the target, so coconutBundle needs at least two
		// entries for this loop to exit.
		while(true) {
			decoyIndex = Random.Range(0, coconutBundle.Length);

			if(decoyIndex != indexs[gamePlayCnt]) {
				// The decoy also gets the wait effect, so both candidates look alike.
				coconutBundle[decoyIndex].transform.FindChild("Pritevio_Touch_Wait_eff_big").gameObject.SetActive(true);
				break;
			}
		}

		showCoconutIndex = indexs[gamePlayCnt];
		coconutBundle[decoyIndex].transform.position = coconutPositions[1].position;

		coconutBundle[decoyIndex].SetActive(true);

		SetIsTouchEnable();
		SetCheckTimeNow();
	}

	void SetIsTouchEnable() {
		isTouchEnable = true;
	}
	
	void SetIsTouchDisable() {
		isTouchEnable = false;
	}
	
	void SetCheckTimeNow() {
		checkTime = Time.time;
	}

	/// <summary>
	/// Swaps two randomly chosen slots, which may be the same slot, array.Length times, in place; a
	/// 3-element array gets 3 swaps.
	/// </summary>
	void RandomizeArray <T> (T[] array) {
		for(int i = 0; i < array.Length; i++) {
			int first = Random.Range(0, array.Length);
			int second = Random.Range(0, array.Length);
			T temp = array[first];
			array[first] = array[second];
			array[second] = temp;
		}
	}


	/// <summary>
	/// "show" or "hide" toggles the show item of the coconut last placed by SetCoconut; other
	/// strings are ignored.
	/// </summary>
	void ShowCoconutNum(string s) {
		if(s == "show") {
			coconutShowItems[showCoconutIndex].SetActive(true);
		}
		
		else if(s == "hide") {
			coconutShowItems[showCoconutIndex].SetActive(false);
		}
	}
}
