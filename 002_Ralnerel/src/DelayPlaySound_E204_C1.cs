/*
 * Plays the sound delay seconds after enabling; additionalDelay permanently adds to delay and
 * restarts the wait with the total, and OnEnable skips its own wait until that sound plays.
 */
using UnityEngine;
using System.Collections;

public class DelayPlaySound_E204_C1 : MonoBehaviour {
	
	public float delay;
	public AudioSource audioSource;
	private bool isAddDelay;
	
	void OnEnable(){
		if(!isAddDelay)
		StartCoroutine(PlaySound(delay));
	}
	
	
	IEnumerator PlaySound(float delay){
		yield return new WaitForSeconds(delay);
		
		audioSource.Play();
		isAddDelay = false;
	}
	
	void additionalDelay(float addDelay){
		Debug.Log("=======> recive message");
		isAddDelay = true;
		delay = delay + addDelay;
		
		StopAllCoroutines();
		StartCoroutine(PlaySound(delay));
	}
}
