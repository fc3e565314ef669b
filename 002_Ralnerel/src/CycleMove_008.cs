/*
 * Wanders the object inside the renderer bounds of boundary once isProcessBlock is cleared, always
 * turning the one way picked at Start. Each frame it checks a point one collider height ahead
 * along transform.up. If that point is outside the box the object only rotates by turnAngleZ; if
 * it is inside, the object drifts by a small random angle and steps forward at speed.
 * MoveOriginalPos ends the wandering and tweens the object to zero rotation and a target position,
 * then hides its first child.
 */
using UnityEngine;

public class CycleMove_008 : MonoBehaviour {

	protected enum AnimalAxis { x, y, z }
	public GameObject boundary;
	protected bool isMoving;
	protected bool isWaitTurning;
	protected Vector3 rotateByDegree;
	protected Vector3 forwardSeekVector;
	protected RaycastHit hit;
	protected Vector3 orgPos;
	protected Vector3 movePos;
	protected Vector3 orgAngle;
	protected Vector3 moveAngle;
	protected float moveAngleZ;
	public bool isTrunRight;

	public float speed = 1;
	public float speedMin = 1;
	public float speedMax = 3;
	public bool isProcessBlock = true;

	void Start () {
		// Records the starting position; the parameterless MoveOriginalPos returns the object
		// here.
		orgPos = transform.position;
		movePos = transform.position;
		orgAngle = transform.rotation.eulerAngles;
		moveAngle = transform.rotation.eulerAngles;

		// Integer Random.Range(0,2) yields 0 or 1, so each turn direction has an even chance.
		if(Random.Range(0,2) == 0) {
			isTrunRight = true;
		}
		else {
			isTrunRight = false;
		}
	}

	void Update () {
		if( isProcessBlock )
			return;

		// The probe point leads the object by its own height, so the object turns before its
		// centre leaves the box.
		forwardSeekVector = (transform.up * gameObject.collider.bounds.size.y) + transform.position;
		
		if (forwardSeekVector.x < boundary.renderer.bounds.center.x - boundary.renderer.bounds.size.x/2 ||
		    forwardSeekVector.x > boundary.renderer.bounds.center.x + boundary.renderer.bounds.size.x/2 ||
		    forwardSeekVector.y < boundary.renderer.bounds.center.y - boundary.renderer.bounds.size.y/2 ||
		    forwardSeekVector.y > boundary.renderer.bounds.center.y + boundary.renderer.bounds.size.y/2 ||
		    forwardSeekVector.z < boundary.renderer.bounds.center.z - boundary.renderer.bounds.size.z/2 ||
		    forwardSeekVector.z > boundary.renderer.bounds.center.z + boundary.renderer.bounds.size.z/2) {
			Turn();
		}
		else {
			Move();
		}
	}

	/// <summary>
	/// Each step also rotates by 0.5 to moveAngleZ_Max degrees in the chosen direction, so the path
	/// curves. Motion accumulates in movePos, which is then written to the transform.
	/// </summary>
	private void Move() {
		moveAngleZ = Random.Range(0.5f, moveAngleZ_Max);

		if(!isTrunRight) {
			moveAngle.z += moveAngleZ;
		}
		else {
			moveAngle.z -= moveAngleZ;
		}

		transform.eulerAngles = moveAngle;
		movePos += transform.up * Time.deltaTime * speed;
		transform.position = movePos;		
	}

	public float moveAngleZ_Max = 5;
	public float turnAngleZ = 10;
	/// <summary>
	/// Rotates without moving. At 10 degrees per frame, a half turn takes 18 frames while the probe
	/// stays outside.
	/// </summary>
	private void Turn() {
		if(!isTrunRight) {
			moveAngle.z += turnAngleZ;
		}
		else {
			moveAngle.z -= turnAngleZ;
		}

		transform.eulerAngles = moveAngle;
	}
	
	protected void MoveStop() {
		isProcessBlock = true;
		// Sets the block first so Update stops steering, then stops any tweens already running on
		// this object.
		iTween.Stop(gameObject);
	}

	public void MoveOriginalPos(Vector3 pos) {
		MoveStop();
		// Each tween name includes the instance ID, so tweens on different movers do not share a
		// name.
		iTween.RotateTo(gameObject, iTween.Hash("name",("Rotate"+GetInstanceID()), "rotation",Vector3.zero, "time",0.5f, "easetype",iTween.EaseType.easeInOutCubic) );
		iTween.MoveTo(gameObject, iTween.Hash("name",("Move"+GetInstanceID()), "position",pos, "time",1f, "easetype",iTween.EaseType.easeInOutCubic, "oncomplete","MoveEnd", "oncompletetarget",gameObject) );
	}
	
	public void MoveOriginalPos() {
		MoveStop();
		iTween.RotateTo(gameObject, iTween.Hash("name",("Rotate"+GetInstanceID()), "rotation",Vector3.zero, "time",0.5f, "easetype",iTween.EaseType.easeInOutCubic) );
		iTween.MoveTo(gameObject, iTween.Hash("name",("Move"+GetInstanceID()), "position",orgPos, "time",1f, "easetype",iTween.EaseType.easeInOutCubic, "oncomplete","MoveEnd", "oncompletetarget",gameObject) );
	}

	/// <summary>
	/// Called by iTween when the return move ends; the object needs at least one child.
	/// </summary>
	private void MoveEnd() {
		transform.GetChild(0).gameObject.SetActive(false);
	}
}
