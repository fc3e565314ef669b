/*
 * Makes an object wander inside the renderer bounds of boundary. While isProcessBlock is false,
 * Update casts a ray one collider depth ahead. If the ray hits anything not tagged CollisionBox,
 * the object stops walking and nudges its yaw; otherwise an idle object starts walking, and one
 * about to leave the bounds turns by a random amount. isMoving and isWaitTurning track the walk
 * and turn tweens, and BehaviorStart, Stop, Pause and Resume gate the whole loop.
 */
using UnityEngine;

public class ep142_C3_RabbitBehavior : MonoBehaviour 
{
	protected enum AnimalAxis {
		x,
		y,
		z
	};
	
	public GameObject boundary; // 범위.
	public float speed; // 토끼 이동 속도.
	
	#region 토끼 행동 관련 변수 & 메소드.
	
	protected bool isMoving, isWaitTurning;
	protected Vector3 movePos;
	protected Vector3 rotateByDegree;
	protected Vector3 forwardSeekVector;
	protected RaycastHit blw;        // blw : Bunny Lean Wall
	protected bool isProcessBlock = true;
 
	// Use this for initialization
	protected virtual void Start ()  
	{
		
	}
		
	// Update is called once per frame
	public virtual void Update () 
	{
		if (isProcessBlock) return;
		
		if (Physics.Raycast(transform.position, transform.forward, out blw, gameObject.collider.bounds.size.z) &&  blw.transform.gameObject.tag != "CollisionBox") // 벽 충돌 확인
		{
			if (!isWaitTurning) // 모션이 끝났을 경우 방향 변경.
			{
				MoveStop(); // 현재의 행동을 멈추고.
				MoveTurnStop(); // 모션을 초기화 하고.
				// While a wall stays in front, the yaw grows by 1 degree per frame until the ray
				// is clear.
				transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y + 1f, transform.rotation.eulerAngles.z);
				
				OnMoveUpdate();
			}
		}else
		{	
			// 벽과 충돌하지 않았을 때.
			if (!isMoving && !isWaitTurning) 
			{
				MoveTurnStop();
				MoveStart();
			}
			
			// The probe point lies one collider depth ahead and is tested against the boundary's
			// axis-aligned box on all three axes.
			forwardSeekVector = transform.forward * gameObject.collider.bounds.size.z + transform.position;
			if (forwardSeekVector.x < boundary.renderer.bounds.center.x - boundary.renderer.bounds.size.x/2f ||
				forwardSeekVector.x > boundary.renderer.bounds.center.x + boundary.renderer.bounds.size.x/2f ||
				forwardSeekVector.y < boundary.renderer.bounds.center.y - boundary.renderer.bounds.size.y/2f ||
				forwardSeekVector.y > boundary.renderer.bounds.center.y + boundary.renderer.bounds.size.y/2f ||
				forwardSeekVector.z < boundary.renderer.bounds.center.z - boundary.renderer.bounds.size.z/2f ||
				forwardSeekVector.z > boundary.renderer.bounds.center.z + boundary.renderer.bounds.size.z/2f)
			{
				// 해당 오브젝트가 범위를 벗어났을 때.
				if (!isWaitTurning)
				{
					// 모션이 끝났을 경우 방향 변경.
					MoveStop();
					MoveTurn();
				}
			}
		}
		
	}
	
	protected virtual void MoveStart()
	{
		// 앞으로 이동시킬 pos seek.
		movePos = transform.position + transform.forward * Mathf.Sqrt( (Mathf.Pow(boundary.renderer.bounds.size.x, 2) + Mathf.Pow(boundary.renderer.bounds.size.z, 2)));
		isMoving = true;
		
		// Tween names include GetInstanceID, so StopByName stops only this object's tween.
		iTween.MoveTo(gameObject, iTween.Hash("name", "Move"+GetInstanceID(),
											  "position", movePos, 
											  "easetype", "linear", 
											  "speed", speed,
										  	  "onupdate", "OnMoveUpdate",
										  	  "onupdatetarget", gameObject,
											  "oncomplete", "MoveStart",
											  "oncompletetarget", gameObject));
		
	}
	
	protected void MoveStop()
	{
		isMoving = false;
		
		iTween.StopByName(gameObject, "Move"+GetInstanceID());
	}
	
	protected virtual void OnMoveUpdate()
	{
		gameObject.GetComponent<Animator>().SetFloat("Speed", speed);
	}
	
	protected virtual void MoveTurn()
	{
		// 회전 초기화.
		rotateByDegree = Vector3.zero;
		isWaitTurning = true;
		
		// iTween RotateBy amounts are fractions of a full turn, so this turns up to 120 degrees
		// about y. isWaitTurning stays true until TurnFinish.
		rotateByDegree = new Vector3(0, Random.Range( 0f, 1f/3f),0);

		iTween.RotateBy(gameObject, iTween.Hash("name", "Rotate"+GetInstanceID(),
												"amount", rotateByDegree, 
												"speed", 360 * speed * 8, 
												"easetype", "linear",
												"onupdate", "OnMoveUpdate",
											    "onupdatetarget", gameObject,
											    "oncompletetarget", gameObject,
											    "oncomplete","TurnFinish"));
	}
	
	protected void MoveTurnStop()
	{
		isWaitTurning = false;
		
		iTween.StopByName(gameObject, "Rotate"+GetInstanceID());
	}
	
	protected virtual void TurnFinish()
	{
		isWaitTurning = false;
	}
	
	#endregion
	
	protected void BehaviorStart()
	{
		isMoving = false;
		// Clearing both flags lets the next Update start a fresh walk.
		isWaitTurning = false;
		
		isProcessBlock = false;
	}
	
	protected void BehaviorStop()
	{
		isProcessBlock = true;
		iTween.Stop(gameObject);
	}
	
	protected void BehaviorResume()
	{
		isProcessBlock = false;
		iTween.Resume(gameObject);
	}
	
	protected void BehaviorPause()
	{
		isProcessBlock = true;
		// Unlike BehaviorStop, pausing keeps the tweens, so BehaviorResume continues them.
		iTween.Pause(gameObject);
	}
}
