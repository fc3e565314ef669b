/*
 * Marks a nail as driven and lets the controller toggle its touch effect and collider.
 */
using UnityEngine;

[System.Serializable]
public class Nail_242C2_2 : MonoBehaviour {

	public GameObject touchEffect;
	public Transform myPoint;

	public bool isSuccess;

	public virtual void Start() {
	}

	public virtual void Update() {
	}

	public virtual void PlayPush() {
		print("____PlayPush()____");
		Vector3 position = gameObject.transform.position;
		// The hammer calls this twice per strike, so a nail sinks 0.1 in total.
		position.y -= 0.05f;
		gameObject.transform.position = position;

		isSuccess = true;
	}

	public virtual void SetCollider(bool b) {
		touchEffect.SetActive(b);
		// Toggles the sphere collider if there is one, otherwise the box collider, and never both.
		if( (gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider) ) (gameObject.GetComponent(typeof(SphereCollider)) as SphereCollider).enabled = b;
		else if( (gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider) ) (gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider).enabled = b;
	}

	public virtual Transform GetPoint() {
		return myPoint;
	}

	public virtual bool GetSuccessBoolean() {
		return isSuccess;
	}
}
