/*
 * Plays keyboard-style instruments with a single mouse or finger, which can slide across keys.
 * While the button is held, CheckProcess fills curHitObjs with the objects under the pointer.
 * SetInstrumentPlay then sends KeyPress to objects that were not already sounding, and
 * SetInstrumentStop sends KeyRelease to the rest and remembers the current set. Releasing the
 * button empties both lists, which releases every sounding key. Nothing happens until ActionStart
 * is received.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/OutDoor/Drum/InstrumentsPlayer")]
public class InstrumentsPlayer : MonoBehaviour {
	
	public Camera cam;
	
	private GameObject hitObj;
	private int mouseState = 2;
	private int MOUSE_PRESS = 0;
	private int MOUSE_DRAG  = 1;
	private int MOUSE_RELEASE = 2;
	
	private bool bMouseDown;
	
	private List<GameObject> instruments;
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
		
		// On press bMouseDown is set, so the check below runs from the same frame on.
		if(Input.GetMouseButtonDown(0)) {
			mouseState = MOUSE_PRESS;
			bMouseDown = true;
		} else if(Input.GetMouseButton(0)) {
			mouseState = MOUSE_DRAG;
		} else if(Input.GetMouseButtonUp(0)) {
			mouseState = MOUSE_RELEASE;
			bMouseDown = false;
			
			//  손가락을 뗀 경우 재생중이던 소리를 중지시키고
			//  저장중이던 리스트에서 제거시켜준다.
			curHitObjs.RemoveRange(0, curHitObjs.Count);
			SetInstrumentStop();
		}
		
		if(bMouseDown) {
			if(CheckProcess()) {
				SetInstrumentPlay();
			} else {
				// When the pointer is over nothing, or over a Finish object, sounding keys are
				// released while the button stays down.
				SetInstrumentStop();
			}
		}
	}
	
	/// <summary>
	/// Keys already sounding are removed from instruments, so SetInstrumentStop releases only those
	/// the pointer has left.
	/// </summary>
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
	/// Unlike the multi-touch version, curHitObjs is not emptied here; CheckProcess rebuilds it on
	/// each call.
	/// </summary>
	void SetInstrumentStop() {
		for(int i=0; i<instruments.Count; i++) {
			instruments[i].SendMessage("KeyRelease", SendMessageOptions.DontRequireReceiver);
		}
		
		instruments.RemoveRange(0, instruments.Count);
		
		for(int i=0; i<curHitObjs.Count; i++) {
			instruments.Add(curHitObjs[i]);
		}
	}
	
	bool CheckProcess() {
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		RaycastHit[] hits = null;
		// Collects every object along the ray within 100 units, not only the nearest.
		hits = Physics.RaycastAll(ray, 100);
		
		curHitObjs.RemoveRange(0, curHitObjs.Count);
		if(hits.Length > 0) {
			for(int i=0; i<hits.Length; i++) {
				RaycastHit hit = hits[i];
				
				if(hit.transform.gameObject.tag == "Finish") {
					return false;
				}
				// An object whose name contains "black" replaces every hit collected so far and
				// ends the scan. If a white and a black key are both hit, only the black one
				// plays.
				if(hit.transform.gameObject.name.Contains("black")) {
					curHitObjs.RemoveRange(0, curHitObjs.Count);
					curHitObjs.Add(hit.transform.gameObject);
					break;
				}else {
					curHitObjs.Add(hit.transform.gameObject);
				}
			}
			
			return true;
		}
		return false;
	}
	
	void ActionStart() {
		bActionStart = true;
	}
}
