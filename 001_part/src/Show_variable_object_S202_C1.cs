/*
 * Activates target delayTime seconds after ActionStart; SetObject can swap the target first, as
 * the classify controller does with a box item.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class Show_variable_object_S202_C1 : MonoBehaviour 
{
	public GameObject	target;
	public float		delayTime=1;
	
	public IEnumerator ActionStart()
	{
		yield return new WaitForSeconds(delayTime);
		ActionPlay();
	}
	
	public void ActionPlay()
	{
		target.SetActive(true);	
	} 
	
	public void SetObject( GameObject obj )
	{
		target = obj;
	}
}
