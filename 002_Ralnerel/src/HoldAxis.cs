using UnityEngine;

/// <summary>
/// Holds this object's world rotation fixed at its start value, even when a parent rotates.
/// </summary>
public class HoldAxis : MonoBehaviour {
	
	private Quaternion OriginAxis;
	
	// Use this for initialization
	void Start () {
		OriginAxis = this.transform.rotation;
		
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.rotation = OriginAxis;
	}
}
