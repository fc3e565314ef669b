/*
 * Runs a brick-laying scene together with SlotManager_242C3. Touching a brick tells it to get
 * ready. Dragging asks the slot manager which empty slots to flicker. Releasing asks whether a
 * flickering slot takes the brick, and the manager answers by calling GotoTargetPosition with the
 * slot position or GotoBasePosition. A placed brick is replaced by a clone in the current stage's
 * pile, and successStageCount selects both the pile and the makeParent entry.
 */
using UnityEngine;

[System.Serializable]
public class GameController_242C3 : MonoBehaviour {

	public Touch_Controller touchController;
	public WaitingMessage waitingMessageObject;

	public SlotManager_242C3 slotManager;

	public GameObject sceneEnd;

	public GameObject[] pile;
	public GameObject[] makeParent;

	public float moveSpeed = 0.2f;

	public GameObject[] dialogSuccess;
	public GameObject[] dialogFail;

	private int successStageCount;

	private GameObject hitObject;

	public virtual void Start() {

	}

	public virtual void Update() {

	}

	public virtual void HitObject(Transform t) {
		print ("HitObject(t:Transform)");
		waitingMessageObject.WaitingStop();
		// Any touched object is taken as a brick and must carry Object_242C3 for the later
		// GetComponent call.
		hitObject = t.transform.gameObject;
		hitObject.SendMessage("Ready");
	}

	public virtual void NULLHitObject() {

	}

	public virtual void DragObject(Transform t) {
		if(hitObject) slotManager.isNearBrick(hitObject.transform);
	}

	public virtual void ActionObject(Transform t) {
		if(hitObject) {
			slotManager.isSuccess(hitObject.transform);
			waitingMessageObject.WaitingStart();
		}
	}

	public virtual void GotoTargetPosition(Vector3 targetPos) {
		// Cloning first refills the pile with an identical brick at the base transform, so the
		// held brick itself can go to the slot.
		CreateBrick(hitObject);
		hitObject.transform.parent = makeParent[successStageCount].transform;
		dialogSuccess[Random.Range(0 , dialogSuccess.Length)].SetActive(true);
		(hitObject.GetComponent(typeof(Object_242C3)) as Object_242C3).SetTargetPoint(targetPos);
		hitObject.SendMessage("GotoTargetPosition");	
	}

	public virtual void GotoBasePosition() {
		print ("gameController.GotoBasePosition();");
		dialogFail[Random.Range(0 , dialogFail.Length)].SetActive(true);
		hitObject.SendMessage("GotoBasePosition");	
		hitObject = null;
	}

	public virtual void CreateBrick(GameObject go) {
		GameObject clone = Instantiate(go.gameObject, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		Transform baseTransform = (clone.gameObject.GetComponent(typeof(Object_242C3)) as Object_242C3).GetBaseTransform();
		clone.transform.position= baseTransform.position;
		clone.transform.rotation = baseTransform.rotation;
		clone.transform.parent = pile[successStageCount].transform;
		// Scale is set after parenting, so the clone's local scale takes the base transform's
		// local scale values.
		clone.transform.localScale = new Vector3(baseTransform.localScale.x, baseTransform.localScale.y,baseTransform.localScale.z);
	}

	public virtual void AddSuccessStageCount() {
		successStageCount++;
	}

	public virtual void EnableTouchInput() {
		touchController.transform.gameObject.SetActive(true);
	}

	public virtual void DisableTouchInput() {
		touchController.transform.gameObject.SetActive(false);
	}

	public virtual void End() {
		sceneEnd.SetActive(true);
	}
}
