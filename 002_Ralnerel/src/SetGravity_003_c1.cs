using UnityEngine;

/// <summary>
/// Sets global physics gravity for the scene when this object starts. It affects every rigidbody,
/// default (0, -1, 0).
/// </summary>
public class SetGravity_003_c1 : MonoBehaviour {

    public Vector3 gravityForce = new Vector3(0f, -1f, 0f);
	// Use this for initialization
	void Start () {
        Physics.gravity = gravityForce;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
