/*
 * Pulses an item's size and tracks whether it overlaps a collider tagged TargetPoint. It finds the
 * object named GameController in Start and pulses only while that controller's isActiveItem is
 * true. Otherwise the item snaps back to its starting scale.
 */
using UnityEngine;

public class ScaleAction_E204_C1 : MonoBehaviour {

	public GameController_E204_C1 GameController;

	RaycastHit hit;
	public GameObject AddItem;

	public bool isTargetPoint;
	GameObject TargetPoint;
	Vector3 scaleAddItem;
	float scaleSize = 0.4f;
	public bool isLarger = true;

	// Use this for initialization
	void Start () {
		isLarger = true;
		isTargetPoint = false;
		scaleAddItem = transform.localScale;
		GameController = GameObject.Find("GameController").GetComponent<GameController_E204_C1>();
	}
	
	// Update is called once per frame
	void Update () {
		if(GameController.GetComponent<GameController_E204_C1>().isActiveItem == true)
		{
			if(isLarger == true)
			{
				// Grows by 0.4 of the starting scale per second. From 1 it reaches 1.2 in 0.5 s,
				// then shrinks back to 1 over another 0.5 s.
				transform.localScale += scaleAddItem * Time.deltaTime * scaleSize;
				if(transform.localScale.x >= scaleAddItem.x * 1.2f)	isLarger = false;
			}
			else
			{
				transform.localScale -= scaleAddItem * Time.deltaTime * scaleSize;
				if(transform.localScale.x <= scaleAddItem.x)	isLarger = true;
			}
		}
		else
		{
			if(transform.localScale.x != scaleAddItem.x)	transform.localScale = scaleAddItem;
		}
	}

	/// <summary>
	/// Enter and Stay with any collider lacking the TargetPoint tag clear isTargetPoint. So
	/// touching a second, non-target collider while over a point can flip the flag to false.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("TargetPoint"))
		{
			Debug.Log("OnTriggerEnter TargetName =" + other.gameObject.name);
			isTargetPoint = true;

		}else
		{
			Debug.Log("OnTriggerEnter NULL");
			isTargetPoint = false;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.CompareTag("TargetPoint"))
		{
			Debug.Log("OnTriggerStay TargetName =" + other.gameObject.name);
			isTargetPoint = true;
		}else
		{
			Debug.Log("OnTriggerStay NULL");
			isTargetPoint = false;
		}
	}

	void OnTriggerExit(Collider other)
	{

		if(other.gameObject.CompareTag("TargetPoint"))
		{
			Debug.Log("OnTriggerExit TargetName =" + other.gameObject.name);
			isTargetPoint = false;
		}else
		{
			Debug.Log("OnTriggerExit NULL");
			isTargetPoint = false;
		}

	}

}
