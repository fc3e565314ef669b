using UnityEngine;

[System.Serializable]
public class SelfDrop_106C1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		// Falls 0.07 units per frame, so speed depends on frame rate.
		pos.y = transform.position.y - 0.07f;
		transform.position = pos;

	}
}
