using UnityEngine;

/// <summary>
/// Shows or hides a guide object when an animal enters or leaves this trigger.
/// </summary>
public class ep209C2_BoundaryChecker : MonoBehaviour {

	public GameObject guide;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Show(){
		guide.SetActive(true);
	}

	void Hide(){
		guide.SetActive(false);
	}
}
