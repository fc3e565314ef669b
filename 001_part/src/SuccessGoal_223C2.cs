/*
 * Holds a UI_223C2 reference, but its trigger handler is empty, so entering the trigger does
 * nothing here.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SuccessGoal_223C2 : MonoBehaviour
{
	public UI_223C2 ui;

	public SuccessGoal_223C2()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
	}

	public virtual void Main()
	{
	}
}
