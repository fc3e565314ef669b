using UnityEngine;

public class shake_ani_stop : MonoBehaviour {
	public GameObject blender;

	/// <summary>
	/// No-argument method that stops every clip on blender, used as an animation event.
	/// </summary>
	void aniStop(){
		blender.animation.Stop ();
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
