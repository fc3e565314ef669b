/*
 * Moves a shape piece either back to its base or onto its target, with its collider off while it
 * moves.
 */
using UnityEngine;

[System.Serializable]
public class Object_242C2 : MonoBehaviour {

	public float moveSpeed = 0.3f;

	public Transform basePosition;
	public Transform targetPoint;
	public GameObject guideHand;

	private bool isSuccess;

	public virtual void Start() {
	
	}

	public virtual void Update() {
	
	}

	public virtual void GotoBasePosition() {
		SetCollider(false);
		iTween.MoveTo(gameObject , iTween.Hash("position", basePosition.position , "time", moveSpeed , "oncomplete" , "CompleteGotoBasePosition" , "oncompletetarget" , gameObject));
	}

	public virtual void CompleteGotoBasePosition() {
		// Touch comes back only after the return tween has finished.
		SetCollider(true);
	}

	public virtual void GotoTargetPosition() {
		// Once this is set, PlayWaitingMessage no longer shows the guide hand, and the collider
		// stays off, so the piece is locked in place.
		isSuccess = true;
		SetCollider(false);
		iTween.MoveTo(gameObject , iTween.Hash("position", targetPoint.position , "time", moveSpeed, "easeType" , iTween.EaseType.easeInQuad , "oncomplete" , "PushObject" , "oncompletetarget" , gameObject));
	}

	public virtual void PushObject() {
		// Moves only z, to the fixed value 10.65, after the piece has reached its target.
		iTween.MoveTo(gameObject , iTween.Hash("z",10.65f, "time", moveSpeed));
	}

	public virtual void SetCollider(bool b) {
		if( (gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider) ) (gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider).enabled = b;
		else if( (gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider) ) (gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = b;
	}

	public virtual Transform GetTargetPoint() {
		return targetPoint;
	}

	public virtual void PlayWaitingMessage() {
		if(!isSuccess) guideHand.SetActive(true);
	}
}
