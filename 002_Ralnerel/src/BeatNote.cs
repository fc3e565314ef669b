/*
 * A falling note. Start picks its material by index and, outside tutorial mode, slides the note
 * linearly to noteEndPos's height over dropTime seconds, then dropEnd counts a miss and destroys
 * it. The controller sends correctEff on a hit.
 */
using UnityEngine;

public class BeatNote : MonoBehaviour {
	
	public GameObject noteEndPos;
	public float dropTime;
	public Material[] materials;
	public Material[] childMaterials;
	
	public AudioSource[] eff_sounds;
	
	public GameObject[] dialog_eff;
	
	public GameObject myChild;
	
	private int randomIndex;
	
	public bool isTutorialMode;
	
	public int index;

	void Start () {
		renderer.sharedMaterial = materials[index];

		if (!isTutorialMode) {
			iTween.MoveTo(gameObject, iTween.Hash(
				"y", noteEndPos.transform.position.y,
				"time", dropTime,
				"delay", 0,
				"easeType", iTween.EaseType.linear,
				"oncomplete", "dropEnd",
				"oncompletetarget", gameObject
			));
		}
	}
	
	void correctEff() {
		myChild.renderer.sharedMaterial = childMaterials[index];
		eff_sounds[index].Play();
	}
	
	void dropEnd () {
		BeatGameController controller = FindObjectOfType(typeof(BeatGameController)) as BeatGameController;
		controller.missCount ++;
		// Every third miss in a row plays the miss sound and restarts the count.
		if (controller.missCount >= 3) {
			controller.missCount = 0;
			controller.Snd_miss.Play();
		}
		
		Destroy(gameObject);
	}
}
