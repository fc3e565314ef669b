/*
 * Runs a shape-matching scene. Touching a piece stops the wait hint and shifts the piece 0.01
 * along -z. Dragging lights the border effect of every success point within distance. Releasing
 * checks the piece against its own target point: a match plays a random success dialog and sends
 * the piece to its target, and a miss plays a fail dialog and sends it home. Either way the z
 * shift is undone, the borders are cleared, the hint restarts and the piece is let go. Four
 * matches show the end scene two seconds later.
 */
using UnityEngine;

[System.Serializable]
public class GameController_242C2 : MonoBehaviour {

	public Touch_Controller touchController;

	public WaitingMessage waitingMessageObject;

	public float distance = 0.2f;

	public Transform[] successPoint;
	public GameObject[] borderEffectObject;
	public GameObject sceneEnd;

	public GameObject[] dialogSuccess;
	public GameObject[] dialogFail;

	public Transform ObjectParent;

	private int successCount;
	/// <summary>
	/// Only releases of the four named piece types can raise successCount toward this limit.
	/// </summary>
	private int _COMPLETECOUNT = 4;

	private GameObject hitObject;

	public virtual void Start() {
	
	}

	public virtual void Update() {
	
	}

	public virtual void HitObject(Transform t) {
		waitingMessageObject.WaitingStop();
		if(t.transform.gameObject) {
			hitObject = t.transform.gameObject;
			Vector3 position = hitObject.transform.position;
			// ActionObject adds the 0.01 back on release, so a matched or returned piece ends at
			// its original depth.
			position.z -= 0.01f;
			hitObject.transform.position = position;
		}
	
	}

	public virtual void NULLHitObject() {
	}

	public virtual void DragObject(Transform t) {
		int i;
		float dis;
		if(hitObject) {
			for (i=0;i<successPoint.Length;i++){
				dis = Vector3.Distance(hitObject.transform.position, successPoint[i].position);
				// Expects borderEffectObject to have an entry for every success point, matched by
				// index.
				if(dis <= distance)
					borderEffectObject[i].SetActive(true);
				else
					borderEffectObject[i].SetActive(false);
			}
		}
	}

	public virtual void ActionObject(Transform t) {
		if(hitObject) {
			string name = hitObject.gameObject.name.ToString();
			float dis;

			// Held objects with any other name are left as they are and stay in hitObject.
			if(name=="BigQuadrilateral" || name=="Hexagon" || name=="SmallQuadrilateral" || name=="Triangle") {
				Transform target = (hitObject.GetComponent(typeof(Object_242C2)) as Object_242C2).GetTargetPoint();
				dis = Vector3.Distance(hitObject.transform.position, target.position);
				if(dis < distance) {
					// Random.Range with ints excludes the maximum, so three dialogs give indexes 0
					// to 2.
					dialogSuccess[Random.Range(0, dialogSuccess.Length)].SetActive(true);
					hitObject.SendMessage("GotoTargetPosition");
					if(++successCount >= _COMPLETECOUNT) Invoke ("End", 2);
				} else {
					dialogFail[Random.Range(0, dialogFail.Length)].SetActive(true);
					hitObject.SendMessage("GotoBasePosition");
				}
				waitingMessageObject.WaitingStart();
				ReSetBorderEffectObject();
				Vector3 position = hitObject.transform.position;
				position.z += 0.01f;
				hitObject.transform.position = position;
				hitObject = null;
			}
		}
	}

	public virtual void ReSetBorderEffectObject() {
		int i = 0;
		for (i=0;i<successPoint.Length;i++){
			borderEffectObject[i].SetActive(false);
		}
	}

	public virtual void WaitingBrodcast() {
		ObjectParent.BroadcastMessage("PlayWaitingMessage");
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
