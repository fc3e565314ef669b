/*
 * Counts how many colliders leave this trigger and plays an optional sound each time.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider))]
public class TriggerExitCounter : MonoBehaviour {
	
	public int exitCount;

	public AudioSource Snd_eff;

	void OnTriggerExit (Collider coll) {
		
		exitCount++;
		
		if(Snd_eff!=null)
			Snd_eff.Play();
		Debug.Log("Trgger Exit");
	}
}
