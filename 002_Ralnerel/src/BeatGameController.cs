/*
 * Runs a rhythm tapping game. After StartDelay seconds it starts the music and begins spawning
 * notes, one per interval derived from bpm, each over a random touch pad. A tap on a pad casts a
 * ray up from the pad's first child to find a note. If that note is within 0.4 units the tap
 * counts as a hit: the note is grown and destroyed, and judgmentAction picks a grade from the
 * distance, spawns a copy of the matching effect and plays the matching sound. touchPads,
 * notePrefb and BeatGuides share the same random pad index. Once clearCount notes have spawned,
 * spawning stops and the end dialog appears after clearCountDown seconds.
 */
using UnityEngine;
using System.Collections;

public class BeatGameController : myTouchController {
	
	public AudioSource BackgroundMusic;
	
	public GameObject[] touchPads;
	
	public BeatGuide[] BeatGuides;
	
	public GameObject[] touchPadEffs;
	
	public AudioSource[] judementSounds;
	
	public GameObject Eff_noteEff;
	public GameObject Eff_Reaction;
	public GameObject dialog_end;
	public AudioSource Snd_miss;
	
	public BeatNote[] notePrefb;
	public Transform noteStart;
	
	private string effObjName;
	
	public int bpm;
	
	public int clearCount;
	
	public int noteCount = 0;
	
	/// <summary>
	/// Misses in a row: reset to 0 on every hit here and raised by BeatNote.dropEnd when a note
	/// reaches the bottom.
	/// </summary>
	public int missCount = 0;
	
	public float clearCountDown;
	
	public float StartDelay;
	
	void Start() {
		StartCoroutine(DelayAfterStarter(StartDelay));
		
	}
	
	IEnumerator DelayAfterStarter (float StartDelay) {
		yield return new WaitForSeconds(StartDelay);
		// This is four beats in milliseconds, using integer division: bpm 120 gives 2000 ms, so a
		// note every 2.0 s, and bpm 70 gives 3428, truncated.
		float msDelay = 240000 / bpm ;
		InvokeRepeating("noteCreator",(msDelay /1000.0f), msDelay / 1000.0f);
		if (BackgroundMusic != null) {
			BackgroundMusic.Play();
		}	
	}
	
	public override void touchBegan (GameObject touchTarget)  {
		
		touchReactionEff(touchTarget);
		
		GameObject findNote = GetNote(touchTarget.transform);
		
		if (findNote != null) {
				float distance = Vector3.Distance(touchTarget.transform.position, findNote.transform.position);
				// Taps farther than 0.4 units leave the note falling and are not graded.
				if (distance <= 0.4f) {
					missCount = 0;
					findNote.SendMessage("correctEff");
					StartCoroutine(delayAfterDestroy(findNote));
					judgmentAction(distance, touchTarget);
				}
			}
	}
	
	IEnumerator delayAfterDestroy(GameObject findNote) {
		
		iTween.Stop(findNote);
		// Disabling the collider keeps later raycasts from finding this note again while it grows
		// before being destroyed.
		findNote.gameObject.collider.enabled = false;
		iTween.ScaleTo(findNote, iTween.Hash(
			"x",findNote.transform.localScale.x * 1.5f,
			"y",findNote.transform.localScale.y * 1.5f,
			"time",0.7f,
			"easetype", iTween.EaseType.easeOutElastic
		));
		yield return new WaitForSeconds(0.5f);
		Destroy(findNote);
	}
	
	void PlayMusic() {
		if (BackgroundMusic != null) {
			BackgroundMusic.Play();
		}
	}
	
	void touchReactionEff(GameObject touchTarget) {
		string[] rowData = touchTarget.name.Split('_');
		// A pad named like "pad_2" selects touchPadEffs[2]; if the part after the first underscore
		// doesn't parse, TryParse leaves index at 0.
		string indexData = rowData[1];
		if (indexData != null && indexData != string.Empty) {
			int index; 
			int.TryParse(indexData, out index);
			// Jumps to full alpha at once; its oncomplete calls touchReactionEffEnd with the same
			// index, which fades back out over 0.5 s.
			iTween.FadeTo(touchPadEffs[index], iTween.Hash(
				"alpha",1,
				"time", 0f,
				"Delay",0,
				"oncomplete", "touchReactionEffEnd",
				"oncompletetarget", gameObject,
				"oncompleteparams",index
			));
		}
	}
	
	void touchReactionEffEnd(int index) {
		iTween.FadeTo(touchPadEffs[index], iTween.Hash(
					"alpha",0,
					"time", 0.5f,
					"Delay",0f
				));
	}
	
	void noteCreator() {
		
		if (noteCount < clearCount) {
			
			int ranTarget = Random.Range(0, touchPads.Length);
			Vector3 generatePos = new Vector3(touchPads[ranTarget].transform.position.x, noteStart.position.y, noteStart.position.z);
			// dropTime is set on the prefab before cloning so that the new note starts with 3.0.
			notePrefb[ranTarget].dropTime = 3.0f;
			BeatNote note = Instantiate(notePrefb[ranTarget], generatePos, Quaternion.identity) as BeatNote;
			// Taking the index from this pad's guide makes the note use the same material slot as
			// the guide above its pad.
			note.index = BeatGuides[ranTarget].myIndex;
			
			if (!note.enabled) {
				note.enabled = true;
			}
			
			noteCount ++; 
			Debug.Log("NoteCount : "+noteCount);
			
		} else {
			// Reached one interval after the last note spawns; cancelling stops further calls, so
			// clearGame starts only once.
			Debug.Log("Clear");
			
			StartCoroutine(clearGame(clearCountDown));
			CancelInvoke("noteCreator");
		}
	}
	
	IEnumerator clearGame(float delay) {
		yield return new WaitForSeconds(delay);
		if (dialog_end != null) {
			dialog_end.SetActive(true);
		} else {
			Debug.Log("ClearGame :: dialog_end is Null...");
		}
	}
	
	public override void update () {
		
	}
	
	GameObject GetNote(Transform tran) {
		RaycastHit hit;
		GameObject findNoteObj = null;
		
		Transform child = tran.GetChild(0);
		
		if (Physics.Raycast(child.position, child.up, out hit)) {
			findNoteObj = hit.collider.gameObject;
		}
		return findNoteObj;
	}
	
	void judgmentAction (float distance, GameObject touchAreaObj) {
		
		// With more than two reaction children there are six bands, e.g. 0.30 gives "cool" and
		// 0.37 "verygood"; otherwise "great" up to 0.33 and "verygood" above.
		if (Eff_Reaction.transform.childCount > 2) {
			if (distance <= 0.29f) {
				effObjName = "excellent";
			} else if (distance > 0.29f && distance <= 0.31f) {
				effObjName = "cool";
			} else if (distance > 0.31f && distance <= 0.33f) {
				effObjName = "great";
			} else if (distance > 0.33f && distance <= 0.35f) {
				effObjName = "great";
			} else if (distance > 0.35f && distance <= 0.38f) {
				effObjName = "verygood";
			} else if (distance > 0.38f && distance <= 0.4f) {
				effObjName = "verygood";
			}
		} else {
			if (distance <= 0.33f) {
				effObjName = "great";
			} else{
				effObjName = "verygood";
			}
		}
		
		
		Transform eff = Eff_Reaction.transform.Find(effObjName);
		
		if( eff != null) {
			Vector3 pos = new Vector3(touchAreaObj.transform.position.x
				, touchAreaObj.transform.position.y - 0.2f
				, touchAreaObj.transform.position.z); 
			GameObject effDuplication = Instantiate(eff.gameObject, pos, eff.localRotation) as GameObject;
			judgmentEff(effDuplication);
			
			if (effObjName.Equals("excellent")) {
				StartCoroutine(playNoteEff(touchAreaObj.transform.position));
			}
		}
		
		// Plays every judgment sound whose GameObject name, lowercased, equals the grade.
		foreach(AudioSource childObj in judementSounds) {
			string soundName = childObj.gameObject.name;
			if (effObjName.Equals(soundName.ToLower())) {
				childObj.Play();
			}
		}
	}
	
	IEnumerator playNoteEff (Vector3 position) {
		
		Eff_noteEff.transform.position = position;
		Eff_noteEff.SetActive(true);
		
		yield return new WaitForSeconds(0.6f);
		
		Eff_noteEff.SetActive(false);
	}
	
	void judgmentEff(GameObject targetObj) {
		iTween.ScaleTo(targetObj, iTween.Hash(
			"x", targetObj.transform.localScale.x * 1.2,
			"y", targetObj.transform.localScale.y * 1.2,
			"z", targetObj.transform.localScale.z * 1.2,
			"time", 0.5f,
			"Delay",0,
			"oncomplete", "judgmentEffEndAction",
			"oncompletetarget", gameObject,
			"oncompleteparams",targetObj
		));
	}
	
	void judgmentEffEndAction(GameObject targetObj) {
		Destroy(targetObj);
	}
	
	void missDialog() {
		Snd_miss.Play();
	}
}
