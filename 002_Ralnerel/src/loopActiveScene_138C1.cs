using UnityEngine;

/// <summary>
/// Keeps sceneObj switched on every frame until ActionStop arrives, so anything that disables it is
/// undone at once.
/// </summary>
public class loopActiveScene_138C1 : MonoBehaviour {

	public GameObject sceneObj;

	private bool bAction = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(bAction == true && !sceneObj.activeInHierarchy)
		{
			sceneObj.SetActive (true);
		}
	}

	void ActionStop () {
		bAction = false;
	}
}
