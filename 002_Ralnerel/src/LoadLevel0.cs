using UnityEngine;

public class LoadLevel0 : MonoBehaviour {
	
	// Use this for initialization
	void Start ( )
	{
		// Loads the first scene in the build settings as soon as this object starts.
		Application.LoadLevel (0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
