/*
 * Wanders an object around inside a boundary box with iTween. It picks random targets on the axes
 * whose move flags are set and turns smoothly toward its direction of travel. ActionStart starts
 * the first leg, and each finished leg picks and starts the next. MoveOutScreen sends it past a
 * side of the boundary, and the finished move then destroys it. When a CharacterController hit is
 * reported, the current tween stops, the other rigidbody is pushed, and a target farther than one
 * collider-width away is chosen.
 */
using UnityEngine;
using System.Collections.Generic;

public class ep205C2_ActorAI : MonoBehaviour 
{
	public Transform boundary;
	
	public float moveSpeedMin = 1;
	public float moveSpeedMax = 3;
	public bool bMoveXAxis;
	public bool bMoveYAxis;
	public bool bMoveZAxis;
	
	public float rotateSpeed = 5;
	
	private bool bActionStart = false;

	private Vector3 originPos;
	private Vector3 lastPos;
	private Vector3 curPos;

	private float timeStep;
	private bool bChangeRotation;
	private bool bMoveOutScreen = false;
	private bool bMoveAction = false;

	public List<Collision> cols = new List<Collision>();
	private int moveDirection = 1;
	
	private void Start () 
	{
		originPos = this.transform.position;
		
		lastPos = originPos;
		curPos = originPos;
		
		PlayAction(1);
	}
	
	private void Update () 
	{
		//회전
		if(curPos != lastPos)
		{
			// Each frame the rotation eases toward the direction from lastPos to curPos. The guard
			// skips LookRotation of a zero vector when both are equal, as right after Start.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(curPos - lastPos), Time.deltaTime * rotateSpeed);				   
		}		
	}
	
	private void OnControllerColliderHit(ControllerColliderHit hit)
	{
		iTween.Stop(this.gameObject);
				
		// lastPos is reset to the hit point, so the following turn faces from here toward the new
		// target.
		lastPos = this.transform.position;

		float x = this.transform.position.x;
		float y = this.transform.position.y;
		float z = this.transform.position.z;
		
		Vector3 destPos;
		
		// Pushes the object that was hit along the horizontal part of the move. Only colliders
		// with a rigidbody are pushed.
		Vector3 temp = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
		if(hit.collider.rigidbody != null)
			hit.collider.rigidbody.velocity = temp;
		
		// This draw is replaced inside the loop.
		z = Random.Range(boundary.position.z - boundary.renderer.bounds.size.z/2.0f, boundary.position.z + boundary.renderer.bounds.size.z/2.0f);

		// Axes with their move flag on are the ones re-randomized here, as in
		// CalculatePos. The loop only ends once the target is farther than the actor's collider
		// width. A boundary smaller than that width never ends it.
		while(true)
		{	
			if(bMoveXAxis)
				x = Random.Range(boundary.position.x - boundary.renderer.bounds.size.x/2.0f, boundary.position.x + boundary.renderer.bounds.size.x/2.0f);			

			if(bMoveYAxis)
				y = Random.Range(boundary.position.y - boundary.renderer.bounds.size.y/2.0f, boundary.position.y + boundary.renderer.bounds.size.y/2.0f);			

			if(bMoveZAxis)
				z = Random.Range(boundary.position.z - boundary.renderer.bounds.size.z/2.0f, boundary.position.z + boundary.renderer.bounds.size.z/2.0f);
			else
				z = this.transform.position.z;

			destPos = new Vector3(x, y, z);
			
			if(Vector3.Distance(destPos, this.transform.position) > this.gameObject.collider.bounds.size.x)
			{
				curPos = destPos;
				break;
			}
		}

		Move();
	}

	private void CalculatePos()
	{
		float x = this.transform.position.x;
		float y = this.transform.position.y;
		float z = this.transform.position.z;
		
		float xx = Random.Range(boundary.position.x - boundary.renderer.bounds.size.x/2.0f, boundary.position.x + boundary.renderer.bounds.size.x/2.0f);
		float yy = Random.Range(boundary.position.y - boundary.renderer.bounds.size.y/2.0f, boundary.position.y + boundary.renderer.bounds.size.y/2.0f);
		float zz = Random.Range(boundary.position.z - boundary.renderer.bounds.size.z/2.0f, boundary.position.z + boundary.renderer.bounds.size.z/2.0f);
		
		if(bMoveXAxis)
			x = Random.Range(boundary.position.x - boundary.renderer.bounds.size.x/2.0f, boundary.position.x + boundary.renderer.bounds.size.x/2.0f);			
		
		if(bMoveYAxis)
			y = Random.Range(boundary.position.y - boundary.renderer.bounds.size.y/2.0f, boundary.position.y + boundary.renderer.bounds.size.y/2.0f);			
		
		if(bMoveZAxis)
			z = Random.Range(boundary.position.z - boundary.renderer.bounds.size.z/2.0f, boundary.position.z + boundary.renderer.bounds.size.z/2.0f);
		
		// Axes that don't move snap back to the starting coordinate rather than the current one,
		// so over the next leg a fixed axis drifts back to originPos.
		if(bMoveXAxis == false)
			x = originPos.x;
		
		if(bMoveYAxis == false)
			y = originPos.y;
		
		if(bMoveZAxis == false)
			z = originPos.z;
		
		curPos = new Vector3(x, y, z);
	}

	private void ActionStart()
	{		
		CalculatePos();
		Move();
	}
	
	private void Move()
	{
		// Each leg gets a fresh random speed between moveSpeedMin and moveSpeedMax. With iTween's
		// speed setting, the duration scales with distance, so 6 units at speed 2 take 3 seconds.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", curPos, "easetype", iTween.EaseType.linear, "speed", Random.Range(moveSpeedMin, moveSpeedMax), 
			"onstart", "OnMoveStart", "onstarttarget", this.gameObject, "onstartparams", curPos, "oncomplete", "OnMoveComplete", "oncompletetarget", this.gameObject));
	}

	private void OnMoveStart(Vector3 temp)
	{
		bChangeRotation = true;
	}
	
	private void OnMoveComplete()
	{		
		// lastPos marks where this leg ended, so the next turn faces from here toward the new
		// target.
		lastPos = this.transform.position;
			
		if(bMoveOutScreen)	
			Destroy(this.gameObject);
		else
		{
			CalculatePos();
			Move();
		}
	}

	/// <summary>
	/// Sets the Animator's Action flag and ActionType value, which needs an Animator on this
	/// object; Start passes 1 and MoveOutScreen passes 2.
	/// </summary>
	private void PlayAction(int actionType)
	{		
		this.GetComponent<Animator>().SetBool("Action", true);
		this.GetComponent<Animator>().SetFloat("ActionType", actionType);
	}

	private void MoveOutScreen()
	{
		PlayAction(2);
		
		bMoveOutScreen = true;
		
		// Integer Random.Range(0,2) returns 0 or 1, so each side has even odds. A boundary
		// centered at x 0 and 10 wide gives an exit x of -10 or 10, five units past an edge, at a
		// random height and the starting depth.
		if(Random.Range(0,2) > 0)
			curPos = new Vector3(boundary.position.x - boundary.renderer.bounds.size.x, Random.Range(boundary.position.y - boundary.renderer.bounds.size.y/2.0f, boundary.position.y + boundary.renderer.bounds.size.y/2.0f), originPos.z);
		else
			curPos = new Vector3(boundary.position.x + boundary.renderer.bounds.size.x, Random.Range(boundary.position.y - boundary.renderer.bounds.size.y/2.0f, boundary.position.y + boundary.renderer.bounds.size.y/2.0f), originPos.z);
				
		// bMoveOutScreen makes OnMoveComplete destroy the object on arrival instead of starting
		// another leg.
		Move();
	}
}
