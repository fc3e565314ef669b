/*
 * Tracks brick slots floor by floor. stageSlot[successFloorCount].Floor lists the current floor's
 * slots, each carrying a DotLineObject_242C3, and a slot stays active until a brick fills it. Once
 * no slot is left active, the next floor's slots are switched on, and after eight floors the
 * controller's End runs.
 */
using UnityEngine;

[System.Serializable]
public class BrickSlotArrayClass {
	/// <summary>
	/// Wraps an array so that stageSlot can hold one slot array per floor.
	/// </summary>
	public Transform[] Floor;
}

[System.Serializable]
public class SlotManager_242C3 : MonoBehaviour {

	public BrickSlotArrayClass[] stageSlot;

	public float distance = 0.2f;
	public GameController_242C3 gameController;

	private int successFloorCount;
	private int _COMPLETECOUNT = 8;

	public virtual void Start() {
	
	}

	public virtual void Update() {
	
	}

	public virtual void isSuccess(Transform t) {
		bool isNear = false;
		foreach (Transform point in stageSlot[successFloorCount].Floor){
			if(point.gameObject.activeSelf) {
				// Only a slot still flickering from the last drag accepts the brick. If several
				// flicker, the first one in Floor order wins.
				if((point.GetComponent(typeof(DotLineObject_242C3)) as DotLineObject_242C3).GetIsPlayBoolean()) {
					gameController.GotoTargetPosition(point.position);
					point.gameObject.SendMessage("StopFlicker");
					point.gameObject.SetActive(false);			
					isNear = true;
					Invoke("isCompleteNowFloor" , 1);
					break;
				}
			}
		}

		if(!isNear) gameController.GotoBasePosition();
	}

	public virtual void isNearBrick(Transform t) {
		float dis;
		foreach (Transform point in stageSlot[successFloorCount].Floor){
			if(point.gameObject.activeSelf) {
				dis = Vector3.Distance(t.transform.position, point.position);
				if(dis < distance)
					point.gameObject.SendMessage("StartFlicker");
				else 
					point.gameObject.SendMessage("StopFlicker");
			}
		}
	}

	public virtual void isCompleteNowFloor() {
		bool floorDone = true;
		foreach (Transform point in stageSlot[successFloorCount].Floor){
			if(point.gameObject.activeSelf) {
				floorDone = false;
				break;
			}
		}

		if(floorDone) NextFloor();
	}

	public virtual void NextFloor() {
		successFloorCount++;

		// stageSlot needs at least eight entries. For example, successFloorCount 7 becomes 8 here
		// and calls End instead of indexing a ninth floor.
		if(successFloorCount < _COMPLETECOUNT) {
			foreach (Transform point in stageSlot[successFloorCount].Floor){
				point.gameObject.SetActive(true);
			}				
		} else {
			gameController.End();
		}
	}
}
