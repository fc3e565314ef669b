/*
 * Moves a spider back and forth along its forward axis and keeps its height inside the `boundary`
 * renderer's vertical extent, restarting movement whenever it is clamped.
 */
using UnityEngine;

public class SpiderBehavior_S109_C3 : AnimalBehavior {

	void Start () {
		
	}

	public override void Update () {
		// While blocked, nothing moves; otherwise a stopped spider starts a new move.
		if (isProcessBlock) return;
		
		if (!isMoving) MoveStart();
		
		// The allowed y range is the boundary height shrunk by half the collider's z size at each
		// end. For example, center 0, height 4 and z size 0.5 give the range -1.75 to 1.75.
		// Crossing an end snaps the spider back and starts a fresh move.
		if (transform.position.y < boundary.renderer.bounds.center.y - boundary.renderer.bounds.size.y / 2.0f + gameObject.collider.bounds.size.z / 2.0f) {
			transform.position = new Vector3(transform.position.x, boundary.renderer.bounds.center.y - boundary.renderer.bounds.size.y / 2.0f + gameObject.collider.bounds.size.z / 2.0f, transform.position.z);
			MoveStop();
			MoveStart();
		} else if (transform.position.y > boundary.renderer.bounds.center.y + boundary.renderer.bounds.size.y / 2.0f - gameObject.collider.bounds.size.z / 2.0f) {
			transform.position = new Vector3(transform.position.x, boundary.renderer.bounds.center.y + boundary.renderer.bounds.size.y / 2.0f - gameObject.collider.bounds.size.z / 2.0f, transform.position.z);
			MoveStop();
			MoveStart();
		}
	}

	override protected void MoveStart() {
		isMoving = true;

		// The target lies up to one boundary height away, forward or backward. The tween's
		// oncomplete calls `MoveStart` again, giving continuous pacing.
		movePos = transform.position + boundary.renderer.bounds.size.y * Random.Range(-1.0f, 1.0f) * transform.forward;
		iTween.MoveTo(gameObject, iTween.Hash("name", "Move" + GetInstanceID(), "position", movePos, "easetype", "linear", "speed", speed, 
								  			  "onupdate", "OnMoveUpdate", "onupdatetarget", gameObject, 
								  			  "oncomplete", "MoveStart", "oncompletetarget", gameObject));
	}
}
