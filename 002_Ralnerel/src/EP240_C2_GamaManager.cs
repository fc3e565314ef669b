/*
 * Drives a rhythm game. Start converts BPM into seconds per beat. Once GameStart runs,
 * NoteSchedule asks one SuccessRect lane per beat to create a node early enough that it arrives on
 * the beat. Taps are raycast through TouchCamera. A hit on a TouchRect tells that rect it was
 * touched and sends CheckNode to the SuccessRect with the same index. GuideCoroutine plays a
 * one-node demo on lane 0, and an idle timer plays hint sounds while notes are still coming.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class EP240_C2_GamaManager : MonoBehaviour {

	public GameObject SEManager = null;
	public GameObject[] TouchRect;
	public GameObject[] SuccessRect;
	public GameObject GuideHand;
	
	public bool isGameStart = false;
	
	public float fBPM = 134.98f;
	public float fBPMRate = 1f;
	public float nFirstRhythmDelayCount = 8f;
	public float fNoteMoveTime = 6f;
	public float fNodeGuideMoveTime = 3f;
	public float fTotalPlayTime;
	public float fBpmTime = 0f;			//바운스 한번 하는데 걸리는 시간
	public float fPlayTime = 0f;
	public float fLastNoteTime = 0f;
	public float fNextNoteTime = 0f;
	
	public int nMaxSameNumber = 2;
	int nLastRandomNum = 0;
	int nRandomCount = 0;
	
	public int nNodeCounter = 0;
	public int[] nTriangleNodeNumbers = new int[] { 29, 30};
	public int[] nCymbalsNodeNumbers = new int[] { 31, 32};
	
	public float fGuideStartDelayTime = 0.5f;
	
	public string o___________o1 = "------------------------";
	public float fHintWaitTime = 10f;
	float fWait_Time = 0.1f;
	
	public Camera TouchCamera;
	GameObject HitObj = null;
	bool isTouchEnable = false;
	
	Vector3 scrSpace;
	Vector3 offset;
	Vector3 LastPosition;
	
	// Use this for initialization
	void Start () {
		// Starting one travel time in the past makes fPlayTime + fNoteMoveTime begin at 0, the
		// clock that note times are measured on.
		fPlayTime = -fNoteMoveTime;
		// For example, 60 / (134.98 * 1) ≈ 0.4445 seconds per beat.
		fBpmTime = 60 / (fBPM * fBPMRate);
		// With 8 beats of delay, the first note is due at about 3.56 seconds.
		fNextNoteTime = nFirstRhythmDelayCount * fBpmTime;
		
	}
	
	public void GuideStart() 
	{
		StartCoroutine("GuideCoroutine");
	}
	private IEnumerator GuideCoroutine() 
	{
		GuideHand.SetActive(true);
		
		// The demo always uses lane 0.
		SuccessRect[0].SendMessage("StartGuide");
		SuccessRect[0].SendMessage("CreateNode");
		
		yield return new WaitForSeconds(fNodeGuideMoveTime);
		
		SuccessRect[0].SendMessage("CheckNode");
		yield return new WaitForSeconds(fGuideStartDelayTime);
		
		SuccessRect[0].SendMessage("StopGuide");
		
		SEManager.SendMessage("Play_CS_Guide");
	}
	
	public void GameStart() 
	{
		isTouchEnable = true;
		isGameStart = true;
		
		foreach(GameObject go in SuccessRect)
		{
			go.SendMessage("GameStart");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isGameStart == true) 
		{
			NoteSchedule();
		}
			
		if(isTouchEnable)
		{
			if(0 < Input.touchCount)
			{
			    // Only the most recent touch is examined each frame, and only when it has just
			    // begun.
			    Touch t = Input.touches[Input.touchCount - 1];
			    if(t.phase == TouchPhase.Began)
			    {
					TouchCheck(t.position);
			    }
			}
			
			if(Application.isEditor)
			{
				if( Input.GetMouseButtonDown(0) ) 
				{
					TouchCheck(Input.mousePosition);
				}
			}
		}
		
		// The hint timer only runs while notes are still being scheduled, using the same end
		// condition as NoteSchedule. Any raycast hit in TouchCheck resets it to 0.
		if (isGameStart == true && fPlayTime + fNoteMoveTime*2f <= fTotalPlayTime)
		{
			if (fWait_Time >= fHintWaitTime) {
				fWait_Time = 0.1f;
				SEManager.SendMessage("Play_CS_Hints");
			}
			
			fWait_Time = fWait_Time + Time.deltaTime;
		}
	
	}
	
	void TouchCheck(Vector3 touchPos) 
	{	
			Ray _ray = TouchCamera.ScreenPointToRay(touchPos );
			
			HitObj = null;
			
			RaycastHit _hit;
			if(Physics.Raycast(_ray, out _hit, Mathf.Infinity))
			{
				fWait_Time = 0;
				for(int i=0; i<TouchRect.Length; i++)
				{
					// Names are matched by substring, and the first matching TouchRect ends the
					// search.
					if( _hit.collider.gameObject.name.Contains( TouchRect[i].name) )
					{
						HitObj = _hit.collider.gameObject;
						HitObj.SendMessage("TouchedRect", SendMessageOptions.DontRequireReceiver);
						CheckNode();
						break;				
					}
				}
			}
		
	}
	
	// 음악 BPM에 맞춰서 노트 생성
	void NoteSchedule() 
	{
		fPlayTime = fPlayTime + Time.deltaTime;
		
		// A note is spawned fNoteMoveTime ahead of its beat. With a travel time of 6 and the first
		// beat at 3.56, fPlayTime starts at -6 and spawns once it reaches -2.44, about 3.56
		// seconds in. Scheduling ends once two travel times would pass fTotalPlayTime.
		if( fPlayTime + fNoteMoveTime >= fNextNoteTime && fPlayTime + fNoteMoveTime * 2f <= fTotalPlayTime )
		{
			fLastNoteTime = fNextNoteTime;
			// The next beat is stepped from the scheduled time, not the current frame time, so
			// frame jitter does not build up into drift.
			fNextNoteTime = fLastNoteTime + fBpmTime;
			
			// Fixed note counts force a lane: 29 and 30 go to lane 0, and 31 and 32 to lane 1. The
			// cymbal check runs second, so it wins if a number appears in both.
			++nNodeCounter;
			int _randomindex = -1;
			for( int i = 0; i < nTriangleNodeNumbers.Length; ++i ) {
				if( nNodeCounter == nTriangleNodeNumbers[i] ) {
					_randomindex = 0;
				}
			}
			for( int i = 0; i < nCymbalsNodeNumbers.Length; ++i ) {
				if( nNodeCounter == nCymbalsNodeNumbers[i] ) {
					_randomindex = 1;
				}
			}
			
			if( _randomindex == -1 ) {
				_randomindex = Random.Range(0, SuccessRect.Length);
				
				// This limits runs of the same lane. With nMaxSameNumber 2, picks 2, 2, 2 become
				// 2, 2, 1: the third repeat brings nRandomCount to 2, the index steps down by one
				// (wrapping 0 to the last lane), and the count resets.
				if( _randomindex == nLastRandomNum ) {
					nRandomCount++;
					if( nRandomCount >= nMaxSameNumber ) {
						_randomindex--;
						if( _randomindex < 0 ) {
							_randomindex = SuccessRect.Length - 1;
						}					
						
						nLastRandomNum = _randomindex;		
						nRandomCount = 0;
					}					
				} else {
					nLastRandomNum = _randomindex;
					nRandomCount = 0;
				}
			}
			
			SuccessRect[_randomindex].SendMessage("CreateNode");
		}
	}
	
	public void CheckNode() 
	{
		for(int i=0; i<TouchRect.Length; i++)
		{
			// TouchRect index i maps to SuccessRect index i, so the two arrays must line up.
			// Unlike TouchCheck there is no break, so every name that matches triggers its lane.
			if( HitObj.name.Contains( TouchRect[i].name) )
			{
				SuccessRect[i].SendMessage("CheckNode");
			}
		}
	}
}
