/*
 * Resets targetObject's scale when something leaves this area. Start records the original scale
 * and forces this collider to be a trigger. Leaving the trigger, StopReaction, or
 * StopReaction(delay) cancels the tween named myScale and eases the object back to that scale,
 * clearing isInAREA.
 */
using UnityEngine;
using System.Collections;

public class inBoundReaction : MonoBehaviour 
{	
	public string[] ignoreObjNames;
	
	private Vector3 originLocalScale;
	
	public bool isInAREA;
	
	public AudioSource ReactionSound;
	
	private bool pingpongTrigger;
	
	
	
	public GameObject targetObject; 
	
	// Use this for initialization
	void Start() {
		isInAREA = false;
		originLocalScale = targetObject.transform.localScale;
		if (!gameObject.collider.isTrigger)
		{
			gameObject.collider.isTrigger = true;
		}
		
		pingpongTrigger = false;
	}
	
	// Update is called once per frame
	void Update() {
	
	}
	
	
	void reactionSoundPlay()
	{
		// Toggles on each call, so the sound plays only on every second call: the first plays it,
		// the next just resets.
		if (pingpongTrigger == false)
		{
			pingpongTrigger = true;
			ReactionSound.Play();
		}
		else
		{
			pingpongTrigger = false;
		}
	}
	
	void OnTriggerExit( Collider targetCol)
	{
		Debug.Log("Exit");
		StopReaction();
	}
	
	/// <summary>
	/// Cancels the tween named "myScale" on targetObject, then eases it back to the scale it had at
	/// Start over 0.3 seconds.
	/// </summary>
	public void StopReaction()
	{
		iTween.StopByName(targetObject, "myScale");
		iTween.ScaleTo(targetObject, iTween.Hash("x", originLocalScale.x, "y", originLocalScale.y, "z", originLocalScale.z ,"time", .3f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));
		isInAREA = false;
	}
	
	public void StopReaction(float delay)
	{
		StartCoroutine(stopAction( delay ));
	}
	
	/// <summary>
	/// Delayed copy of StopReaction; a myScale tween started during the wait is still cancelled
	/// when the wait ends.
	/// </summary>
	IEnumerator stopAction( float delay )
	{
		Debug.Log("in stopAction");
						
		yield return new WaitForSeconds( delay );
		
		iTween.StopByName(targetObject, "myScale");
		iTween.ScaleTo(targetObject, iTween.Hash("x", originLocalScale.x, "y", originLocalScale.y, "z", originLocalScale.z ,"time", .3f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));
		isInAREA = false;
	}
}
