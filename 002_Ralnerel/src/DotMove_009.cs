/*
 * Moves an object along its local up axis while isProcessBlock is clear, rotating moveAngleZ
 * degrees about Z each frame. When a point one collider height ahead leaves the boundary's render
 * bounds, it starts a near-instant iTween turn. isWaitTurning links the two paths: a pending turn
 * suppresses stepping until TurnFinish clears it. The Behavior methods set the block flag together
 * with stopping, pausing or resuming this object's tweens. MoveOriginalPos tweens the object to
 * zero rotation and to a given or starting position.
 */
using UnityEngine;

public class DotMove_009 : MonoBehaviour
{
	protected enum AnimalAxis
	{
		x,
		y,
		z
	}

	public GameObject boundary;
	public float      speed;

	public  bool   isProcessBlock = true;

	public float moveAngleZ = 5f;

	protected bool      isMoving;
    protected bool      isWaitTurning;
	protected Vector3   movePos;
    protected Vector3   rotateByDegree;
    protected Vector3   forwardSeekVector;
    protected RaycastHit hit;
    protected Vector3  orgPos;
	protected Vector3  orgAngle;
	protected Vector3  moveAngle;

	/// <summary>
	/// Randomized once in Start; when true, the per-frame rotation in MoveStart is negative about
	/// Z.
	/// </summary>
	protected bool    isTrunRight;
	
	//-----------.
	//--初期化--.
	//-----------.
	protected virtual void Start ()
	{
		orgPos = transform.position;
		orgAngle = transform.rotation.eulerAngles;
		moveAngle = transform.rotation.eulerAngles;

		if(Random.Range(0, 2) == 0)
		{
			isTrunRight = true;
		}
		else
		{
			isTrunRight = false;
		}
	}
	
	//-----------.
	//--更新--.
	//-----------.
	public virtual void Update()
	{		
		// Nothing is tracked while blocked; orgPos keeps the position captured in Start.
		if(isProcessBlock)
			return;

		if(!this.isMoving && !this.isWaitTurning)
		{
			// With no turn pending, any leftover rotate tween is stopped before this frame's step
			// is taken.
			MoveTurnStop();
			MoveStart();
		}

        // Look-ahead point one collider height along transform.up, the direction MoveStart
        // travels.
        forwardSeekVector = transform.up * gameObject.collider.bounds.size.y + transform.position;

		if ((this.forwardSeekVector.x < this.boundary.renderer.bounds.center.x - this.boundary.renderer.bounds.size.x / 2f) ||
            (this.forwardSeekVector.x > this.boundary.renderer.bounds.center.x + this.boundary.renderer.bounds.size.x / 2f) ||
            (this.forwardSeekVector.y < this.boundary.renderer.bounds.center.y - this.boundary.renderer.bounds.size.y / 2f) ||
            (this.forwardSeekVector.y > this.boundary.renderer.bounds.center.y + this.boundary.renderer.bounds.size.y / 2f) ||
            (this.forwardSeekVector.z < this.boundary.renderer.bounds.center.z - this.boundary.renderer.bounds.size.z / 2f) ||
            (this.forwardSeekVector.z > this.boundary.renderer.bounds.center.z + this.boundary.renderer.bounds.size.z / 2f))
		{
			// A turn starts only when none is pending, so repeated out-of-bounds frames do not
			// stack turns.
			if(!this.isWaitTurning)
			{
				MoveStop();
				MoveTurn();
			}
		}
    }

	//-----------.
	//--移動--.
	//-----------.
	protected virtual void MoveStart()
	{
		if(!isTrunRight)
		{
			// moveAngle keeps the accumulated heading; only this frame's step is passed to Rotate,
			// so the turn rate stays constant.
			moveAngle.z += moveAngleZ;
		}
		else
		{
			moveAngle.z -= moveAngleZ;
		}
		
		transform.Rotate(0f, 0f, isTrunRight ? -moveAngleZ : moveAngleZ);
		// Example: speed 2 at a 0.02 s frame moves 0.04 units; with speed left at its default of
		// 0, the object only rotates.
		transform.position += transform.up * (Time.deltaTime * speed);
	}
	
	//-----------.
	//--停止--.
	//-----------.
	protected void MoveStop()
    {
		// Stops only the named move tween, leaving any rotation tween running.
		iTween.StopByName(gameObject, "Move" + GetInstanceID());
    }

	//-----------.
	//--更新--.
	//-----------.
	protected virtual void OnMoveUpdate()
    {
    }

	//-----------.
	//--移動方向変更--.
	//-----------.
	protected virtual void MoveTurn()
    {
        this.rotateByDegree = Vector3.zero;
        this.isWaitTurning = true;
        
		// iTween's RotateBy scales amount by a full turn, so this is 0 to 120 degrees about Z.
		this.rotateByDegree = new Vector3(0f, 0f, Random.Range(0f, 120f / 360f));
		
		// Lasting 0.001 s, the turn lands almost at once; TurnFinish then clears isWaitTurning so
		// Update resumes stepping.
		iTween.RotateBy(gameObject, iTween.Hash(
			"name"           , "Rotate" + GetInstanceID(), 	
			"amount"		 , rotateByDegree, 
			"time"           , 0.001f, 
			"easetype"       , "linear", 
			"onupdate"		 , "OnMoveUpdate", 
			"onupdatetarget" , gameObject, 
			"oncompletetarget", gameObject, 
			"oncomplete"     , "TurnFinish"));
    }

	//-----------.
	//--移動方向変更--.
	//-----------.
	protected void MoveTurnStop()
	{
		this.isWaitTurning = false;
		iTween.StopByName(gameObject, "Rotate" + GetInstanceID());
	}

	//-----------.
	//--移動方向変更--.
	//-----------.
	protected virtual void TurnFinish()
    {
        this.isWaitTurning = false;
    }

	//-----------.
	//--スタート--.
	//-----------.
	protected void BehaviorStart()
    {
        // Both flags are cleared before unblocking, so the first unblocked Update takes a step
        // instead of waiting on a turn.
        this.isMoving      = false;
        this.isWaitTurning = false;
		isProcessBlock = false;
    }

	//-----------.
	//--停止--.
	//-----------.
	protected void BehaviorStop()
    {
		isProcessBlock = true;
		// Stop discards the tweens, whereas BehaviorPause keeps them so BehaviorResume can
		// continue them.
		iTween.Stop(gameObject);
    }

	//-----------.
	//--復帰--.
	//-----------.
	protected void BehaviorResume()
    {
		isProcessBlock = false;
        iTween.Resume(gameObject);
    }

	//-----------.
	//--停止中断--.
	//-----------.
	protected void BehaviorPause()
    {
		isProcessBlock = true;
        iTween.Pause(gameObject);
    }

	//-----------.
	//--指定位置に移動--.
	//-----------.
	public void MoveOriginalPos(Vector3 pos)
	{
		BehaviorStop();
		
		// Rotates back to zero, not to the orgAngle captured in Start.
		iTween.RotateTo(gameObject, iTween.Hash(
			"name"           , "Rotate" + GetInstanceID(),
			"rotation"		 , Vector3.zero,
			"time"           , 0.5f,
			"easetype"       , iTween.EaseType.easeInOutExpo));
		
		iTween.MoveTo(gameObject, iTween.Hash(
			"name"           , "Move" + GetInstanceID(),
			"position"		 , pos, 
			"time"           , 1f, 
			"easetype"       , iTween.EaseType.easeInOutExpo,
			"oncomplete"	 , "MoveEnd", 
			"oncompletetarget", gameObject));
	}
	
	//-----------.
	//--指定位置に移動--.
	//-----------.
	public void MoveOriginalPos()
	{
		BehaviorStop();
		
		iTween.RotateTo(gameObject, iTween.Hash(
			"name"           , "Rotate" + GetInstanceID(),
			"rotation"		 , Vector3.zero,
			"time"           , 0.5f,
			"easetype"       , iTween.EaseType.easeInOutExpo));
		
		iTween.MoveTo(gameObject, iTween.Hash(
			"name"           , "Move" + GetInstanceID(),
			"position"		 , orgPos, 
			"time"           , 1f, 
			"easetype"       , iTween.EaseType.easeInOutExpo,
			"oncomplete"	 , "MoveEnd", 
			"oncompletetarget", gameObject));
	}

	//--
	void MoveEnd()
	{
		// Requires at least one child; GetChild(0) throws when there is none.
		gameObject.transform.GetChild(0).gameObject.SetActive(false);
	}
}
