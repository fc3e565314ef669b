/*
 * Turns to face target every frame; ReSetTargetObject moves that target back to a fixed world
 * point.
 */
using UnityEngine;

[System.Serializable]
public class Flashlight_lv1_Review_4th_C1 : MonoBehaviour
{
	public Transform target;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.LookAt( target );
	}

	public virtual void ReSetTargetObject()
	{
		target.position = new Vector3( -0.22f, 1.1f, -0.5f );
	}

	public virtual void Main()
	{
	}

}
