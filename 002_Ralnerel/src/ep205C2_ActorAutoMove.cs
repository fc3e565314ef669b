/*
 * Roams an object inside a boundary box with iTween, choosing random targets on the flagged axes
 * and turning toward its heading at the start of each leg. ActionStart begins the loop. Move keeps
 * an unreached target if there is one and otherwise draws a new one, and each finished leg calls
 * Move again. A physics collision stops the current leg and redraws the target until it lies at
 * least one unit from the other object. MoveOutScreen aims past a side of the boundary, and the
 * finished move destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class ep205C2_ActorAutoMove : MonoBehaviour 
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
		if(bChangeRotation)
		{
			// timeStep grows by rotateSpeed per second and the turn stops once it passes
			// rotateSpeed. That takes about one second for any rotateSpeed: at 5 it reaches 5
			// after one second.
			timeStep += Time.deltaTime * rotateSpeed;
			
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(curPos - lastPos), Time.deltaTime * rotateSpeed);				   
			
			if(timeStep > rotateSpeed)
			{
				timeStep = 0;
				bChangeRotation = false;
			}
		}		
	}
	
	private void ActionStart()
	{
		bActionStart = true;
		Move();
	}
	
	private void Move()
	{
		float x = this.transform.position.x;
		float y = this.transform.position.y;
		float z = this.transform.position.z;
		
		// A new target is drawn only when the object already stands on curPos; otherwise, as after
		// MoveOutScreen, the pending target is kept. Axes whose flag is off keep the current
		// coordinate.
		if(curPos == this.transform.position)
		{
			if(bMoveXAxis)
				x = Random.Range(boundary.position.x - boundary.renderer.bounds.size.x/2.0f, boundary.position.x + boundary.renderer.bounds.size.x/2.0f);			
			
			if(bMoveYAxis)
				y = Random.Range(boundary.position.y - boundary.renderer.bounds.size.y/2.0f, boundary.position.y + boundary.renderer.bounds.size.y/2.0f);			

			if(bMoveZAxis)
				z = Random.Range(boundary.position.z - boundary.renderer.bounds.size.z/2.0f, boundary.position.z + boundary.renderer.bounds.size.z/2.0f);
			
			curPos = new Vector3(x, y, z);
		}
		
		// moveDirection is 1 when the target lies to the right in x, and -1 otherwise, including
		// straight above or below.
		if(curPos.x - this.transform.position.x > 0)
			moveDirection = 1;
		else
			moveDirection = -1;
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", curPos, "easetype", iTween.EaseType.linear, "speed", Random.Range(moveSpeedMin, moveSpeedMax), 
			"onstart", "OnMoveStart", "onstarttarget", this.gameObject, "onstartparams", curPos, "oncomplete", "OnMoveComplete", "oncompletetarget", this.gameObject));
	}

	private void OnCollisionEnter(Collision col)
	{		
		// Collisions are ignored while leaving the screen, so nothing redirects the exit path.
		if(bMoveOutScreen)
			return;
		
		iTween.Stop(this.gameObject);
		lastPos = this.transform.position;
		
		// The redraw below measures the target against the other object's position, not this
		// one's, and axes whose flag is off keep the current coordinate.
		float x = this.transform.position.x;
		float y = this.transform.position.y;
		float z = this.transform.position.z;

		while(true)
		{
			// Draws again while the target lies within 1 unit of the collider. Only axes whose
			// move flag is on are redrawn. If all three flags are false, nothing changes and the
			// loop never ends.
			if(Vector3.Distance(curPos, col.transform.position) < 1.0f)
			{
				if(bMoveXAxis)
					x = Random.Range(boundary.position.x - boundary.renderer.bounds.size.x/2.0f, boundary.position.x + boundary.renderer.bounds.size.x/2.0f);			
				
				if(bMoveYAxis)
					y = Random.Range(boundary.position.y - boundary.renderer.bounds.size.y/2.0f, boundary.position.y + boundary.renderer.bounds.size.y/2.0f);			
				
				if(bMoveZAxis)
					z = Random.Range(boundary.position.z - boundary.renderer.bounds.size.z/2.0f, boundary.position.z + boundary.renderer.bounds.size.z/2.0f);
				
				curPos = new Vector3(x, y, z);	
			}			
			else
				break;
		}
		

		if(curPos.x - this.transform.position.x > 0)
			moveDirection = 1;
		else
			moveDirection = -1;
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position", curPos, "easetype", iTween.EaseType.linear, "speed", Random.Range(moveSpeedMin, moveSpeedMax), 
			"onstart", "OnMoveStart", "onstarttarget", this.gameObject, "onstartparams", curPos, "oncomplete", "OnMoveComplete", "oncompletetarget", this.gameObject));
	}

	private void OnCollisionExit(Collision col)
	{
		if(cols.Contains(col))
			cols.Remove(col);
	}

	/// <summary>
	/// iTween passes the target as onstartparams; only the flag is used, to start the turn in
	/// Update.
	/// </summary>
	private void OnMoveStart(Vector3 temp)
	{
		bChangeRotation = true;
	}
	
	private void OnMoveComplete()
	{		
		// On arrival the object stands on curPos, so the next Move draws a fresh target.
		lastPos = this.transform.position;
			
		if(bMoveOutScreen)	
			Destroy(this.gameObject);
		else
			Move();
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
		
		// Integer Random.Range(0,2) returns 0 or 1. A boundary centered at x 0 and 10 wide gives
		// an exit x of -10 or 10, five units beyond an edge.
		if(Random.Range(0,2) > 0)
			curPos = new Vector3(boundary.position.x - boundary.renderer.bounds.size.x, Random.Range(boundary.position.y - boundary.renderer.bounds.size.y/2.0f, boundary.position.y + boundary.renderer.bounds.size.y/2.0f), originPos.z);
		else
			curPos = new Vector3(boundary.position.x + boundary.renderer.bounds.size.x, Random.Range(boundary.position.y - boundary.renderer.bounds.size.y/2.0f, boundary.position.y + boundary.renderer.bounds.size.y/2.0f), originPos.z);
				
		// curPos now differs from the current position, so Move heads for this exit point instead
		// of drawing a random one.
		Move();
	}
}
