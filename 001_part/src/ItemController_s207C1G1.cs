/*
 * Holds per-item state read by the game controller: the owner string, completion and immovable
 * flags, and whether the item touches a trigger collider named "Mask". It moves the item to its
 * base position, its end position or a given point with a one-second spring iTween; reaching the
 * end position calls end, which deactivates the object. ZoomIn scales to 1.3 times the start scale
 * and ZoomOut restores it, both only while the item is not complete.
 */
using UnityEngine;

[System.Serializable]
public class ItemController_s207C1G1 : MonoBehaviour {
	
	bool isComplete;
	public bool immovable;
	bool face_on_top;

	Vector3 base_size;
	public string owner;
	public Transform base_position;
	public Transform end_position;
	
	// Use this for initialization
	public void Start () {
		// The base scale is read once here, so scale changes the controller makes later do not
		// alter what ZoomIn and ZoomOut use.
		base_size = gameObject.transform.localScale;

	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	public void Change_Base_Position(Transform t) {
		base_position = t;
	}

	public void Goto_BasePosition() {

		iTween.MoveTo(this.gameObject, iTween.Hash("position", base_position.position, "time", 1.0f, "easeType", iTween.EaseType.spring, "oncomplete", "MoveComplete", "oncompletetarget", this.gameObject));
	}

	public void Goto_EndPosition() {
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", end_position.position, "time", 1.0f, "easeType", iTween.EaseType.spring, "oncomplete", "end", "oncompletetarget", this.gameObject));
	}

	public void Goto_Position(Vector3 pos) {
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", pos, "time", 1.0f, "easeType", iTween.EaseType.spring, "oncomplete", "MoveComplete", "oncompletetarget", this.gameObject));
	}


	public void ZoomIn() {
		if(!Get_isComplete())
			iTween.ScaleTo(this.gameObject, new Vector3(base_size.x*1.3f, base_size.y*1.3f, base_size.z*1.3f), 0.25f);
	}

	public void ZoomOut() {
		if(!Get_isComplete())
			iTween.ScaleTo(this.gameObject, base_size, 0.25f);
	}


	public void OnTriggerEnter(Collider other) {
		if(other.name == "Mask")
			face_on_top = true;

	}

	public void OnTriggerExit(Collider other) {
		if(other.name == "Mask")
			face_on_top = false;
	}

	public void MoveComplete() {
	}






	public bool Get_isComplete() {
		return isComplete;
	}

	public bool Get_FaceOnTop() {
		return face_on_top;
	}

	public string Get_Owner() {
		return owner;
	}



	public void Set_Complete(bool b) {
		isComplete = b;
	}

	public void Set_Immovable() {
		immovable = true;
	}

	public bool Get_Immovable() {
		return immovable;
	}
	

	public void end() {
		gameObject.SetActive(false);
	}

}
