/*
 * Stores the Ground_229C1 component of the last collider to enter this trigger.
 */
using UnityEngine;

public class Checker_229C1 : MonoBehaviour {

	public GameController_229C1 gameController;

	public Ground_229C1 LastObject;
	public int firstContectCount = 0;
	void OnTriggerEnter(Collider coll)
	{
		LastObject = coll.gameObject.GetComponent<Ground_229C1>();
	}
	
}
