/*
 * Lets callers trigger animations on one actor by a small index: ActionIndex and LoopActionIndex
 * map that index to an action number that is passed to the actor's ActorChar component. The timed
 * LoopActionStart starts a loop and then, like LoopActionStop, runs a coroutine that calls
 * LoopAction with -1 after the delay.
 */
using System.Collections;
using UnityEngine;

public class ActorAction_e108_w3 : MonoBehaviour
{
	public GameObject actor;
	
	public int[] LoopActionIndex;
	public int[] ActionIndex;
	
	
	public AudioSource sndStart;
	public AudioSource sndEnd;
	
	
	private bool isStartSound = false;
	
	
	void Start()
	{
		isStartSound = false;
	}

	
	void Update()
	{
		
		
	}

	
	
	public void ActionStart(int index)
	{
		if (actor == null)
		{
			Debug.Log("ActionStart :: Actor is Null.....");
			return;
		}
		
		// The index must lie within ActionIndex, and actor must carry an ActorChar component.
		actor.GetComponent<ActorChar>().Action( ActionIndex[index], false, null);
	}
	
	
	
	public void LoopActionStart(int index)
	{
		if (actor == null)
		{
			Debug.Log("LoopActionStart :: Actor is Null.....");
			return;
		}
		
		actor.GetComponent<ActorChar>().LoopAction(LoopActionIndex[index], false);
	}
	
	
	
	
	public void LoopActionStart(float delayTime, int index)
	{
		if (actor == null)
		{
			Debug.Log("LoopActionStart :: Actor is Null.....");
			return;
		}
		
		actor.GetComponent<ActorChar>().LoopAction(LoopActionIndex[index], false);
		
		StartCoroutine (LoopActionStop(delayTime));
	}
	
	
	
	public void LoopActionStop()
	{
		StartCoroutine(LoopActionStop(0.01f));
	}
	
	
	private IEnumerator LoopActionStop(float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		
		actor.GetComponent<ActorChar>().LoopAction(-1, false);
	}
	
}
