/*
 * Runs a choose-the-right-tunnel step. Start fires the opening action, and each press or touch
 * that hits a checkItem entry counts as an answer. The entry at correctIndex succeeds; any other
 * fails, and the player may try again.
 */
using UnityEngine;
using System;

[Serializable]
public class s104C3_tunnel_select_game : MonoBehaviour
{
	public int correctIndex;
	public GameObject[] checkItem;
	public Camera cam;
	public GameObject startActionItem, successActionItem, failActionItem;
	public GameObject manager;
	
	private Ray ray;
	private RaycastHit hit;
	private bool bFailOnce;
	
	virtual public void Start(){
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	virtual public void Update(){
		if( Application.platform == RuntimePlatform.Android ||  
		   Application.platform == RuntimePlatform.IPhonePlayer ) {
		    // As on the mouse path, a choice counts only on the frame the finger goes down.
		    if (Input.touchCount > 0 && 
				( Input.touches[0].phase == TouchPhase.Began)  ) {
	            ray = cam.ScreenPointToRay (Input.touches[0].position);
	            if (Physics.Raycast(ray, out hit, 100)){
					if(Time.timeScale == 0)
						return;
					CheckProcess(hit);
				}
	        }
		}else{
			if (Input.GetMouseButtonDown(0)){
				ray = cam.ScreenPointToRay (Input.mousePosition);
				if(Physics.Raycast(ray, out hit, 100)){
					if(Time.timeScale == 0)
						return;
					CheckProcess(hit);
				}
			}
		}
	}
	
	virtual public void CheckProcess(RaycastHit hit)
	{
		var hitObject = hit.transform.gameObject;
		for(int i = 0; i < checkItem.Length; i++)
		{
			// Objects outside checkItem are ignored, so hits elsewhere count neither as a success
			// nor as a fail.
			if(checkItem[i] == hitObject)
				if(i == correctIndex)
					SuccessStep();
				else
					FailStep();
		}
	}
	
	virtual public void SuccessStep()
	{
		// The manager receives true only if no wrong choice came first. A single earlier fail
		// makes the result false, even though the step still closes.
		manager.SendMessage("CloseStep", (!bFailOnce), SendMessageOptions.DontRequireReceiver);
		successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	virtual public void FailStep()
	{
		bFailOnce = true;
		failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
		
	virtual public void Main (){
	}
}
