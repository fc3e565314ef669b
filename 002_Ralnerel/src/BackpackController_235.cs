/*
 * Runs an ordered click puzzle. Each mouse press is raycast from cam, and a hit on a
 * CollisionBox-tagged object goes to SetSelectIndex, which sets bSuccess and selectIndex for
 * Update to act on. Success items must be clicked in array order. Each correct click sends
 * SetIndex and ActionStart to the matching successActionItem, and after the last one endActionItem
 * gets ActionStart too. A wrong click messages a failActionItem instead. An optional countdown
 * refires waitActionItem every waitDelayTime seconds.
 */
using UnityEngine;

public class BackpackController_235 : MonoBehaviour {
	
	public	bool				bIndexMode;
	public	Camera		cam;
	public	GameObject[]		successCheckItem;
	public	GameObject[]		failCheckItem;
	public	GameObject		startActionItem;
	public	GameObject[]		successActionItem;
	public	GameObject[]		failActionItem;
	public	GameObject		endActionItem;
	public	GameObject		waitActionItem;
	public	float			waitDelayTime;
	private	float			limitTime;
	private int				selectIndex;
	private	int				successTotalCount;
	private	bool			bSuccess;
	private	bool			bTimerStart;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Once every success item has been found, input and the countdown both stop.
		if (successTotalCount >= successCheckItem.Length)
			return;

		if (Input.GetMouseButtonDown (0)) {
			if (isClickCheckItem()) {
				if (bSuccess) {
					successActionItem [successTotalCount].SendMessage ("SetIndex", successTotalCount, SendMessageOptions.DontRequireReceiver);
					successActionItem [successTotalCount].SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
					successTotalCount++;
					if (successTotalCount >= successCheckItem.Length)
						endActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
				}else{
					failActionItem[selectIndex].SendMessage("SetIndex",selectIndex,SendMessageOptions.DontRequireReceiver);
					failActionItem[selectIndex].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		if (bTimerStart) {
			limitTime -= Time.deltaTime;
			if (limitTime < 0) {
				TimerReset ();
				waitActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			}
		}
		
	}

	void StartAction(){
		startActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
	}

	bool isClickCheckItem(){
		
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, 20) ){
			// Clicks are ignored while time is paused.
			if(Time.timeScale == 0)	return false;
			if(hit.transform.gameObject.tag == "CollisionBox" ){
				SetSelectIndex(hit.transform.gameObject);
				return true;
			}else{
				return false;
			}
		}else {
			return false;
		}
	}
	
	void SetSelectIndex(GameObject hitObj){
		bool bSeleceted = false;
		// Only the next expected item counts as a success, and its collider is turned off so it
		// cannot be hit again. Example with three success items: after item 0, successTotalCount
		// is 1 and only item 1 succeeds.
		if (hitObj == successCheckItem [successTotalCount]) {
					bSuccess = true;
					hitObj.collider.enabled = false;
		} else {
			for (int i = 0; i < successCheckItem.Length; i++) {
				if (hitObj == successCheckItem [i]) {
					bSeleceted = true;
				}
			}
			// A success item clicked out of order maps to index failCheckItem.Length, so
			// failActionItem needs one more entry than failCheckItem.
			if (bSeleceted == true) {
				bSuccess = false;
				selectIndex = failCheckItem.Length;
				return;
			}
			
			for (int j = 0; j < failCheckItem.Length; j++) {
				if (hitObj == failCheckItem [j]) {
					bSuccess = false;
					selectIndex = j;
				}
			}
		}
	}

	void TimerStart(){
		TimerReset ();
	}

	void TimerStop(){
	}

	void TimerReset(){
		limitTime = waitDelayTime;
	}

}
