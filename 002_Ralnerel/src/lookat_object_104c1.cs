/*
 * After delayTime seconds, turns target toward lookatPosition at target's own height, so it only
 * rotates horizontally.
 */
using System.Collections;
using UnityEngine;

public class lookat_object_104c1 : MonoBehaviour 
{
	public float delayTime;
	public GameObject target;
	public GameObject lookatPosition;
	
	IEnumerator ActionStart()
	{
		yield return new WaitForSeconds(delayTime);
		
		Vector3 lookPos = lookatPosition.transform.position;
		lookPos.y = target.transform.position.y;
		target.transform.LookAt(lookPos);
	}
}
