/*
 * Runs a timed tapping game over a row of crocodiles. Start triggers the start action and begins
 * each crocodile's open/close cycle at a random state of 3 or 4. After ActionStart or
 * OnTouchEnable, a click on a CollisionBox is correct only if it hits the next crocodile in order
 * while its mouth is open. A correct click sends the success messages, stops that crocodile's
 * cycle and schedules the actor's jump onto it. A wrong click sends the fail action, and a
 * countdown fires the wait action whenever waitDelayTime passes without a correct click.
 */
using UnityEngine;
using System.Collections;

public class ep209C2_ControllerGame : MonoBehaviour {

	public Camera cam;
	public GameObject[] crocodile;
	public GameObject actorJump;
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public float waitDelayTime;
	
	Ray ray;
	RaycastHit hit;
	GameObject target;
	int curIndex = 0;
	float limitTime;
	bool bActionStart = false;


	// Use this for initialization
	void Start () {
		limitTime = waitDelayTime;
		startActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		for(int i=0;i<crocodile.Length;i++){
			crocodile[i].SendMessage("ActionStart",Random.Range(3,5),SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!bActionStart) return;
		if(Input.GetMouseButtonDown(0)) {
			//touch object check
			if(CheckItem("CollisionBox")){
				//correct answer check
				if(target.GetComponent<ep209C2_Crocodile>().curState % 2 == ep209C2_Crocodile.OPEN && hit.transform.gameObject == crocodile[curIndex]){
					limitTime = waitDelayTime;
					successActionItem.SendMessage("SetIndex",curIndex,SendMessageOptions.DontRequireReceiver);
					successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
					target.SendMessage("ActionStop",SendMessageOptions.DontRequireReceiver);
					curIndex++;
					StartCoroutine(TimeCheck());
				}else{ //wrong answer
					failActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		// The countdown runs on every enabled frame, input or not; only a correct click resets it.
		limitTime -= Time.deltaTime;
		if(limitTime <= 0.0f){
			limitTime = waitDelayTime;
			waitActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
	}

	IEnumerator TimeCheck(){
		GameObject jumpTarget = target;
		yield return new WaitForSeconds(0.5f);
		// Half a second after the tap the actor jumps to that crocodile's jumpPos; 1.5 s later
		// EndAction fires, but only for the last crocodile in the array.
		actorJump.SendMessage("ActionStart",jumpTarget.GetComponent<ep209C2_Crocodile>().jumpPos,SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(1.5f);
		// jumpTarget keeps the crocodile of this tap even if another tap came in during the waits.
		if(jumpTarget == crocodile[crocodile.Length - 1]){
			actorJump.SendMessage("EndAction",SendMessageOptions.DontRequireReceiver);
			endActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	bool CheckItem(string _tag){
		ray = cam.ScreenPointToRay(Input.mousePosition);   
		if(Physics.Raycast(ray, out hit, 1000))
		{
			// A hit while time is paused counts as no hit.
			if(Time.timeScale == 0) return false;
			if(hit.transform.gameObject.tag == _tag){
				target = hit.transform.gameObject;
				return true;
			}
		}
		return false;
	}

	void ActionStart(){
		bActionStart = true;
	}

	void OnTouchEnable(){
		bActionStart = true;
	}

	void OnTouchDisable(){
		bActionStart = false;
	}
}
