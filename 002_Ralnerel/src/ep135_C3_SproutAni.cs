/*
 * Replays the sprout Animator's opening on every enable. It sets the closed loop, triggers the
 * one-shot Action, and a coroutine switches to the opened loop one second later.
 */
using UnityEngine;
using System.Collections;

public class ep135_C3_SproutAni : MonoBehaviour
{
	public Animator sproutAni;
	
	bool SproutBool = false;
	
	// Use this for initialization
	void Start ()
	{
	
	}

	void Update()
	{

	}

	void OnEnable()
	{
		FlowerClose ();
		FlowerRedAniOpen ();
		
		SproutBool = true;
		
		// Stopping by name before starting leaves only one TimeCheck loop running when the object
		// is enabled again.
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}

	void Disable()
	{

	}
	
	void FlowerRedAniOpen ()
	{
		sproutAni.SetBool ("LoopAction", false);
		sproutAni.SetBool ("Action",     true);
		sproutAni.SetFloat("LoopActionType", 1);
	}
	
	void FlowerRedAniOpened ()
	{
		sproutAni.SetBool ("LoopAction", true);
		sproutAni.SetBool ("Action",     false);
		sproutAni.SetFloat("LoopActionType", 1);
	}
	
	void FlowerClose ()
	{	
		sproutAni.SetBool ("LoopAction", true);
		sproutAni.SetBool ("Action",     false);
		sproutAni.SetFloat("LoopActionType", 0);
	}

	IEnumerator TimeCheck ()
	{
		while(true)
		{
			if(SproutBool)
			{
				// The flag is cleared before waiting, so each enable produces exactly one switch
				// to the opened loop.
				SproutBool = false;
				
				yield return new WaitForSeconds (1);
				
				FlowerRedAniOpened ();
			}
			
			yield return null;
		}
	}
}
