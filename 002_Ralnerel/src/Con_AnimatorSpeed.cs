using UnityEngine;

/// <summary>
/// Keeps the Animator speed one above animatorSpeed.
/// </summary>
public class Con_AnimatorSpeed : MonoBehaviour {
	
	public float animatorSpeed;
	
	private Animator currentAnimator;

	// Use this for initialization
	void Start () {

		currentAnimator = this.gameObject.GetComponent<Animator>();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// An offset of 0 gives normal speed and -1 freezes the animation.
		currentAnimator.speed = animatorSpeed + 1;
		
	}
}
