using UnityEngine;

/// <summary>
/// Component with a Start that only writes an empty log line; it carries no other behaviour.
/// </summary>
public class OXTouchTarget : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Debug.Log("");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
