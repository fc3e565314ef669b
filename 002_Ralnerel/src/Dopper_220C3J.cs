using UnityEngine;

public class Dopper_220C3J : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider coll)
	{
		// Entering this trigger lets the colliding body fall.
		coll.rigidbody.useGravity = true;
	}
}
