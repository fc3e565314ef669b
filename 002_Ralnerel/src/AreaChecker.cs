/*
 * Holds whatever object is inside this trigger as the controller's current target and asks the
 * controller to stop the ball.
 */
using UnityEngine;

public class AreaChecker : MonoBehaviour {	
	public GameController_e204W4G1 controller;
	
	void Start () {
		
	}
	
	void OnTriggerEnter(Collider collObj) 
	{
		Debug.Log("Enter");
		
		controller.currentTarget = collObj.gameObject;
		controller.SendMessage("StopBallMove", SendMessageOptions.DontRequireReceiver);
	}
	
	void OnTriggerExit(Collider collObj) {
		Debug.Log("Exit");
		
		controller.currentTarget = null;
	}
}
