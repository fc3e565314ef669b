/*
 * Pulses targetObject's scale while something enters this object's collider, which Start forces to
 * be a trigger. Entries by names in ignoreObjNames are ignored. An exit, or a StopReaction call
 * from outside such as RobotGameController after a drop, stops the pulse and eases the scale back
 * to the value captured in Start.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Collider))]
public class inAreaReaction : MonoBehaviour 
{
	public string[] ignoreObjNames;
	Vector3 originLocalScale;
	public bool isInAREA;
	public AudioSource ReactionSound;
	
	bool pingpongTrigger;
	public GameObject targetObject;

	// Use this for initialization
	void Start () 
	{
		isInAREA = false;
		originLocalScale = targetObject.transform.localScale;
		
		if(!gameObject.collider.isTrigger)
		{
			gameObject.collider.isTrigger = true;
		}
		
		pingpongTrigger = false;
	}
	
	void OnTriggerEnter (Collider targetCol)
	{
		// isInAREA stops a second entry from restarting the pulse until StopReaction clears it.
		if(isInAREA)
			return;
		
		isInAREA = true;
		
		foreach (string ignoreObjName in ignoreObjNames)
		{
			if(ignoreObjName.Equals(targetCol.name))
			{
				isInAREA = false;
				return;
			}
		}
		
		Debug.Log("Enter");
		pingpongTrigger = false;
		
		// Scales between the original size and 1.15 times it, taking 0.3 seconds each way.
		iTween.ScaleTo(targetObject, iTween.Hash("name", "myScale", "x", originLocalScale.x*1.15f, "y", originLocalScale.y*1.15f, "z", originLocalScale.z*1.15f, "time", .3f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeOutExpo, "onstart", "reactionSoundPlay", "onstarttarget", this.gameObject));
		return;
	}
	
	/// <summary>
	/// Toggles pingpongTrigger, so of consecutive calls only the first, third and every other one
	/// after play the sound.
	/// </summary>
	void reactionSoundPlay ()
	{
		if(!pingpongTrigger)
		{
			pingpongTrigger = true;
			ReactionSound.Play();
		}else
		{
			pingpongTrigger = false;
		}
	}
	
	void OnTriggerExit (Collider targetCol)
	{
		// Runs for any collider that leaves, including ignored names.
		Debug.Log("Exit");
		StopReaction();
	}
	
	public void StopReaction()
	{
		iTween.StopByName(targetObject, "myScale");
		iTween.ScaleTo(targetObject, iTween.Hash("x", originLocalScale.x, "y", originLocalScale.y, "z", originLocalScale.z, "time", .3f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));
		
		isInAREA = false;
	}
	
	public void StopReaction(float delay)
	{
		StartCoroutine(stopAction(delay));
	}
	
	IEnumerator stopAction(float delay)
	{
		Debug.Log ("in stopAction");
		yield return new WaitForSeconds(delay);
		
		iTween.StopByName(targetObject, "myScale");
		iTween.ScaleTo(targetObject, iTween.Hash("x", originLocalScale.x, "y", originLocalScale.y, "z", originLocalScale.z, "time", .3f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));
		
		isInAREA = false;
	}
	
	
}
