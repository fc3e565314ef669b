using UnityEngine;

/// <summary>
/// Has no behaviour; the time field is never read.
/// </summary>
public class StaticOff : MonoBehaviour {

	int time = 0;

	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	}
}
