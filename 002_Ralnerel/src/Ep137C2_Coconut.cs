using UnityEngine;

/// <summary>
/// Coconut that detaches into changeParent and starts falling after a short random delay.
/// </summary>
public class Ep137C2_Coconut : MonoBehaviour {

	public Transform	changeParent;
	public bool 		bFall;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Fall()
	{
		// Set before the delay so the tree never drops the same coconut twice.
		bFall = true;
		transform.parent = changeParent;
		// A 0 to 0.5 second delay keeps coconuts dropped together from falling in step.
		Invoke("SetGravity",Random.Range(0f, 0.5f));
	}
	
	public void SetGravity()
	{
		rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
	}
}
