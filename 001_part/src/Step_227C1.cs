using System;
using UnityEngine;

[Serializable]
public class Step_227C1 : MonoBehaviour
{
	private int id;

	public Transform[] jumpPos;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual int GetID ()
	{
		return id;
	}

	public virtual void SetID ( int  i  )
	{
		id = i;
	}

	public virtual Transform GetPritevioJumpPos ()
	{
		// Slot 0 holds Pritevio's landing point and slot 1 holds the lamp's, so jumpPos needs at least
		// two entries.
		return jumpPos[0];
	}

	public virtual Transform GetLampJumpPos ()
	{
		return jumpPos[1];
	}
}
