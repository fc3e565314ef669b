using UnityEngine;

/// <summary>
/// Exposes a head Transform field, and all of its callbacks have empty bodies.
/// </summary>
public class PritevioHead : MonoBehaviour {
	
	public Transform head;
	
	void Start () { }
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void LateUpdate(){
		
	}
}
