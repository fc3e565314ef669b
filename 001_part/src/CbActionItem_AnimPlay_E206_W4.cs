/*
 * Plays a named clip on a target Animation after a delay once triggered. StartSuccessAction and
 * StartFailAction set the start flag only when it matches bSuccessAction, while AnimPlay sets it
 * unconditionally. Each of them restarts the TimeCheck coroutine, which waits delayTime and then
 * calls ActionPlay once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CbActionItem_AnimPlay_E206_W4 : MonoBehaviour
{
	public bool bSuccessAction = true;
	//// Components
	public float delayTime;
	bool bActionStart = false;
	public Animation target_Anim; 
	public string index_Anim;
	
	//////////////////////////////////////////////////////////////////////////////
	public void Start () 
	{ 
		bActionStart = false;
	} 
	
	public void ResetData()
	{  
		bActionStart = false;
	}
	 
	public void Update () 
	{ 
	}
	
	public IEnumerator TimeCheck()
	{
		while(true)
		{
			if(bActionStart)
			{
				yield return new WaitForSeconds(delayTime); 
				ActionPlay();
				
				bActionStart = false;
			}
			yield return null;
		}
	}

	public void StartSuccessAction()
	{
		if(bSuccessAction) bActionStart = true;
		
		// Stopping by name before starting keeps a single TimeCheck loop running, because the
		// string form of StopCoroutine only stops coroutines that were started by name.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	} 
	
	/////////////////////////////////////////
	public void StartFailAction()
	{  
		if(!bSuccessAction) bActionStart = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	/////////////////////////////////////////
	public void ActionPlay()
	{	
		if(target_Anim == null) return;
		
		// Skips the play call when no clip state named index_Anim exists.
		if(target_Anim.animation[index_Anim] == null) return;
		
		target_Anim.Play(index_Anim);
   	}
	
   	public void AnimPlay(string index)
	{
		index_Anim = index;
		
		bActionStart = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
   	}
	
	public void Main () 
	{
		
	}
}
