/*
 * Marks a touchable block: RobotGameController sets isTarget while the block is held and clears it
 * on release, and Start gives the block a frozen, gravity-free rigidbody.
 */
using UnityEngine;

public class BlockNotifier : MonoBehaviour {
	
	public bool isTarget;
	
	public bool onLeft;
	public bool onRight;
	public bool onTop;
	public bool onBottom;
	
	Collision test;
	// onTop,onBottom,onLeft,onRight
	bool[] blockStates;
	
	void Start () 
	{
		// A rigidbody lets Unity report this block's collisions; with gravity off and every axis
		// frozen, physics never moves the block.
		gameObject.AddComponent< Rigidbody > ();
		gameObject.rigidbody.isKinematic = false;
		gameObject.rigidbody.useGravity = false;
		gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		
		blockStates = new bool[4];
	}
	
	void Update()
	{
	}
	
	void OnCollisionEnter(Collision collision) 
	{
	}
	
	void OnCollisionExit(Collision collision)
	{
	}
	
	void blockStateNotifiy(bool[] _blockStates)
	{
		
		GameObject gameController = GameObject.Find("RobotGameController");
		if(gameController != null)
		{
			RobotGameController robotScript = gameController.GetComponent<RobotGameController>();
		}
	}
	

}
