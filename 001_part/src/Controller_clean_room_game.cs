/*
 * Counts finished dust spots reported through SuccessStep. The game ends when every
 * successActionItem has played, or when autoEndWaitingTime seconds pass after a success with no
 * further success. PlayEndAction sets bEnd, which stops the timer and later successes, and it
 * tells dragItem to run GameEnd.
 */
using System;

using UnityEngine;

[System.Serializable]
public class Controller_clean_room_game : MonoBehaviour 
{
	public GameObject[]	successActionItem;
	public GameObject	startActionItem;
	public GameObject	endActionItem;
	public float 		autoEndWaitingTime=45;
	
	public GameObject 	dragItem;
	
	private	bool 		bStart;
	private bool 		bEnd;
	
	public float 		limitTime;
	
	private int 		count;
	
	
	public void Start () 
	{
		startActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
		limitTime = autoEndWaitingTime;
	}

	public void Update () 
	{
		if(bEnd)	return;
		
		// The idle timer starts only after the first success, and each success resets it.
		if(count > 0)
		{
			limitTime -= Time.deltaTime;
			if(limitTime < 0)
			{
				PlayEndAction();
			}
		}
	}
	
	public void SuccessStep( int index )
	{
		if(bEnd)	return;
		
		count++;
		limitTime = autoEndWaitingTime;
		
		successActionItem[index].SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
		
		if(count >= successActionItem.Length)
		{
			PlayEndAction();
		}
	}
	
	public void PlayEndAction()
	{
		bEnd = true;
		dragItem.SendMessage("GameEnd",SendMessageOptions.RequireReceiver);
		endActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
	}
}
