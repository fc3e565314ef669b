/*
 * A draggable flag that tweens back to its stored base position after a failed drop and hands over
 * to a result flag after a successful one. GotoTargetPosition disables the collider during the
 * iTween move, and the CompleteGotoPosition callback enables it again. The second game controller
 * calls GotoBasePosition and End by name through SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class Flag_lv1_Review_4th_C2 : MonoBehaviour
{
	public float moveSpeed;
	public Transform basePosition;
	public Vector3 baseVector3;
	public GameObject successResultFlag;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void SetBasePosition()
	{
	}

	public virtual void GotoBasePosition()
	{
		// baseVector3 is taken as a local position, because the tween sets "islocal".
		GotoTargetPosition(baseVector3);
	}

	public virtual void GotoTargetPosition( Vector3 v )
	{
		SetCollider(false);
		iTween.MoveTo( gameObject, iTween.Hash( "position", v, "time", moveSpeed, "islocal", true, "easeType", iTween.EaseType.linear, "oncomplete", "CompleteGotoPosition", "oncompletetarget", gameObject ) );
	}

	public virtual void CompleteGotoPosition()
	{
		SetCollider(true);
	}

	/// <summary>
	/// Moves successResultFlag to the world point v and shows it, then hides this flag itself.
	/// </summary>
	public virtual void End( Vector3 v )
	{
		successResultFlag.transform.position = v;
		successResultFlag.SetActive(true);
		gameObject.SetActive(false);
	}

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

	public virtual GameObject GetSuccessResultFlag()
	{
		return successResultFlag;
	}

	public virtual void Main()
	{
	}

}
