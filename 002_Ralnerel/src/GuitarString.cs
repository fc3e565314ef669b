/*
 * Plays a string's sound, if one is set, and triggers its ActorChar action on KeyPress; KeyRelease
 * does nothing.
 */
using UnityEngine;

[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/OutDoor/Drum/GuitarString")]
public class GuitarString : MonoBehaviour {
	public AudioSource keySound;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void KeyPress() {
		if(keySound != null) {
			keySound.Play();
		}
		
		// Requires an ActorChar component on the same object.
		gameObject.GetComponent<ActorChar>().Action(1, false);
	}
	
	void KeyRelease() {
	}
}
