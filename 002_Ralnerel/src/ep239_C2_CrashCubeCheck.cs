/*
 * Logs every trigger and collision on this object; a collision whose object name matches the
 * mosquito or fly object sends CrashTouchCube to that creature's controller and sets
 * checkCrashBool.
 */
using UnityEngine;

public class ep239_C2_CrashCubeCheck : MonoBehaviour {
	public GameObject mosquitoObj;
	public GameObject flyObj;

	public GameObject mosquitoController;
	public GameObject flyController;

	private bool checkCrashBool;

    void OnTriggerEnter(Collider obj)
    {
		Debug.Log("ep239_C2_CrashCubeCheck OnTriggerEnter ::" + obj.name);
	}
	
	void OnCollisionEnter(Collision obj)
	{
		Debug.Log("ep239_C2_CrashCubeCheck OnCollisionEnter ::" + obj.gameObject.name);
		
		// Matching compares names only, so any object named like the mosquito counts, and if both
		// names match only the mosquito branch runs.
		if (obj.gameObject.name == mosquitoObj.name) {
			mosquitoController.SendMessage("CrashTouchCube", SendMessageOptions.DontRequireReceiver);
			checkCrashBool = true;
		} else if (obj.gameObject.name == flyObj.name) {
			flyController.SendMessage("CrashTouchCube", SendMessageOptions.DontRequireReceiver);
			checkCrashBool = true;
		} else {
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
