/*
 * Drives a nail-hammering scene in stages. NailParent[stageCount] holds the current stage's nails,
 * and only nails not yet driven get their colliders and touch effects switched on. Touching a nail
 * turns the stage's nails off, parents the nail to the ladder and sends the hammer to that nail's
 * point. The hammer reports back through FinishPushNail, where each finished nail counts toward
 * seven. The end scene shows at seven, and the half scene shows once every stage-0 nail is driven.
 */
using UnityEngine;

[System.Serializable]
public class GameController_242C2_2 : MonoBehaviour {

	public Touch_Controller touchController;

	public WaitingMessage waitingMessageObject;

	public GameObject hammer;
	public GameObject Ladder;
	public GameObject[] NailParent;
	public GameObject sceneEnd;
	public GameObject sceneHalf;

	public GameObject tutorialNail;

	private int successCount;
	private int stageCount;
	private int _COMPLETECOUNT = 7;

	private GameObject hitObject;

	public virtual void Start() {
		// The first stage's nails stay untouchable until EnableTouchInput turns them on.
		SetNailCollider(false);
	}

	public virtual void Update() {
	
	}

	public virtual void HitObject(Transform t) {
		if(t.name.ToString() == "Nail") {
			waitingMessageObject.WaitingStop();
			hitObject = t.transform.gameObject;
			// Turning the stage's nails off keeps a second nail from being picked while the hammer
			// works.
			SetNailCollider(false);
			hitObject.transform.parent = Ladder.transform;
			hitObject.SendMessage("SetCollider" , false);
			hammer.SendMessage("SetNailObject", hitObject.gameObject);
			hammer.SendMessage("GotoTargetPosition", (hitObject.GetComponent(typeof(Nail_242C2_2)) as Nail_242C2_2).GetPoint()); 
		}
	}

	public virtual void NULLHitObject() {
	}

	public virtual void ActionObject(Transform t) {
		hitObject = null;
	}

	public virtual void SetNailCollider(bool b) {
		foreach (Transform t in NailParent[stageCount].transform){
			if( !(t.gameObject.GetComponent(typeof(Nail_242C2_2)) as Nail_242C2_2).GetSuccessBoolean()) {
				t.gameObject.SendMessage("SetCollider" , b);
			}
		}			
	}

	public virtual bool isHalf() {
		bool allDriven = true;
		foreach (Transform t in NailParent[stageCount].transform){
			if(!(t.gameObject.GetComponent(typeof(Nail_242C2_2)) as Nail_242C2_2).GetSuccessBoolean()) allDriven = false;
		}
		return allDriven;
	}

	public virtual void FinishPushNail() {
		successCount++;
		// stageCount < 1 restricts the half scene to the first stage.
		if(isHalf() && stageCount < 1)
			sceneHalf.SetActive(true);	
		if(successCount >= _COMPLETECOUNT) End();
		else {
			EnableTouchInput();
			SetNailCollider(true);
			waitingMessageObject.WaitingStart();
		}
	}

	public virtual void SetTutorialNailParent() {
		tutorialNail.transform.parent = Ladder.transform;
	}

	public virtual void FinishRotateLadder() {
		// Moves SetNailCollider and isHalf to the next NailParent entry, so the index must stay
		// inside that array.
		stageCount++;
		EnableTouchInput();
	}

	public virtual void EnableTouchInput() {
		waitingMessageObject.WaitingStart();
		touchController.transform.gameObject.SetActive(true);

		SetNailCollider(true);
	}
	public virtual void DisableTouchInput() {
		touchController.transform.gameObject.SetActive(false);
	}

	public virtual void End() {
		waitingMessageObject.WaitingStop();
		sceneEnd.SetActive(true);
	}
}
