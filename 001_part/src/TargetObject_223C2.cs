/*
 * Aim point for the throw: SetPosition shifts it by the swipe, and ReSetPosition returns it to the
 * fixed position set in Start.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TargetObject_223C2 : MonoBehaviour
{
	private Vector3 basePosition;

	public TargetObject_223C2()
	{
	}

	public virtual void Start()
	{
		basePosition = new Vector3(-24.4f, 2.6f, -5.4f);
	}

	public virtual void Update()
	{
	}

	public virtual void ReSetPosition()
	{
		transform.position = basePosition;
	}

	public virtual void SetPosition(Vector3 v)
	{
		// Swipe y raises the point and swipe x shifts it along world z; e.g. (0.2, 0.5, 1) adds
		// 0.5 to y and 0.2 to z, and offsets add up until ReSetPosition.
		float coord = transform.position.y + v.y;
		Vector3 withY = transform.position;
		withY.y = coord;
		transform.position = withY;
		coord = transform.position.z + v.x;
		Vector3 withZ = transform.position;
		withZ.z = coord;
		transform.position = withZ;
	}

	public virtual void Main()
	{
	}
}
