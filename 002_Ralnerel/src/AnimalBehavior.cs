/*
 * Start calls BehaviorStart, which unblocks the animal. Each unblocked Update picks a new target
 * when none is active, steps toward it, and runs the OnMoveUpdate hook. On arrival MoveStop clears
 * isMoving, so the next frame picks another target.
 */
using UnityEngine;

/// <summary>
/// An animal that wanders from one random point inside its boundary to the next at its speed,
/// until BehaviorStop blocks it.
/// </summary>
public class AnimalBehavior : MonoBehaviour
{
	public GameObject boundary;
	public float speed = 1f;

	protected bool isProcessBlock;
	protected bool isMoving;
	protected Vector3 movePos;

	protected virtual void Start()
	{
		BehaviorStart();
	}

	public virtual void Update()
	{
		if (isProcessBlock) return;

		if (!isMoving) MoveStart();

		transform.position = Vector3.MoveTowards(transform.position, movePos, speed * Time.deltaTime);
		OnMoveUpdate();

		// Exact equality is reached because MoveTowards returns the target itself once it is
		// within one step.
		if (transform.position == movePos) MoveStop();
	}

	protected virtual void MoveStart()
	{
		isMoving = true;

		Bounds bounds = boundary.renderer.bounds;
		// Only x and z are random, taken from the boundary renderer's bounds, so the animal keeps
		// its height.
		movePos = new Vector3(Random.Range(bounds.min.x, bounds.max.x), transform.position.y, Random.Range(bounds.min.z, bounds.max.z));
		Vector3 dir = movePos - transform.position;
		if (dir != Vector3.zero) transform.rotation = Quaternion.LookRotation(dir);
	}

	protected virtual void OnMoveUpdate()
	{
	}

	protected void MoveStop()
	{
		isMoving = false;
	}

	public void BehaviorStart()
	{
		isProcessBlock = false;
		MoveStop();
	}

	public void BehaviorStop()
	{
		isProcessBlock = true;
		MoveStop();
	}
}
