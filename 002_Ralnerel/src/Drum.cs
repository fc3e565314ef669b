/*
 * Plays one of several drum hits when messaged: SetIndex picks the sound and effect slot, and
 * ActionStart plays that sound, spawns that effect at the given point and, for slots 0 and 1,
 * triggers the ActorChar action.
 */
using UnityEngine;

[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/OutDoor/Drum/Drum")]
public class Drum : MonoBehaviour {
	
	public AudioSource[] drumSound;
	public GameObject[] hitEffect;
	
	private int index;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void SetIndex(int stepIndex) {
		index = stepIndex;
	}
	
	/// <summary>
	/// drumSound and hitEffect must both have an entry at index. DrumPlayer sends 0 to 2, so each
	/// array needs three entries.
	/// </summary>
	void ActionStart(Vector3 attachPos) {
		drumSound[index].Play();
		
		GameObject particleObj = Instantiate(hitEffect[index], attachPos, Quaternion.identity) as GameObject;
		// The spawned copy is activated explicitly, so the effect prefab can be kept inactive.
		particleObj.SetActive(true);
		
		if(index < 2) {
			gameObject.GetComponent<ActorChar>().Action(1, false);
		}
	}
	
	void ActionStop() {
	}
}
