/*
 * An item that remembers where it started and moves with iTween tweens. Start saves the base
 * position, scale and rotation. ReturnBasePosition tweens back there and re-enables the
 * SphereCollider when it finishes. GotoPosition and MoveAndJumpPosition tween to a target and then
 * send ItemMoveComplete to the game controller. Every move first disables the SphereCollider, and
 * only the return path turns it back on.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Item_223C1 : MonoBehaviour
{
	public GameObject game_controller;

	public int myNumber;

	private Vector3 base_position;

	private Vector3 base_scale;

	private Quaternion base_rotation;

	public Item_223C1()
	{
	}

	public virtual void Start()
	{
		// Base values are taken in Start, so until Start runs they hold default values.
		SaveBaseTransform();
	}

	public virtual void SaveBaseTransform()
	{
		base_position = gameObject.transform.position;
		base_scale = gameObject.transform.localScale;
		base_rotation = gameObject.transform.rotation;
	}

	public virtual Vector3 GetBasePosition()
	{
		return base_position;
	}

	public virtual Vector3 GetBaseScale()
	{
		return base_scale;
	}

	public virtual Quaternion GetBaseRotation()
	{
		return base_rotation;
	}

	public virtual void Update()
	{
	}

	public virtual int GetNumber()
	{
		return myNumber;
	}

	public virtual void ReturnBasePosition()
	{
		gameObject.GetComponent<SphereCollider>().enabled = false;
		// iTween looks up the oncomplete callback by name on this object, so MoveComplete must
		// keep its name for the collider to be re-enabled.
		iTween.MoveTo(gameObject, iTween.Hash("position", base_position, "time", 0.3f, "easeType", iTween.EaseType.linear, "oncomplete", "MoveComplete", "oncompletetarget", gameObject));
		// The rotation snaps at once and is not tweened.
		gameObject.transform.rotation = base_rotation;
	}

	public virtual void GotoPosition(Vector3 v)
	{
		gameObject.GetComponent<SphereCollider>().enabled = false;
		iTween.MoveTo(gameObject, iTween.Hash("position", v, "time", 0.25f, "easeType", iTween.EaseType.linear, "oncomplete", "MoveCompleteSuccess", "oncompletetarget", gameObject));
		gameObject.transform.rotation = base_rotation;
	}

	public virtual void MoveAndJumpPosition(Vector3 v)
	{
		gameObject.GetComponent<SphereCollider>().enabled = false;
		// Two tweens run back to back. The first lifts the item 0.1 above the target in 0.15 s;
		// the second starts after a 0.15 s delay and settles on the target, for 0.3 s in all.
		iTween.MoveTo(gameObject, iTween.Hash("x", v.x, "y", v.y + 0.1f, "z", v.z, "time", 0.15f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(gameObject, iTween.Hash("position", v, "time", 0.15f, "delay", 0.15f, "easeType", iTween.EaseType.linear, "oncomplete", "MoveCompleteSuccess", "oncompletetarget", gameObject));
		gameObject.transform.rotation = base_rotation;
	}

	public virtual void SetScale(float s)
	{
		// The scale is relative to the saved base scale, not the current one, so SetScale(1)
		// restores it; e.g. base 2 and s 1.5 give 3.
		iTween.ScaleTo(gameObject, iTween.Hash("x", base_scale.x * s, "y", base_scale.y * s, "z", base_scale.z * s, "time", 0.25f, "local", true, "easeType", iTween.EaseType.linear));
	}

	public virtual void MoveComplete()
	{
		gameObject.GetComponent<SphereCollider>().enabled = true;
	}

	public virtual void MoveCompleteSuccess()
	{
		// SendMessage reports an error if no component on game_controller has an ItemMoveComplete
		// method.
		game_controller.SendMessage("ItemMoveComplete");
	}

	public virtual void Main()
	{
	}
}
