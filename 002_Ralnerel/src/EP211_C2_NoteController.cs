/*
 * Spawns rhythm notes on a beat clock, moves them toward a target and judges hits when a note is
 * tapped. Start reads the note pattern from the EP211_C2_NoteArray on the same GameObject, then
 * derives the beat length and the spawn-to-target path. GameStart sets isGameStart, and from then
 * on Update calls NoteSchedule each frame. NoteSchedule moves the active notes, advances the play
 * clock, creates a note on each beat whose pattern entry is nonzero, and activates Play_CS_Clear
 * when fTotalPlayTime is reached. Trigger callbacks keep Success_List filled with overlapping
 * notes, and CheckNote judges the one nearest the target.
 */
using UnityEngine;
using System.Collections.Generic;

public class EP211_C2_NoteController : MonoBehaviour {
	public GameObject Play_CS_Clear;

	public GameObject SongObj;
	public GameObject NoteObj;
	public GameObject TargetObj;

	public float fGuideMoveTime = 2f;

	public float fBPM = 130f;
	public float fBPMRate = 1f;
	public float fTotalPlayTime;

	public float fBpmTime;
	public float fPlayTime;
	public float fLastNoteTime;
	public float fNextNoteTime;

	public float nFirstRhythmDelayCount;

	public float fNoteMoveTime = 6f;
	public float fMoveDistance;

	public int nNoteCounter;

	public int[] NoteArray = new int[1];
	public Vector3 vObjVector = Vector3.zero;

	public EP211_C2_NoteArray GetNoteArray;
	public bool isGameStart;

	private List<GameObject> Note_List = new List<GameObject>();


	public GameObject[] Eff_Successes;

	private List<GameObject> Success_List = new List<GameObject>();


	// Use this for initialization
	void Start () {

		GetNoteArray = gameObject.GetComponent<EP211_C2_NoteArray>();
		NoteArray = GetNoteArray.NoteArray;

		// The clock starts one travel time early: the note for beat time T spawns when fPlayTime
		// reaches T - fNoteMoveTime and reaches the target at fPlayTime T.
		fPlayTime = -fNoteMoveTime;
		// Seconds per beat; for example 130 BPM at rate 1 gives 60/130 ≈ 0.46 s.
		fBpmTime = 60f/ (fBPM * fBPMRate);
		// The first beat is delayed by that many beats; with 4 it falls at about 1.85 s.
		fNextNoteTime = (nFirstRhythmDelayCount * fBpmTime);

		// This is the whole spawn-to-target path, which NoteSchedule divides by fNoteMoveTime to
		// get a per-second step.
		vObjVector = TargetObj.transform.position - NoteObj.transform.position;
		fMoveDistance = Vector3.Distance(NoteObj.transform.position, TargetObj.transform.position);
	}

	/// <summary>
	/// Creates one new note and tweens every note in the pool linearly onto the target over
	/// fGuideMoveTime, separately from the NoteSchedule movement.
	/// </summary>
	public void GuideStart()
	{
		NewCreateNote();
		foreach( GameObject child in Note_List )
		{
			iTween.MoveTo(child, iTween.Hash("position", TargetObj.transform, "time", fGuideMoveTime, "easetype", iTween.EaseType.linear));
		}
	}
	
	public void GameStart()
	{
		fMoveDistance = Vector3.Distance(NoteObj.transform.position, TargetObj.transform.position);
		isGameStart = true;
	}
	
	public void GameClear()
	{
		isGameStart = false;
	}
	
	// Update is called once per frame
	void Update () {
		if( isGameStart )
		{
			NoteSchedule();
		}
	}

	/// <summary>
	/// Reuses the first inactive pooled note by putting it back at NoteObj and reactivating it; it
	/// instantiates a new clone only when no inactive note exists.
	/// </summary>
	public void CreateNote()
	{
		if( Note_List.Count > 0 )
		{
			foreach( GameObject child in Note_List )
			{
				if( !(child.activeSelf) )
				{
					child.transform.position = NoteObj.transform.position;
					child.SetActive(true);
					child.SendMessage("CreateNote");
					return;
				}
			}
			NewCreateNote();
		}
		else{
			NewCreateNote();
		}
	}

	/// <summary>
	/// The clone copies NoteObj's pose and must have a CreateNote receiver, because this
	/// SendMessage requires one.
	/// </summary>
	public void NewCreateNote()
	{
		GameObject NewObj = Instantiate(NoteObj, NoteObj.transform.position, NoteObj.transform.rotation) as GameObject;
		NewObj.SetActive(true);
		NewObj.SendMessage("CreateNote");
		Note_List.Add(NewObj);
	}

	void NoteSchedule()
	{
		if(Note_List.Count > 0)
		{
			foreach(GameObject child in Note_List)
			{
				if( child.activeSelf )
				{
					// Each active note moves by vObjVector/fNoteMoveTime per second, so it covers
					// the path in fNoteMoveTime; a 12-unit path over 6 s moves 2 units/s.
					child.transform.Translate(vObjVector/fNoteMoveTime*Time.deltaTime);
				}
			}
		}

		fPlayTime += Time.deltaTime;

		// The return skips spawning on the frame the game clears.
		if( fPlayTime >= fTotalPlayTime )
		{
			Debug.Log("Clear");
			isGameStart = false;
			Play_CS_Clear.SetActive(true);
			return;
		}
		
		// The second test stops new notes once fPlayTime + 2·fNoteMoveTime passes the total; with
		// total 60 and move 6, spawning stops after fPlayTime 48. At most one beat is handled per
		// frame.
		if( fPlayTime + fNoteMoveTime >= fNextNoteTime && (fPlayTime + fNoteMoveTime*2) <= fTotalPlayTime)
		{
			fLastNoteTime = fNextNoteTime;
			fNextNoteTime = fLastNoteTime + fBpmTime;
			// The beat and counter advance even when no note is made, so 0 entries act as rests
			// and beats past the array's end make nothing.
			if( nNoteCounter < NoteArray.Length && NoteArray[nNoteCounter] != 0)
			{
				CreateNote();
			}
			nNoteCounter++;
		}
	}

	/// <summary>
	/// Picks the active overlapping note nearest the target, strictly closer than fMoveDistance,
	/// and removes it from Success_List so it is judged only once.
	/// </summary>
	public void CheckNote()
	{
		if(Success_List.Count > 0)
		{
			float fMinDistance = fMoveDistance;
			GameObject NoteObj = null;
			foreach(GameObject child in Success_List)
			{
				if(child.activeSelf)
				{
					if(Vector3.Distance(child.transform.position, TargetObj.transform.position) < fMinDistance)
					{
						NoteObj = child;
						fMinDistance = Vector3.Distance(child.transform.position, TargetObj.transform.position);
					}
				}
			}
			
			if(NoteObj != null)
			{
				Success_List.Remove(NoteObj);
				int nNoteState = NoteObj.GetComponent<EP211_C2_Note>().nStateIndex;
				// nStateIndex is clamped to 0..Eff_Successes.Length. 0 plays no effect, and n
				// plays Eff_Successes[n-1]; with 3 effects, a state of 5 becomes 3 and uses index
				// 2.
				nNoteState = (nNoteState<0?0:nNoteState);
				nNoteState = (nNoteState>=Eff_Successes.Length?Eff_Successes.Length:nNoteState);

				Debug.Log("nNoteState : " + nNoteState);

				if(nNoteState > 0)
				{
					GameObject CurrentObj = Instantiate(Eff_Successes[nNoteState-1]) as GameObject;
					// The effect takes the note's x and y but keeps its template's z.
					CurrentObj.transform.position = new Vector3(NoteObj.transform.position.x, NoteObj.transform.position.y, Eff_Successes[nNoteState-1].transform.position.z);
					CurrentObj.SetActive(true);
				}
				
				NoteObj.SendMessage("SuccessNote", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		// The match is case-sensitive and accepts any name containing "note", pooled clones
		// included.
		if(other.gameObject.name.Contains("note"))
		{
			Success_List.Add(other.gameObject);
		}
	}
	
	public void OnTriggerExit(Collider other)
	{
		// A note that leaves the trigger without being judged can no longer be picked by
		// CheckNote.
		if(other.gameObject.name.Contains("note"))
		{
			if ( Success_List.Contains( other.gameObject ) )
			{
				Success_List.Remove(other.gameObject);
			}
		}
	}

	public void StartGuide()
	{

	}

	public void StopGuide()
	{

	}
}
