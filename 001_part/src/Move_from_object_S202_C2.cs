/*
 * After ActionStart, waits delayTime and then tweens each obj_Move back to its current position
 * from target_Transform's position, or from the world origin when that is null. StartSuccessAction
 * and StartFailAction arm the move only when bSuccessAction matches. Restarting TimeCheck by name
 * cancels a pending wait, so repeated calls restart the delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class Move_from_object_S202_C2 : MonoBehaviour {

	public bool 			bSuccessAction=true;
	public float			delayTime;
	
	private bool			bActionStart;
	
	public float			movingTime=1.5f;
	public GameObject[] 		obj_Move;
	
	public Transform 		target_Transform;
	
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
			if( bActionStart )
			{
				yield return new WaitForSeconds(delayTime);
				
				ActionPlay();
				
				// Clearing the flag after playing lets the loop idle each frame until the next
				// call.
				bActionStart = false;
			}
			yield return null;
		}
	}
	
	public void StartSuccessAction()
	{
		if( bSuccessAction ) 	bActionStart = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	public void StartFailAction()
	{
		if( !bSuccessAction ) 	bActionStart = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	public void ActionStart()
	{
		bActionStart = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	
	}

	public void ActionPlay()
	{
		Vector3 tempPos = new Vector3();
		if(target_Transform != null)
			tempPos = target_Transform.position;

		for(int i=0 ; i < obj_Move.Length; i++)
			iTween.MoveFrom( obj_Move[i], iTween.Hash( "position", tempPos, "time", movingTime ) );
	}
}
