/*
 * Runs a two-door stage: tapping a door's centre swings it open and records it as done. Touch is
 * disabled while a door turns. When both doors are open the end scene is shown; otherwise touch
 * comes back.
 */
using UnityEngine;

public class Stage4Controller_242C1 : MonoBehaviour {
	
	public Touch_Controller touchController;
	public WaitingMessage waitingMessageObject;
	
	public GameObject rightDoor;
	public GameObject leftDoor;
	
	public GameObject endScene;
	
	public GameObject hitObject;
	
	public GameObject soundDoor;
	
	public GameObject[] guideHand;

	/// <summary>
	/// Set on the first tap of each door, and read by the guide and by the end check.
	/// </summary>
	private bool successRightDoor;
	private bool successLeftDoor;
	
	void Start () {

	}
	
	void Update () {

	}
	
	
	
	public void HitObject(Transform t){
		if(t != null){
			hitObject = t.transform.gameObject;
			
			string objectName = t.transform.gameObject.name.ToString();
			switch(objectName){
				
			case "paper_door_center_L" :
				OpenDoor("left");
				successLeftDoor = true;
				break;
				
			case "paper_door_center_R" :
				OpenDoor("right");
				successRightDoor = true;
				break;
			}
		}
	}
	
	
	
	public void NULLHitObject(){
		
	}
	
	
	
	
	public void DragObject(Transform t){
		
	}
	
	public void ActionObject(Transform t){
		waitingMessageObject.WaitingRestart();
	}
	
	
	public void OpenDoor(string s){
		// Blocks taps during the one-second swing; OpenFinish turns touch back on.
		touchController.Disable_Touch();
		soundDoor.SetActive(true);
		switch(s){
		case "left" :
			((BoxCollider)leftDoor.GetComponent(typeof(BoxCollider))).enabled = false;
			iTween.RotateTo(leftDoor.gameObject, iTween.Hash("z", -175, "delay", 0.1f, "time", 1f, "easeType", iTween.EaseType.linear,
				"oncomplete", "OpenFinish", "oncompletetarget", this.gameObject));
			break;
		case "right" :
			((BoxCollider)rightDoor.GetComponent(typeof(BoxCollider))).enabled = false;
			iTween.RotateTo(rightDoor.gameObject, iTween.Hash("z", 175, "delay", 0.1f, "time", 1f, "easeType", iTween.EaseType.linear,
				"oncomplete", "OpenFinish", "oncompletetarget", this.gameObject));
			break;
		}
	}
	
	/// <summary>
	/// Shows a guide hand only over doors not yet opened: index 1 for right, 0 for left.
	/// </summary>
	public void ShowWaitiongGuide(){
		if(!successRightDoor)
		{
			guideHand[1].SetActive(true);
		}
		
		if(!successLeftDoor)
		{
			guideHand[0].SetActive(true);
		}
	}
	
	
	public void OpenFinish(){
		// Both flags are already set before the second door's animation finishes.
		if(successRightDoor && successLeftDoor)
			End();
		else
		touchController.Enable_Touch();
	}
	
	
	
	public void End () {
		endScene.SetActive(true);
	}
}
