/*
 * Handles taps for a rhythm game. A tap on the TouchRect object asks NoteController and TouchRect
 * to judge the current note. A tap anywhere else spawns a fail effect, limited to one per
 * fFailDelay. Guide mode adds a hint timer and starts the real game on the first valid tap.
 */
using UnityEngine;
using System.Collections;

public class EP211_C2_GameManager : MonoBehaviour {
	public GameObject Play_CS_GameStart;
	public GameObject Play_CS_Hint;
	
	public GameObject TouchRect;
	
	public GameObject NoteController;
	
	public GameObject Eff_Fail;
		
	public bool isFailTouch = false;
	
	public Camera TouchCamera;
	
	public GameObject HitObj;
	
	public bool isTouchEnable = false;
	
	public GameObject GuideHand;
	
	public bool isGuide = false;
	
	public float fFailDelay = 0.5f;
		
	private float fWait_Time = 0.1f;
	
public string o___________o1 = "------------------------";
	public float fHintWaitTime = 10.0f;
		
	void Start () {
		
	}
	
	public void GuideStart () {
		GuideHand.SetActive(true);
		isTouchEnable = true;
		isGuide = true;
	}
	
	public void GameStart () {
		isGuide = false;
		isTouchEnable = true;
		
		NoteController.SendMessage("GameStart");
	}
	
	public void GameClear () {		
		isTouchEnable = false;
		NoteController.SendMessage("GameClear");
	}
	
	void Update () {
		if (isTouchEnable) {
			// Checks both touch and mouse, so a press can arrive from either source in the same
			// frame.
			if (0 < Input.touchCount) {
				Touch aTouch = Input.touches[Input.touchCount-1];
				
		            if (aTouch.phase.Equals(TouchPhase.Began)) {
		            	TouchCheck(aTouch.position);
		            }
		    }
		    
		    if (Application.isEditor && Input.GetMouseButtonDown(0)) {
		        TouchCheck(Input.mousePosition);
		    }
		    		    				
			// The hint only repeats in guide mode, every fHintWaitTime seconds after restarting
			// from 0.1; unlike the other managers, taps do not reset this timer.
			if (fWait_Time >= fHintWaitTime && isGuide) {
				fWait_Time = 0.1f;
						
				Play_CS_Hint.SetActive(true);
			}
				
			fWait_Time += Time.deltaTime;	    
		}
	}
	
	void TouchCheck (Vector3 touchPos) {
		Ray aRay = TouchCamera.ScreenPointToRay(touchPos);
		HitObj = null;
		
		RaycastHit aRayHit;	
		if (Physics.Raycast(aRay, out aRayHit, Mathf.Infinity)) {			
			// Matches by name containment, so any object whose name includes TouchRect's name
			// counts as a valid tap.
			if (aRayHit.collider.gameObject.name.Contains(TouchRect.name)) {				
				HitObj = aRayHit.collider.gameObject;
														
				NoteController.SendMessage("CheckNote", SendMessageOptions.DontRequireReceiver);				
				TouchRect.SendMessage("CheckNode", SendMessageOptions.DontRequireReceiver);
				
				if (isGuide) {				
					Play_CS_GameStart.SetActive(true);
				}
			} else {				
				PlayEffFail(touchPos);
			}
		} else {
			PlayEffFail(touchPos);
		}
	}
	
	void PlayEffFail (Vector3 touchPos) {
		// isFailTouch allows one fail effect per fFailDelay seconds. The coroutine clears it, so
		// taps that miss within that window spawn nothing.
		if (!isFailTouch) {
			isFailTouch =true;
						
			Vector3 vTouchPos = TouchCamera.ScreenToWorldPoint(touchPos);
				
			GameObject EffObj = Instantiate(Eff_Fail) as GameObject;
			// Keeps the template's z so the effect renders at its authored depth, with only x and
			// y taken from the touch.
			EffObj.transform.position = new Vector3(vTouchPos.x, vTouchPos.y, Eff_Fail.transform.position.z);
			EffObj.SetActive(true);
							
			StartCoroutine("PlayEffFailComplete");			
		}			
	}

	IEnumerator PlayEffFailComplete () {
		yield return new WaitForSeconds(fFailDelay);

		isFailTouch = false;
	}	
}
