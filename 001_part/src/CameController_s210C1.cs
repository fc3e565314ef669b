/*
 * Runs a touch quiz. CreateQuestion picks a right-answer pumpkin and shows its question dialog.
 * While input is on, each tap is raycast into the scene, and the name of the hit object chooses a
 * success, fail or final dialog. The tapped object is kept in hitGameObject, and the pickup and
 * move methods act on it and on goodAnswerCount, so they only make sense after a question and a
 * tap. Apart from InputDisable, the public step methods are not called inside this class, so their
 * callers set their order.
 */
using System;
using UnityEngine;

[Serializable]
public class CameController_s210C1 : MonoBehaviour
{
	public GameObject[] map;
	public Transform[] mapPosition;
	public GameObject ghostDirect;
	public GameObject ghost;
	public Transform ghostPickupHierarchy;
	public Transform daisyPickupHierarchy;
	public Transform daisyPickupPosition;
	public Transform farmerPickupHierarchy;
	public Transform farmerPickupPosition;
	public Transform ticoPickupHierarchy;
	public Transform ticoPickupPosition;
	public Camera targetCamera;
	public GameObject[] pumpkin;
	public GameObject[] questionDialog;
	public GameObject[] successDialog;
	public GameObject ghostQuestionDialog;
	public GameObject[] ghostSuccessDialog;
	public GameObject[] failDialog;
	public Transform[] pickupPosition;
	public Transform[] arrivalPosition;
	public GameObject[] finalSuccessDialog;

	/// <summary>
	/// Starts at -2 so that the first CreateQuestion, which adds 2, uses indices 0 and 1; each
	/// later question moves on to the next pair (2 and 3, then 4 and 5).
	/// </summary>
	private int successCount=(0)-2;
	/// <summary>
	/// Index of the right answer chosen by CreateQuestion; it selects the question dialog, the
	/// pumpkin and the pickup position, so those arrays must line up index by index.
	/// </summary>
	private int goodAnswerCount;
	private int mapNumber;
	private RaycastHit hit;
	/// <summary>
	/// Last object hit by a tap; MovePickupPosition and the Pickup methods use it, so it is null
	/// until the first hit.
	/// </summary>
	private GameObject hitGameObject;
	/// <summary>
	/// Held as object and cast back to Ray before the raycast.
	/// </summary>
	private object ray;
	private bool isInput;
	public CameController_s210C1 (): base () {}

	public virtual void Start(){
		// Input starts off, so taps are ignored and pumpkin effects are ended until InputEnable is
		// called.
		InputDisable();
	}

	public virtual void Update() {
		if(isInput)
			TouchListener();
	}

	public virtual void TouchListener() {
		// A pumpkin counts as right when its GetRightAnswer value equals this true.
		bool rightAnswerPumpkin=true;
		if(Input.GetMouseButtonDown(0)) {
			ray=targetCamera.ScreenPointToRay(Input.mousePosition);
			// Only colliders within 100 units of the camera are hit.
			if(Physics.Raycast ((Ray)ray, out hit, 100)) {
				hitGameObject=hit.transform.gameObject;
				switch(hitGameObject.name) {
					case "pumpkin_daisy_01":
					case "pumpkin_daisy_03":
					case "pumpkin_farmer_01":
					case "pumpkin_farmer_03":
					case "pumpkin_tico_01":
					case "pumpkin_tico_03":
						if(hitGameObject.GetComponent<Pumpkin_s210C1>().GetRightAnswer()==rightAnswerPumpkin) {
							// Turning input off stops further taps from being judged while the
							// success dialog runs.
							InputDisable();
							// Random.Range with ints excludes the upper bound, so this shows
							// success dialog successCount or successCount+1, for example 2 or 3 on
							// the second question; the choice is separate from goodAnswerCount.
							successDialog[UnityEngine.Random.Range(successCount,successCount+2)].SetActive(true);
						}
						else {
							// A wrong pumpkin leaves input on, so the player can try again.
							failDialog[UnityEngine.Random.Range(0,failDialog.Length)].SetActive(true);
							hitGameObject.GetComponent<Pumpkin_s210C1>().NaverPlayEffect();
						}
						break;
					// Each of the three ghost pumpkins maps to a fixed final success dialog, and
					// no right answer is checked.
					case "pumpkin_ghost_boots":
						finalSuccessDialog[0].SetActive(true);
						break;
					case "pumpkin_ghost_pritevio":
						finalSuccessDialog[1].SetActive(true);
						break;
					case "pumpkin_ghost_ghost":
						finalSuccessDialog[2].SetActive(true);
						break;
					// A tap on this name always counts as wrong.
					case "pumpkin_02":
						failDialog[UnityEngine.Random.Range(0,failDialog.Length)].SetActive(true);
						hitGameObject.GetComponent<Pumpkin_s210C1>().NaverPlayEffect();
						break;
				}
			}
		}
	}

	public virtual void CreateQuestion() {
		successCount+=2;
		// Picks successCount or successCount+1 as the right answer; with successCount 4 this gives
		// 4 or 5.
		goodAnswerCount=UnityEngine.Random.Range(successCount,successCount+2);
		questionDialog[goodAnswerCount].SetActive(true);
		pumpkin[goodAnswerCount].GetComponent<Pumpkin_s210C1>().SetRightAnswer();
	}

	public virtual void SwapGhost() {
		// Moves the ghost onto the pose of ghostDirect, then hides ghostDirect, so the two appear
		// to swap.
		ghost.transform.position=ghostDirect.transform.position;
		ghost.transform.rotation=ghostDirect.transform.rotation;
		ghostDirect.SetActive(false);
	}

	public virtual void MovePickupPosition()
	{
		// The ghost gets the tapped pumpkin as its target. It then moves for 1.5 s, after a 0.2 s
		// delay, to the pickup point for goodAnswerCount, changing only x and z so its height
		// stays; on arrival iTween calls the empty LookAtPumpkin on this object.
		ghost.SendMessage("SetTargetObject",hitGameObject.transform);
		iTween.MoveTo(ghost, iTween.Hash("x", pickupPosition[goodAnswerCount].transform.position.x, "z", pickupPosition[goodAnswerCount].transform.position.z, "time", 1.5f, "delay",0.2f, "easetype", iTween.EaseType.linear, "oncomplete", "LookAtPumpkin", "oncompletetarget", this.gameObject));
	}

	public virtual void LookAtPumpkin() {
	}

	public virtual void MoveDaisyPickupPosition() {
		// Unlike MovePickupPosition, these three moves change all three axes over 2 s and set no
		// completion callback.
		ghost.SendMessage("SetTargetObject",daisyPickupHierarchy.transform);
		iTween.MoveTo(ghost, iTween.Hash("x", daisyPickupPosition.transform.position.x, "y", daisyPickupPosition.transform.position.y, "z", daisyPickupPosition.transform.position.z, "time", 2f, "easetype", iTween.EaseType.linear));		
	}

	public virtual void MoveFarmerPickupPosition() {
		ghost.SendMessage("SetTargetObject",farmerPickupHierarchy.transform);
		iTween.MoveTo(ghost, iTween.Hash("x", farmerPickupPosition.transform.position.x, "y", farmerPickupPosition.transform.position.y, "z", farmerPickupPosition.transform.position.z, "time", 2f, "easetype", iTween.EaseType.linear));		
	}

	public virtual void MoveTicoPickupPosition() {
		ghost.SendMessage("SetTargetObject",ticoPickupHierarchy.transform);
		iTween.MoveTo(ghost, iTween.Hash("x", ticoPickupPosition.transform.position.x, "y", ticoPickupPosition.transform.position.y, "z", ticoPickupPosition.transform.position.z, "time", 2f, "easetype", iTween.EaseType.linear));		
	}

	public virtual void MoveToFarmer() {
		// These four only change the ghost's target through SendMessage and do not move it;
		// arrivalPosition needs at least four entries.
		ghost.SendMessage("SetTargetObject",arrivalPosition[0].transform);
	}

	public virtual void MoveToTico() {
		ghost.SendMessage("SetTargetObject",arrivalPosition[1].transform);
	}

	public virtual void MoveToGhost() {
		ghost.SendMessage("SetTargetObject",arrivalPosition[2].transform);
	}

	public virtual void MoveToFinalGhost() {
		ghost.SendMessage("SetTargetObject",arrivalPosition[3].transform);
	}
	//----------------PickupParent
	public virtual void PickupGhost() {
		// Reparenting makes the last tapped object follow the given hierarchy as that hierarchy
		// moves.
		hitGameObject.transform.parent=ghostPickupHierarchy.transform;
	}
	
	public virtual void PickupDaisy() {
		hitGameObject.transform.parent=daisyPickupHierarchy.transform;
	}
	
	public virtual void PickupFarmer() {
		hitGameObject.transform.parent=farmerPickupHierarchy.transform;
	}

	public virtual void PickupTico() {
		hitGameObject.transform.parent=ticoPickupHierarchy.transform;
	}

	public virtual void InputEnable() {
		isInput=true;
		// Every pumpkin gets StartEffect; InputDisable sends EndEffect to the same objects.
		foreach(GameObject ui in pumpkin) {
			ui.SendMessage("StartEffect");
		}
	}

	public virtual void InputDisable() {
		isInput=false;
		foreach(GameObject ui in pumpkin) {
			ui.SendMessage("EndEffect");
		}
	}
}
