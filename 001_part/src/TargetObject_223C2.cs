using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// This is the aim point the ball is thrown at.
/// </summary>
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

	/// <summary>
	/// The swipe's y adds to world y and the swipe's x adds to world z. The offsets add up unless
	/// ReSetPosition is called.
	/// </summary>
	public virtual void SetPosition(Vector3 v)
	{
		float num = transform.position.y + v.y;
		Vector3 vector = transform.position;
		vector.y = num;
		transform.position = vector;
		num = transform.position.z + v.x;
		Vector3 vector4 = transform.position;
		vector4.z = num;
		transform.position = vector4;
	}

	public virtual void Main()
	{
	}
}
