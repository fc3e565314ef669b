/*
 * Lets several fingers play instruments at once. Each frame, Update ray-casts every active touch
 * and collects the objects under pressed fingers in curHitObjs. SetInstrumentPlay compares that
 * list with instruments, the objects that were sounding last frame. Newly touched objects get
 * KeyPress, and objects no longer touched get KeyRelease. curHitObjs then becomes the new
 * instruments list. A lifted finger sends KeyRelease at once and removes its object from both
 * lists. Nothing happens until ActionStart is received.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/OutDoor/Drum/InstrumentsMultiTouch")]
public class InstrumentsMultiTouch : MonoBehaviour {
	
	public Camera cam;
	
	private GameObject hitObj;
	
	private bool bMouseDown;
	
	/// <summary>
	/// Objects that were sounding as of the last SetInstrumentPlay call.
	/// </summary>
	private List<GameObject> instruments;
	/// <summary>
	/// Objects under a pressed finger in the current frame; emptied at the end of each
	/// SetInstrumentPlay.
	/// </summary>
	private List<GameObject> curHitObjs;
	
	private bool bActionStart;
	
	
	// Use this for initialization
	void Start () {
		instruments = new List<GameObject>();
		curHitObjs = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!bActionStart) {
			return;
		}
		
		Touch[] touches = Input.touches;
		for(int i=0; i<Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			
			// Reset for each touch, so each finger is judged only by its own phase.
			bMouseDown = false;
			if(touch.phase == TouchPhase.Began) {
				
				bMouseDown = true;
			} else if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
				
				bMouseDown = true;
			} else if(touch.phase == TouchPhase.Ended) {
				
				bMouseDown = false;
				
				// Updates hitObj to the object under the lifted finger, so the release below
				// targets it.
				CheckProcess(touch);
				
				//  손가락을 뗀 경우 재생중이던 소리를 중지시키고
				//  저장중이던 리스트에서 제거시켜준다.
				if(hitObj != null) {
					hitObj.SendMessage("KeyRelease", SendMessageOptions.DontRequireReceiver);
				}
				if(instruments.Contains(hitObj)) {
					instruments.Remove(hitObj);
				}
				
				if(curHitObjs.Contains(hitObj)) {
					curHitObjs.Remove(hitObj);
				}
			}
			
			// The Contains check keeps two fingers on the same key from being added twice.
			if(bMouseDown && CheckProcess(touch) && !curHitObjs.Contains(hitObj)) {
				
				curHitObjs.Add(hitObj);
			}
		}
		
		// With no finger down, SetInstrumentPlay is skipped and instruments keeps its contents.
		if(curHitObjs.Count > 0) {
			SetInstrumentPlay();
		}
	}
	
	void SetInstrumentPlay() {
		//  현재 터치된 리스트에 있는 오브젝트와 비교해서
		//  저장된 리스트를 순서대로 체크해서 
		//  아이템이 있는지 확인한다.
		//  없다면 재생시켜준다.
		bool bCheck;
		for(int i=0; i<curHitObjs.Count; i++) {
			bCheck = false;
			
			for(int j=0; j<instruments.Count; j++) {
				if(curHitObjs[i] == instruments[j]) {
					bCheck = true;
					// A match is removed from instruments, so whatever is left afterwards is only
					// what is no longer touched.
					instruments.RemoveAt(j);
				}
			}
			
			if(bCheck == false) {
				curHitObjs[i].SendMessage("KeyPress", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		//  저장된 리스트 중에서 터치가 해제된 리스트를 
		//  순서대로 체크해서 해당 소리를 중지시켜준다.
		SetInstrumentStop();
	}
	
	/// <summary>
	/// Releases every object left in instruments, then replaces that list with the current touches
	/// and empties curHitObjs for the next frame.
	/// </summary>
	void SetInstrumentStop() {
		for(int i=0; i<instruments.Count; i++) {
			instruments[i].SendMessage("KeyRelease", SendMessageOptions.DontRequireReceiver);
		}
		
		instruments.RemoveRange(0, instruments.Count);
		
		for(int i=0; i<curHitObjs.Count; i++) {
			instruments.Add(curHitObjs[i]);
		}
		
		curHitObjs.RemoveRange(0, curHitObjs.Count);
	}
	
	bool CheckProcess(Touch touch) {
		Ray ray = cam.ScreenPointToRay(touch.position);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, 100)) {
			// A hit on an object tagged Finish counts as no hit, so it blocks the touch.
			if(hit.transform.gameObject.tag == "Finish") {
				return false;
			}
			
			hitObj = hit.transform.gameObject;
			
			return true;
		}
		return false;
	}
	
	void ActionStart() {
		bActionStart = true;
	}
}
