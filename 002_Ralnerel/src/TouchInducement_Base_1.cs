/*
 * Handles a touch-to-find mini game. Once ActionStart arrives, each left click is raycast from
 * cam. A hit on an object tagged MiniGameItem plays the click sound and goes to ObjectTouch, which
 * matches it against the first touchObjectLength entries of touchObject, activates a response
 * item, disables the object's collider and spawns a copy of touchEff there. An idle timer sends
 * ActionStart to waitActionItem every waitDelayTime seconds, and CheckEnd ends the game once count
 * reaches touchObjectLength.
 */
using System;
using UnityEngine;

/// <summary>
/// Lv3 활용
/// </summary>
public class TouchInducement_Base_1 : MonoBehaviour {
	
	public Camera cam;
	private Ray ray;
	private RaycastHit hit;
	
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	
	public float waitDelayTime;
	private float limitTime;
	
	private bool bActionStart = false;
	
	public int touchObjectLength;
	public GameObject[] touchObject;
	public GameObject[] rightActionItem;
	
	public bool isInactive = true;
	public bool isRandom = false;
	public bool isAutomaticSequencing = false;
	
	private int count = 0;
	
	public GameObject lastCutscene;
	public GameObject clickSound;
	public GameObject touchEff;
	
	GameObject target;
	
	void Start () {
		Init();
	}
	
	void Init() {
		limitTime = waitDelayTime;
		if(startActionItem != null) {
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
		
		count = 0;
	}
	
	void ActionStart() {
		bActionStart = true;
	}
	
	void Update () {
		if(!bActionStart) return;
		
		if(Input.GetMouseButtonDown(0)) {
			
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit)) {

				// Clicks are ignored while timeScale is 0, and the scaled deltaTime also freezes
				// the idle countdown.
				if(Time.timeScale == 0) {
					return;
				}

				if(hit.transform.gameObject.tag == "MiniGameItem") {
					if(clickSound != null) {
						clickSound.SendMessage("ActionStart");
					}
					ObjectTouch(hit.transform.gameObject);
					
				}
			}
		}
		
		// Touches do not reset this countdown; with waitDelayTime 5 the wait item gets ActionStart
		// at 5 s, 10 s and so on.
		limitTime -= Time.deltaTime;
		
		if(limitTime < 0) {
			limitTime = waitDelayTime;
			if(waitActionItem != null) {
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void ObjectTouch(GameObject obj){
		
		for (int i = 0; i < touchObjectLength; i++) {
			if(obj == touchObject[i]) {
				// The response depends on the mode: it follows touch order when sequencing, is
				// random when isRandom, and otherwise uses the item at the touched object's own
				// index.
				if(isAutomaticSequencing) {
					rightActionItem[count].SetActive(true);
					lastCutscene = rightActionItem[count];
				} else if(isRandom){
					// The upper bound is exclusive, so this picks 0 to touchObjectLength - 1;
					// rightActionItem needs touchObjectLength entries.
					int ran = UnityEngine.Random.Range(0, touchObjectLength);
					rightActionItem[ran].SetActive(true);
					lastCutscene = rightActionItem[ran];
				} else if(rightActionItem[i] != null) {
					rightActionItem[i].SetActive(true);
					lastCutscene = rightActionItem[i];
				} 
				
				// With its collider off, later raycasts miss the object, so each object is counted
				// once.
				touchObject[i].collider.enabled = false;
				
				if(isInactive)
					touchObject[i].SetActive(false);
				
				target = obj;
				if(touchEff != null) ShowCleanFx();
				
				count++;
				
				return;
			}
		}
	}
	
	void DragGameEnd() {
		DisableTouch();
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void EnableTouch() {
		bActionStart = true;
	}
	
	void DisableTouch() {
		bActionStart = false;
	}

	void CheckEnd() {
		// This holds when count ≥ touchObjectLength, for example after 3 touches with a length of
		// 3.
		if(count - touchObjectLength >= 0) {
			bActionStart = false;
			if(endActionItem != null) {
				DragGameEnd();
			}
		}
	}
	
	void ShowCleanFx()
	{
		// The clone shares touchEff's parent and is activated here, so the template itself can
		// stay inactive.
		GameObject node = (GameObject)Instantiate (touchEff);
		node.transform.parent = touchEff.transform.parent;
		node.SetActive(true);
		node.transform.position  = target.transform.position;
	}
}
