/*
 * Tweens this object linearly to targetPosition's current position over timeSpeed seconds each
 * time MoveAction is called.
 */
using System;
using UnityEngine;

[Serializable]
public class ActionMovement_227C2 : MonoBehaviour
{
	public Transform targetPosition;

	public float timeSpeed = 1;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void MoveAction ()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", targetPosition.position, "easeType", "linear", "time", timeSpeed));
	}
}
