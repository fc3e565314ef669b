using UnityEngine;

public class animation_stop_letter : MonoBehaviour {
	
	public	GameObject 		letter_bird_215;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Stops all animations playing on letter_bird_215.
	/// </summary>
	void animationStop(){
	
		letter_bird_215.animation.Stop();
	}
}
