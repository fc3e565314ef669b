using UnityEngine;

/// <summary>
/// Empty component.
/// </summary>
public class TouchWait_E204_C1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
