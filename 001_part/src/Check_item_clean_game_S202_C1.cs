/*
 * Fades a set of dust renderers while a dragged object stays inside this trigger. Entering the
 * trigger makes one fade step at once. Update adds a step each time the drag object has kept
 * moving for limitTime seconds, and on each mouse press. After cleanCount steps the spot stops
 * reacting, disables its collider and reports index to gameController.SuccessStep.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class Check_item_clean_game_S202_C1 : MonoBehaviour 
{
	public int 			index;
	public float 		limitTime=1;
	public GameObject		[]dust;
	public int 			cleanCount=5;
	public GameObject 	dragObj; 
	public GameObject	effect;
	
	public Controller_clean_room_game gameController;
	
	private bool 		bTriggerEnter;
	private bool 		bCheckStop;
	private float 		waitTime; 
	private float 		originAlphaValue;
	private float 		alphaInterval;
	private int 		count;
	
	private Vector3		dragObjPos;
	
	
	
	public void Start () 
	{
		waitTime = limitTime;
		originAlphaValue = dust[0].renderer.material.color.a;
		// The fade step comes from dust[0] and is used for every dust object; for example, alpha 1
		// and cleanCount 5 give 0.2 per step.
		alphaInterval = originAlphaValue/cleanCount;
	}
	
	public void OnTriggerEnter (Collider other)
	{
		// Once cleaning has finished, later trigger events are ignored.
		if(bCheckStop)	return;
		
		bTriggerEnter = true;
		StartCoroutine(OnChangeItemAlpha());
		
		// Stores the entry position so Update can measure movement from this point.
		dragObjPos = dragObj.transform.position;
	}
	
	public void OnTriggerExit (Collider other)
	{
		if(bCheckStop)	return;
		effect.SetActive(false);
		bTriggerEnter = false;
	}

	public void Update () 
	{
		if(bCheckStop)	return;
		
		if(bTriggerEnter)
		{
			// Only x and y are compared, so movement along z does not count. The countdown runs
			// only in frames with movement, so with limitTime 1 a step lands after about one
			// second of moving.
			if(dragObjPos.x != dragObj.transform.position.x || dragObjPos.y != dragObj.transform.position.y)
			{
				waitTime -= Time.deltaTime;
				if(waitTime >= 0)
				{
					
				}
				else
				{
					waitTime = limitTime;
					StartCoroutine(OnChangeItemAlpha());
				}
			}
			
			dragObjPos = dragObj.transform.position;
			
			if(Input.GetMouseButtonDown(0))			StartCoroutine(OnChangeItemAlpha());
			
			if(Input.GetMouseButtonUp(0))			effect.SetActive(false);
		}
	}
	
	/// <summary>
	/// Nothing before the final yield waits, so each step's fade and count take effect at once. The
	/// yield only delays hiding the effect for one second after the finish.
	/// </summary>
	public IEnumerator OnChangeItemAlpha(){
		
		effect.SetActive(true);
		
		for(int i=0;i<dust.Length;i++)
		{
			float 	a = dust[i].renderer.material.color.a - alphaInterval;
			Color 	c = dust[i].renderer.material.color;
			c.a = a;
			
			dust[i].renderer.material.color = c;
		}
		
		count++;
		
		if(count >= cleanCount)
		{
			bCheckStop = true;
			bTriggerEnter = false;
			gameObject.collider.enabled = false;
			
			gameController.SuccessStep(index);
			
			yield return new WaitForSeconds(1);
			effect.SetActive(false);
		}
	}
}
