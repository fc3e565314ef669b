/*
 * Runs the tutorial before the beat game. Start shuffles the guide indices and schedules the guide
 * dialog at 1 s, the start dialog at 5 s and the guide hand from 3 s to 6.3 s. It also spawns a
 * demonstration note 0.7 above noteStart, at touchPad_0's x. The note waits 2 s and slides down to
 * the pad at speed 1; afterAction then waits 2 s more and slides it 2 units below the pad, and
 * when that finishes, game is activated.
 */
using UnityEngine;
using System.Collections;

public class BeatGameStarter : MonoBehaviour {
	
	public GameObject dialog_guide;
	public GameObject dialog_Start;
	public GameObject NoteObj;
	public Transform noteStart;
	
	public Transform touchPad_0;
	public BeatGuide[] beatGuides;
	
	private GameObject noteCopyG;
	
	public GameObject game;
	
	private int guideIndex;
	
	public GameObject GuideHand;
	
	void Start() {
		randomNoteSelect();
		StartCoroutine(guideWithDelay(1.0f));
		StartCoroutine(startWithDelay(5.0f));
		
		Vector3 pos = new Vector3(touchPad_0.position.x,noteStart.position.y + 0.7f, noteStart.position.z);
		
		noteCopyG = Instantiate(NoteObj, pos, Quaternion.identity) as GameObject;
		noteCopyG.name = "asd";
		
		BeatNote copy = noteCopyG.GetComponent<BeatNote>();
		copy.index = guideIndex;
		
		if (!copy.enabled) {
			copy.enabled = true;
		}
		
		iTween.MoveTo (noteCopyG, iTween.Hash (
				"y", touchPad_0.position.y, 
				"speed",1,
				"delay",2,
				"easeType", iTween.EaseType.linear,
				"oncomplete", "afterAction",
				"oncompletetarget",gameObject
			));
		
		StartCoroutine(handEff(3.0f, 3.3f));
		
		// This is set in the same frame as Instantiate, before the note's Start runs, so BeatNote
		// skips its own drop tween and the tweens here move it instead.
		copy.isTutorialMode = true;
	}
	
	void afterAction() {
		iTween.MoveTo (noteCopyG, iTween.Hash (
				"y", touchPad_0.position.y - 2, 
				"speed",1,
				"delay",2,
				"easeType", iTween.EaseType.linear,
				"oncomplete", "gameStart",
				"oncompletetarget",gameObject
			));
	}
	
	void gameStart() {
		game.SetActive(true);
	}
	
	IEnumerator handEff(float startDelay, float endDelay) {
		yield return new WaitForSeconds(startDelay);
		GuideHand.SetActive(true);
		yield return new WaitForSeconds(endDelay);
		GuideHand.SetActive(false);
	}
	
	IEnumerator guideWithDelay(float delayTime) {
		yield return new WaitForSeconds(delayTime);
		dialog_guide.SetActive(true);

	}
	
	IEnumerator startWithDelay (float delayTime) {
		yield return new WaitForSeconds(delayTime);
		dialog_Start.SetActive(true);
	}
	
	void randomNoteSelect() {
		// Only seven indices exist, so at most seven guides can be given one.
		int[] indexNumbers = {0,1,2,3,4,5,6};
		suffle(indexNumbers);
		
		for (int i=0; i<beatGuides.Length; i++) {
			beatGuides[i].myIndex = indexNumbers[i];
			beatGuides[i].gameObject.SetActive(true);
		}
		guideIndex = indexNumbers[0];
	}
	
	void suffle (int[] number) {
		for (int i=0; i<number.Length; i++) {
			int var = number[i];
			// Random.Range with ints excludes the upper bound, so each slot swaps with itself or a
			// later slot, which gives every ordering with equal chance.
			int ranIndex = Random.Range(i, number.Length);
			number[i] = number[ranIndex];
			number[ranIndex] = var;
		}
	}
	
	void Update () {
		
	}
}
