/*
 * Shows touch feedback only, using the same finger tracking as the game manager but with no
 * raycast against game objects. A press spawns a tap effect at the `EffCam` hit point, limited to
 * once per `ShowEffTimeGap`, and places a fresh copy of `Eff_Drag` there. When the pointer is at
 * least `DragDistance` screen units from the press point, that copy is shown and follows the
 * pointer's hit point. Release destroys the copy and clears the throttle at once.
 */
using UnityEngine;
using System.Collections;

public class EP233_C2_EffectCamera : MonoBehaviour {
	public Camera EffCam;
	
	private Touch CurrentTouch;
	
	public GameObject Eff_Touch;
	public GameObject Eff_Drag;
	public bool isShowEff;
	public float ShowEffTimeGap = 0.5f;
	public GameObject SE_Drag;

	public GameObject Eff_Temp;

	public float DragDistance = 0.1f;
	public Vector3 LastTouchPos = Vector3.zero;
	public float CheckDragDistance;

	void Start () {
		
	}
	
	void Update() {
		// Unlike the game manager, this handles input every frame and has no enable flag.
		if( Application.isEditor == false && Input.touchCount > 0 ) {
			if( Input.touches[Input.touchCount-1].phase.Equals(TouchPhase.Began) == true ) {
				CurrentTouch = Input.touches[Input.touchCount-1];
				TouchCheck(Input.touches[Input.touchCount-1].position );
			}
		}
		else if( Application.isEditor && Input.GetMouseButtonDown(0) == true ) {
			TouchCheck(Input.mousePosition);
		}
		
		if( Application.isEditor == false ) {
			for( int i = 0; i < Input.touchCount; i++ ) {
				if( Input.touches[i].fingerId == CurrentTouch.fingerId ) {
					if( Input.touches[i].phase.Equals(TouchPhase.Moved) == true ) {
						TouchDrag(Input.touches[i].position);
					}
					break;
				}
			}
		}
		else if( Application.isEditor && Input.GetMouseButton(0) == true ) {
			TouchDrag(Input.mousePosition);
		}
		
		if( Application.isEditor == false ) {
			for( int i = 0; i < Input.touchCount; i++ ) {
				if( Input.touches[i].fingerId == CurrentTouch.fingerId ) {
					if( Input.touches[i].phase.Equals(TouchPhase.Ended) == true || Input.touches[i].phase.Equals(TouchPhase.Canceled) == true ) {
						TouchEnd();
					}
					break;
				}
			}
		}
		else if( Application.isEditor && Input.GetMouseButtonUp(0) == true ) {
			TouchEnd();
		}
	}
	
	void TouchCheck ( Vector3 TouchPos )  {
		// Recorded only on a press, so the drag distance is measured from the press point, not
		// from the previous frame.
		LastTouchPos = TouchPos;
		if( Eff_Touch != null && isShowEff == false ) {
			isShowEff = true;
			Ray ray_Eff = EffCam.ScreenPointToRay( TouchPos );
			RaycastHit hit_Eff = new RaycastHit();
			if(Physics.Raycast(ray_Eff,out hit_Eff,Mathf.Infinity)) {
				GameObject t_Eff = Instantiate(Eff_Touch) as GameObject;
				t_Eff.transform.position = hit_Eff.point;
				t_Eff.SetActive(true);

				if( Eff_Drag != null ) {
					Eff_Temp = null;
					// Each press replaces the copy. It is not activated here, and `TouchDrag`
					// shows it once the threshold is passed.
					Eff_Temp = Instantiate(Eff_Drag) as GameObject;
					Eff_Temp.transform.position = hit_Eff.point;
				}
			}
			StartCoroutine("ShowEffCoroutine");
		}
	}
	
	private IEnumerator ShowEffCoroutine () {
		yield return new WaitForSeconds(ShowEffTimeGap);
		isShowEff = false;
	}
	
	void TouchDrag ( Vector3 TouchPos ) {
		// A press at (100, 200) followed by a pointer at (103, 204) gives a distance of 5, which
		// passes the default 0.1. In the editor this also runs on the press frame, at distance 0.
		CheckDragDistance = Vector3.Distance(TouchPos, LastTouchPos);
		if(CheckDragDistance >= DragDistance ) {
			if( Eff_Drag != null && Eff_Temp != null ) {
				// Eff_Temp exists only if the tap ray hit something; otherwise this block is skipped.
				Eff_Temp.SetActive(true);
				Ray ray_Eff = EffCam.ScreenPointToRay( TouchPos );
				RaycastHit hit_Eff = new RaycastHit();
				if(Physics.Raycast(ray_Eff,out hit_Eff,Mathf.Infinity)) {
					Eff_Temp.transform.position = hit_Eff.point;
				}
			}
			
			// The drag sound object is re-activated on every frame that passes the threshold.
			if( SE_Drag != null ) {
				SE_Drag.SetActive(true);
			}
		}
	}
	
	void TouchEnd() {
		CheckDragDistance = 0.0f;
		// Clearing `isShowEff` here lets a quick second tap show its effect before
		// `ShowEffCoroutine` finishes.
		isShowEff = false;
		if( Eff_Drag != null && Eff_Temp != null ) {
			Eff_Temp.SetActive(false);
			Destroy(Eff_Temp);
			Eff_Temp = null;
		}
	}

}
