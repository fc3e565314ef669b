using UnityEngine;

/// <summary>
/// Holds a target to follow; the class has no behaviour yet.
/// </summary>
public class FollowObject : MonoBehaviour {
	
	//따라갈 Trans 입력
	public Transform followTargetTran;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
