using UnityEngine;

public class SelfDestructParent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// This is checked every frame, so the object goes as soon as its last child is destroyed.
		if(this.transform.childCount == 0){
			Object.DestroyObject(gameObject);
		}
	}
}
