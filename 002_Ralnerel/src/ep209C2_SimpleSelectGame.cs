/*
 * Counts clicks on CollisionBox-tagged objects while enabled by OnTouchEnable. Each hit sends
 * SetIndex and then ActionStart to the success item and resets the wait countdown. The end action
 * fires once successTotalCount hits are reached. If checkItem has entries, SetIndex carries the
 * clicked object's index in that array; otherwise it carries the running hit count. The wait
 * action fires each time waitDelayTime passes without a hit.
 */
using UnityEngine;

public class ep209C2_SimpleSelectGame : MonoBehaviour {
	
	public Camera cam;
	public int successTotalCount = 3;
	public GameObject[] checkItem;
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	public float waitDelayTime;

	Ray ray;
	RaycastHit hit;
	bool bActionStart = false;
	bool bIndexMode = false;
	float limitTime;
	int curIndex = 0;
	int selectedIndex = 0;

	// Use this for initialization
	void Start () {
		limitTime = waitDelayTime;
		startActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		if(checkItem.Length > 0) bIndexMode = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(!bActionStart) return;
		if(Input.GetMouseButtonDown(0)) {
			//touch object check
			if(CheckItem("CollisionBox")){
				if(bIndexMode){
					successActionItem.SendMessage("SetIndex",selectedIndex,SendMessageOptions.DontRequireReceiver);
				}else{
					successActionItem.SendMessage("SetIndex",curIndex,SendMessageOptions.DontRequireReceiver);
				}
				successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				limitTime = waitDelayTime;
				curIndex++;
				// With a total of 3, the third hit fires the end action, and because the check is
				// >=, each later hit fires it again.
				if(curIndex >= successTotalCount){
					endActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		limitTime -= Time.deltaTime;
		if(limitTime < 0.0f){
			limitTime = waitDelayTime;
			waitActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	bool CheckItem(string _tag){
		ray = cam.ScreenPointToRay(Input.mousePosition);   
		if(Physics.Raycast(ray, out hit, 1000))
		{
			// A hit while time is paused counts as no hit.
			if(Time.timeScale == 0) return false;
			if(hit.transform.gameObject.tag == _tag){
				if(bIndexMode){
					selectedIndex = GetSelectIndex();
				}
				return true;
			}
		}
		return false;
	}

	int GetSelectIndex(){
		int tempIndex = 0;
		for(int i=0;i<checkItem.Length;i++){
			// Later matches overwrite earlier ones, and an object not found in checkItem gives
			// index 0.
			if(checkItem[i] == hit.transform.gameObject){
				tempIndex = i;
			}
		}
		return tempIndex;
	}

	void OnTouchEnable(){
		bActionStart = true;
	}
	
	void OnTouchDisable(){
		bActionStart = false;
	}
}
