/*
 * Holds one animal piece that a slot places and that moves with iTween between positions,
 * switching animation objects on as it goes. A slot poses it through SetBaseTransform and records
 * itself with SetSlot. GotoTargetPosition turns the collider off for the move, and
 * CompleteGotoPosition turns it back on when iTween calls back by name; GotoTargetPositionEnd
 * instead finishes at SetDefaultPosition. The found, ground, selected and complete flags are read
 * by the question and game controllers to decide where the animal goes and how a hit on it is
 * judged.
 */
using UnityEngine;

[System.Serializable]
public class Animal_lv1_Review_4th_C1 : MonoBehaviour
{
	public bool isFindAnimal;
	public bool isOnTheGround;
	public bool isComplete;
	public GameObject idleAnimation;
	public GameObject reActionAnimation;
	public GameObject moveAnimation;
	public float moveSpeed;
	public Transform mySlot;
	public bool isSelectedObject;
	public GameObject successDialog;
	public Transform clearDefaultPosition;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Copies the world position and local rotation of the slot's anchor, then forces the X Euler
	/// angle to 90 for an object named "npc_spider" and to 0 for any other object.
	/// </summary>
	public virtual void SetBaseTransform( Transform t )
	{
		transform.position = t.transform.position;
		transform.localRotation = t.transform.localRotation;
		if( ( gameObject.name == "npc_spider" ) )
		{
			Quaternion rotation = gameObject.transform.localRotation;
			Vector3 euler = rotation.eulerAngles;
			euler.x = 90;
			rotation.eulerAngles = euler;
			gameObject.transform.localRotation = rotation;
		}
		else
		{
			Quaternion rotation = gameObject.transform.localRotation;
			Vector3 euler = rotation.eulerAngles;
			euler.x = 0;
			rotation.eulerAngles = euler;
			gameObject.transform.localRotation = rotation;
		}
	}

	/// <summary>
	/// With the collider off, the game controller's raycasts miss the animal while it moves. The
	/// "oncomplete" name must match CompleteGotoPosition, which iTween calls on this same
	/// gameObject; "islocal" makes v a local position.
	/// </summary>
	public virtual void GotoTargetPosition( Vector3 v )
	{
		SetCollider(false);
		moveAnimation.SetActive(true);
		iTween.MoveTo( gameObject, iTween.Hash( "position", v, "time", moveSpeed, "islocal", true, "easeType", iTween.EaseType.linear, "oncomplete", "CompleteGotoPosition", "oncompletetarget", gameObject ) );
	}

	public virtual void GotoTargetPositionEnd( Vector3 v )
	{
		SetCollider(false);
		moveAnimation.SetActive(true);
		// Unlike GotoTargetPosition, the move ends in a jump to clearDefaultPosition, and nothing
		// here turns the collider back on.
		iTween.MoveTo( gameObject, iTween.Hash( "position", v, "time", moveSpeed, "islocal", true, "easeType", iTween.EaseType.linear, "oncomplete", "SetDefaultPosition", "oncompletetarget", gameObject ) );
	}

	public virtual void CompleteGotoPosition()
	{
		SetCollider(true);
		idleAnimation.SetActive(true);
	}

	public virtual void PlaySuccessDialog()
	{
		successDialog.SetActive(true);
	}

	public virtual void Reaction()
	{
		reActionAnimation.SetActive(true);
	}

	public virtual void SetSlot( Transform t )
	{
		mySlot = t;
	}

	public virtual Transform GetSlot()
	{
		return mySlot;
	}

	/// <summary>
	/// Sets the world position only; rotation and collider state stay as they are.
	/// </summary>
	public virtual void SetDefaultPosition()
	{
		transform.position = clearDefaultPosition.position;
	}

	/// <summary>
	/// Only the first collider type found is toggled, checked in the order sphere, box, mesh; with
	/// none of the three, nothing changes.
	/// </summary>
	public virtual void SetCollider( bool b )
	{
		if( (SphereCollider)gameObject.GetComponent(typeof(SphereCollider)) )
		{
			( (SphereCollider)gameObject.GetComponent(typeof(SphereCollider)) ).enabled = b;
		}
		else if( (BoxCollider)gameObject.GetComponent(typeof(BoxCollider)) )
		{
			( (BoxCollider)gameObject.GetComponent(typeof(BoxCollider)) ).enabled = b;
		}
		else if( (MeshCollider)gameObject.GetComponent(typeof(MeshCollider)) )
		{
			( (MeshCollider)gameObject.GetComponent(typeof(MeshCollider)) ).enabled = b;
		}
	}

	public virtual bool GetIsFindAnimal()
	{
		return isFindAnimal;
	}

	public virtual bool GetIsOnTheGround()
	{
		return isOnTheGround;
	}

	public virtual bool GetIsSelectedObject()
	{
		return isSelectedObject;
	}

	public virtual void SetIsSelectedObject( bool b )
	{
		isSelectedObject = b;
	}

	public virtual bool GetIsComplete()
	{
		return isComplete;
	}

	/// <summary>
	/// Nothing in this class sets isComplete back to false.
	/// </summary>
	public virtual void SetIsComplete()
	{
		isComplete = true;
	}

	public virtual void Main()
	{
	}

}
