/*
 * Moves this object to goPoint at speed 1 with an elastic ease-out when Go is called;
 * UiController_223C2 calls it through SendMessage.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UiBall_223C2 : MonoBehaviour
{
	public Transform goPoint;

	public UiBall_223C2()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Go()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", goPoint.position, "easeType", iTween.EaseType.easeOutElastic, "delay", 0f, "speed", 1f));
	}

	public virtual void Main()
	{
	}
}
