/*
 * Turns target to face lookatPosition around the vertical axis only, while startAction is true.
 * ActionStart and ActionStop switch this on and off.
 */
using UnityEngine;

public class LookAtController : MonoBehaviour {
	
	public float delayTime;
	public GameObject target;
	public GameObject lookatPosition;
	
	public bool startAction;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void ActionStart () {
			startAction = true;
	}
	
	void ActionStop () {
		startAction = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(startAction){
			Vector3 lookPos = lookatPosition.transform.position;
			// Copying target's own y keeps the look direction level, so target only turns left and
			// right.
			lookPos.y = target.transform.position.y;
			target.transform.LookAt(lookPos);
		}
	}
}
