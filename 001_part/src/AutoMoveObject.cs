/*
 * Slides obj_Target to tranform_Target's current x and y over delayTime seconds, using iTween,
 * each time ActionStart is called.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoMoveObject : MonoBehaviour
{
	public virtual void ActionStart()
	{
		// The position is read only once, so the tween does not follow the target if it moves
		// afterward.
		Vector3 position = tranform_Target.position;
		Debug.Log("===== tween moveto");
		iTween.MoveTo(obj_Target, iTween.Hash("x", position.x, "y", position.y, "time", delayTime));
	}

	public virtual void Main()
	{
	}

	public GameObject obj_Target;

	public Transform tranform_Target;

	public float delayTime;

	public Vector2 move = default(Vector2);
}
