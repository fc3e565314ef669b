/*
 * Moves its object left along x at speed units per second while moveOn has switched it on, and
 * destroys it once x drops to -2.5 or less. moveOff freezes it in place.
 */
using UnityEngine;
[System.Serializable]
public class MoveFlower_222C1 : MonoBehaviour {

	public float speed;
	private bool moveSwitch;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		if (moveSwitch) {
			Vector3 myPosition = gameObject.transform.position;
			myPosition.x = gameObject.transform.position.x - speed * Time.deltaTime;
			gameObject.transform.position = myPosition;
			// The bound is checked only while moving, so a frozen object is never destroyed here.
			if (gameObject.transform.position.x > -2.5f) {
				
			} else {
				Destroy(this.gameObject);
			}
		}
	}

	public void moveOn ()
	{
		moveSwitch = true;
	}

	public void moveOff ()
	{
		moveSwitch = false;
	}
}
