using UnityEngine;

/// <summary>
/// Sets the speed of all LoopBackgrounds at once; stop sets 0 and resume sets resumeSpeedVal.
/// </summary>
public class LoopBackgroundController : MonoBehaviour {
	
	public LoopBackgrounds[] backgrounds;
	public float resumeSpeedVal;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void stop() {
		for(int i = 0; i < backgrounds.Length; i++){
			backgrounds[i].speed = 0;
		}
	}
	
	void resume() {
		for(int i = 0; i < backgrounds.Length; i++){
			backgrounds[i].speed = resumeSpeedVal;
		}
	}
}
