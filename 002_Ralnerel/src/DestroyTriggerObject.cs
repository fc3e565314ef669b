using UnityEngine;

/// <summary>
/// Destroys whatever enters this trigger, with no filter on name or tag.
/// </summary>
public class DestroyTriggerObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider coll) {
		Destroy(coll.gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
