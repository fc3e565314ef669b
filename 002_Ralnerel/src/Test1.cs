using UnityEngine;

public class Test1 : MonoBehaviour {
	
	float delay = 1.0f;
	
	// Use this for initialization
	void Start () {
		
		AnimationState state = animation["fe_blink"];
		// A high layer with Blend mode lets the blink mix over other clips that are playing.
		state.layer = 10;
		state.blendMode = AnimationBlendMode.Blend;
		state.wrapMode = WrapMode.Once;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		delay -= Time.deltaTime;
		
		if(delay <= 0){
			animation.Play("fe_blink");
			// The next blink comes after 0.5 to 2 seconds.
			delay = Random.Range(0.5f, 2);
		}
	}
}
