using UnityEngine;

/// <summary>
/// Plays the touch sound on press only while at least one listed object is active.
/// </summary>
public class TouchSoundPlay : MonoBehaviour {

	public GameObject[] ActvateCheckObj;


	private bool isTouchEnable;
	
	public AudioSource Snd_touch;

	// Use this for initialization
	void Start () {
		isTouchEnable = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!activeCheck()) return;
		if(Input.GetMouseButtonDown(0)) {
			Snd_touch.Play();
		}
	}

	private bool activeCheck(){
		foreach(GameObject objCheck in ActvateCheckObj) {
			if (objCheck.activeSelf)
				return true;
		}
		return false;
	} 
	
}
