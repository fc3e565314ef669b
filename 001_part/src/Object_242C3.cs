/*
 * Animates a brick. Ready turns it on pickup. GotoBasePosition returns it to baseTransform's
 * position, scale and local rotation at once. GotoTargetPosition snaps it to the slot position
 * that the controller stored with SetTargetPoint and then pushes it into place.
 */
using UnityEngine;

[System.Serializable]
public class Object_242C3 : MonoBehaviour {

	public float moveSpeed = 0.3f;

	public Transform baseTransform;
	public int type;

	private Vector3 targetPoint;

	public virtual void Start() {
	
	}

	public virtual void Update() {
	
	}

	public virtual void GotoBasePosition() {
		print ("Object_GotoBasePosition");
		// The collider stays off until the move tween finishes, and the scale and rotation tweens
		// use the same duration.
		SetCollider(false);
		iTween.MoveTo(gameObject , iTween.Hash("position", baseTransform.position , "time", moveSpeed , "oncomplete" , "CompleteGotoBasePosition" , "oncompletetarget" , gameObject));
		iTween.ScaleTo(gameObject , iTween.Hash("scale" , baseTransform.localScale , "time" , moveSpeed , "easetype" , iTween.EaseType.easeInQuad));
		iTween.RotateTo(gameObject , iTween.Hash("rotation", baseTransform.rotation.eulerAngles , "islocal" , true , "time", moveSpeed , "easeType" , iTween.EaseType.easeInQuad));
	}

	public virtual void CompleteGotoBasePosition() {
		SetCollider(true);
	}

	public virtual void GotoTargetPosition() {
		SetCollider(false);
		// The time is moveSpeed × 0.1, which is 0.03 s with the default 0.3. SetTargetPoint must
		// have been called first.
		iTween.MoveTo(gameObject , iTween.Hash("position", targetPoint , "time", moveSpeed * 0.1f, "easeType" , iTween.EaseType.easeInQuad , "oncomplete" , "PushObject" , "oncompletetarget" , gameObject));
	}


	public virtual void PushObject() {
		// Slides to world x 1.875 and shrinks to 0.9 on every axis. The collider is never
		// re-enabled, so a placed brick stays fixed.
		iTween.MoveTo(gameObject , iTween.Hash("x",1.875f, "time", moveSpeed));
		iTween.ScaleTo(gameObject , iTween.Hash("x" , 0.9f , "y" , 0.9f , "z" , 0.9f, "time", moveSpeed));
	}

	public virtual void Ready() {
		// Rotates to (0, 270, 0) within 0.15 s as soon as the controller reports the touch.
		iTween.RotateTo(gameObject, iTween.Hash("x" , 0 , "y" , 270 , "z" , 0 , "time", 0.15f , "easeType" , iTween.EaseType.easeInQuad));	
	}

	public virtual void SetCollider(bool b) {
		if( (gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider) ) (gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider).enabled = b;
		else if( (gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider) ) (gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = b;
	}

	public virtual void SetTargetPoint(Vector3 v) {
		targetPoint = v;	
	}

	public virtual Vector3 GetTargetPoint() {
		return targetPoint;	
	}

	public virtual Transform GetBaseTransform() {
		return baseTransform;	
	}
}
