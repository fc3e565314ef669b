/*
 * Plays or pauses sound_Action a set delay after an action is triggered. StartSuccessAction,
 * StartFailAction and ActionStart may set the pending flag, and each one restarts the TimeCheck
 * coroutine. TimeCheck polls that flag every frame. When the flag is set it waits delayTime, calls
 * ActionPlay and clears the flag. bPlayMode decides whether ActionPlay plays or pauses the source.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PauseSound_110c1 : MonoBehaviour
{
	public bool bSuccessAction = true;
	
	public bool bPlayMode = true;
	
	public float delayTime;
	
	private bool bActionStart;
	
	public AudioSource sound_Action;
	
	public virtual void  Start()
	{
		bActionStart = false;
	}
	
	public virtual void  ResetData()
	{
		bActionStart = false;
	}
	
	public virtual void  Update()
	{
	}
	
	public virtual IEnumerator TimeCheck()
	{
		while (true)
		{
			if (bActionStart)
			{
				yield return new WaitForSeconds(delayTime);
				ActionPlay();
				bActionStart = false;
			}
			yield return null;
		}
	}
	
	public virtual void  StartSuccessAction()
	{
		if (bSuccessAction)
		{
			bActionStart = true;
		}
		// The coroutine is restarted even when the flag stays false, so only one polling loop runs
		// at a time.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	public virtual void  StartFailAction()
	{
		if (bSuccessAction == false)
		{
			bActionStart = true;
		}
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	public virtual void  ActionStart()
	{
		bActionStart = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	public virtual void  ActionPlay()
	{
		if (bPlayMode)
		{
			sound_Action.Play();
		}
		else
		{
			sound_Action.Pause();
		}
	}
	
	public virtual void  Main()
	{
	}
	
}
