/*
 * Blinks image_action on for blinkTime once, or twice with an equal off gap when isTwice is set.
 * For example, blinkTime 0.5 gives on 0.5s, off 0.5s, on 0.5s, then off.
 */
using UnityEngine;
using System.Collections;

public class ShowImageCon_001_c1 : MonoBehaviour {
	public GameObject image_base;
	public GameObject image_action;
	public float blinkTime;
	public bool isTwice;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ActionStart() {
		StartCoroutine("BlinkStart");
	}

	IEnumerator BlinkStart() {
		image_action.SetActive(true);
		yield return new WaitForSeconds(blinkTime);
		image_action.SetActive(false);
		
		if(isTwice){
			yield return new WaitForSeconds(blinkTime);
			image_action.SetActive(true);
			yield return new WaitForSeconds(blinkTime);
			image_action.SetActive(false);
		}
	}
}
