using UnityEngine;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class MouseController_128_c2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
