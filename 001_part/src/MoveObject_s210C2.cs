using UnityEngine;

public class MoveObject_s210C2 : MonoBehaviour
{
	public float speed;
	bool moveSwitch;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves leftward at speed units per second once MoveOn is received; nothing here stops it
		// at the screen edge.
		if (moveSwitch) {
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x - speed * Time.deltaTime, gameObject.transform.position.y, gameObject.transform.position.z);
		}
	}
	
	public void MoveOn ()
	{
		moveSwitch = true;
	}
	public void MoveOff ()
	{
		moveSwitch = false;
	}
}
