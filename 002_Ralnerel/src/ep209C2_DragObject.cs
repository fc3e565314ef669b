/*
 * Handles dragging of objects named npc_duck, npc_pig or npc_sheep. A click on one sends Catch.
 * Each later frame projects the pointer onto a horizontal plane through the animal and sends that
 * point to SetPosition. Release sends MoveSuccess or MoveFail depending on the animal's
 * bTriggerEnter. Successes are counted, and the end action fires at successTotalCount. Animals
 * already marked bSuccess are not caught again.
 */
using UnityEngine;

public class ep209C2_DragObject : MonoBehaviour {

	public Camera cam;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject[] hitObj;
	public int successTotalCount = 9;
	Ray ray;
	RaycastHit hit;
	Plane objPlane;
	GameObject target;
	float distance;
	int curSuccessCount = 0;
	bool bDragStart = false;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			// Up to three raycasts run per click, one per name; the first match leaves hit on that
			// animal.
			if(CheckItemByName("npc_duck") || CheckItemByName("npc_pig") || CheckItemByName("npc_sheep")){
				bDragStart = true;
				target = hit.transform.gameObject;
				// bDragStart and target are set before this check, so for an already placed animal
				// the drag branch returns at once each frame until another animal is clicked.
				if(target.GetComponent<ep209C2_Animal>().bSuccess) return;
				target.SendMessage("Catch",SendMessageOptions.DontRequireReceiver);
			}
		}

		if(bDragStart){
			if(target.GetComponent<ep209C2_Animal>().bSuccess) return;
			if(Input.GetMouseButtonUp(0)){
				bDragStart = false;
				//if collision success
				if(target.GetComponent<ep209C2_Animal>().bTriggerEnter){
					curSuccessCount++;
					successActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
					target.SendMessage("MoveSuccess",SendMessageOptions.DontRequireReceiver);

					// With the default of 9, the ninth successful drop fires the end action.
					if(curSuccessCount >= successTotalCount){
						endActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
					}
				}else{//if collision fail
					failActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
					target.SendMessage("MoveFail",SendMessageOptions.DontRequireReceiver);
				}
			}else{
				// The plane is horizontal at the animal's current height, so dragging changes only
				// x and z, and z is then capped at -16.
				objPlane = new Plane(Vector3.up, target.transform.position);
				ray = cam.ScreenPointToRay(Input.mousePosition);
				objPlane.Raycast(ray, out distance);
				Vector3 tempPos = ray.GetPoint(distance);
				tempPos.z = Mathf.Min(-16.0f, tempPos.z);
				target.SendMessage("SetPosition",tempPos,SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	bool CheckItemByName(string _name){
		ray = cam.ScreenPointToRay(Input.mousePosition);   
		if(Physics.Raycast(ray, out hit, 1000))
		{
			if(Time.timeScale == 0) return false;
			if(hit.transform.gameObject.name == _name){
				return true;
			}
		}
		return false;
	}
}
