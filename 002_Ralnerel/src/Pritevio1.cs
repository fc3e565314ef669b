/*
 * Adds a looping idle clip and a one-shot blink clip from Resources to the legacy Animation
 * component, plays idle, then triggers blinks on a random countdown.
 */
using UnityEngine;

public class Pritevio1 : MonoBehaviour {
	
	Object[] objs;
	
	float delay = 1.0f;
	
	// Use this for initialization
	void Start () {
		
		Object clipAsset;
		AnimationClip anim;

		clipAsset = Resources.Load("CharacterAnimation/PritevioAni/idle0");
		anim = (AnimationClip)clipAsset;
		anim.wrapMode = WrapMode.Loop;
		animation.AddClip(anim, clipAsset.name);
		animation.Play(clipAsset.name);

		clipAsset = Resources.Load("CharacterAnimation/PritevioAni/fe_blink");
		anim = (AnimationClip)clipAsset;
		anim.wrapMode = WrapMode.Once;
		animation.AddClip(anim, clipAsset.name);
			
	}
	
	// Update is called once per frame
	void Update () {
		
		delay -= Time.deltaTime;
		
		
		
		if(delay <= 0){
			
			// The next blink comes 0.5 to 5 seconds later; the first comes after one second.
			delay = Random.Range(0.5f, 5);
			
			animation.Play("fe_blink");
			
		}
		
		
	}
}
