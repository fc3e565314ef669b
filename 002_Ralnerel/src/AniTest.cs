/*
 * Every frame, logs the base layer's current state hash, tagged Idle, Move or Rand when that state
 * matches the checked names.
 */
using UnityEngine;

public class AniTest : MonoBehaviour {
	
	private Animator animator; 
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
		string temp = animator.GetCurrentAnimatorStateInfo(0).nameHash.ToString();
		
		if(animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Idle")){
			temp += " Idle";
		}
		
		if(animator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Move")){
			temp += " Move";
		}
		
		// Checked by short name, without the layer prefix used above.
		if(animator.GetCurrentAnimatorStateInfo(0).IsName("RandomIdle")){
			temp +=" Rand";
		}
		
		Debug.Log(temp);
	}
}
