/*
 * When a collider tagged CollisionBox enters this trigger, it waits delayTime seconds and then
 * sends ActionStart to that collider's own object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class OnTriggerEnter_110c1 : MonoBehaviour
{
	public float delayTime;
	
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if ((other.gameObject.tag == "CollisionBox"))
		{
			yield return new WaitForSeconds(delayTime);
			other.gameObject.SendMessage("ActionStart");
		}
	}
	
	public virtual void  Main()
	{
	}
	
}
