/*
 * Makes a dot wander inside a boundary object's render bounds once isProcessBlock is cleared. Each
 * frame it either nudges its heading by a small random angle and steps along its local right axis,
 * or, when a point one collider width ahead falls outside the bounds, turns in place by a fixed
 * angle. The turn direction is picked at random in Start and kept. MoveOriginalPos blocks
 * wandering and tweens the dot back to its start rotation and to a given or starting position,
 * hiding its first child on arrival.
 */
using UnityEngine;

public class DotMove_008 : MonoBehaviour
{
	public enum DotAxis
	{
		x,
		y,
		z
	}
	
	/// <summary>
	/// Selects which Euler component Move and Turn change.
	/// </summary>
	public DotAxis dotAxis = DotAxis.y;

	public GameObject boundary;
	public float      speed = 1;

	public  bool   isProcessBlock = true;

	public  float  moveAngle_Max = 5f;
	public  float  turnAngleValue = 15f;

	protected bool      isMoving;
    protected bool      isWaitTurning;
    protected Vector3   rotateByDegree;
    protected Vector3   forwardSeekVector;
    protected RaycastHit hit;
    protected Vector3  orgPos;
	protected Vector3  movePos;
	protected Vector3  orgAngle;
	protected Vector3  moveAngle;
	protected float    moveAngleValue;
	public    bool     isTrunRight;
	
	//-----------.
	//--初期化--.
	//-----------.
	void Start ()
	{
		orgPos = transform.position;
		movePos = transform.position;
		orgAngle = transform.rotation.eulerAngles;
		moveAngle = transform.rotation.eulerAngles;

		// The integer Random.Range excludes 2, so each turn direction has an even chance.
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
	void Update()
	{		
		if(isProcessBlock)
		{
			// While blocked, movePos and moveAngle follow the transform, including moves made by
			// iTween, so wandering resumes from the dot's current pose.
			movePos = transform.position;
			moveAngle = transform.eulerAngles;
			return;
		}

        // Look-ahead point one collider width in front along transform.right; steering is decided
        // on this point, not on the dot's own position.
        forwardSeekVector = transform.right * gameObject.collider.bounds.size.x + transform.position;

		// Tests the point against the boundary renderer's axis-aligned box, which extends half its
		// size either side of its center; leaving on any axis triggers a turn.
		if ((this.forwardSeekVector.x < this.boundary.renderer.bounds.center.x - this.boundary.renderer.bounds.size.x / 2f) ||
            (this.forwardSeekVector.x > this.boundary.renderer.bounds.center.x + this.boundary.renderer.bounds.size.x / 2f) ||
            (this.forwardSeekVector.y < this.boundary.renderer.bounds.center.y - this.boundary.renderer.bounds.size.y / 2f) ||
            (this.forwardSeekVector.y > this.boundary.renderer.bounds.center.y + this.boundary.renderer.bounds.size.y / 2f) ||
            (this.forwardSeekVector.z < this.boundary.renderer.bounds.center.z - this.boundary.renderer.bounds.size.z / 2f) ||
            (this.forwardSeekVector.z > this.boundary.renderer.bounds.center.z + this.boundary.renderer.bounds.size.z / 2f))
		{
			// Turn does not step forward, so the dot rotates turnAngleValue degrees per frame
			// until the look-ahead point is back inside.
			Turn();
		}
		else
		{
			Move();
		}
    }

	//-----------.
	//--移動--.
	//-----------.
	void Move()
	{
		// A new wobble of 0.5 to moveAngle_Max degrees each frame, always in the turn direction,
		// so the path curves steadily that way.
		moveAngleValue = Random.Range(0.5f, moveAngle_Max);

		if(!isTrunRight)
		{
			switch(dotAxis)
			{
			case DotAxis.x:
				moveAngle.x += moveAngleValue;
				break;
			case DotAxis.y:
				moveAngle.y += moveAngleValue;
				break;
			case DotAxis.z:
				moveAngle.z += moveAngleValue;
				break;
			}
		}
		else
		{
			switch(dotAxis)
			{
			case DotAxis.x:
				moveAngle.x -= moveAngleValue;
				break;
			case DotAxis.y:
				moveAngle.y -= moveAngleValue;
				break;
			case DotAxis.z:
				moveAngle.z -= moveAngleValue;
				break;
			}
		}

		
		transform.eulerAngles = moveAngle;
		
		// Moves from movePos, not transform.position, so movePos must be in step with the
		// transform when wandering starts; Update copies it while isProcessBlock is set.
		movePos += transform.right * (Time.smoothDeltaTime * speed);
		// Example: speed 1 at a smoothed 0.02 s frame advances 0.02 units per frame.
		transform.position = movePos;
	}
	
	//--
	void Turn()
	{
		if(!isTrunRight)
		{
			switch(dotAxis)
			{
			case DotAxis.x:
				moveAngle.x += turnAngleValue;
				break;
			case DotAxis.y:
				moveAngle.y += turnAngleValue;
				break;
			case DotAxis.z:
				moveAngle.z += turnAngleValue;
				break;
			}
		}
		else
		{
			switch(dotAxis)
			{
			case DotAxis.x:
				moveAngle.x -= turnAngleValue;
				break;
			case DotAxis.y:
				moveAngle.y -= turnAngleValue;
				break;
			case DotAxis.z:
				moveAngle.z -= turnAngleValue;
				break;
			}
		}

		transform.eulerAngles = moveAngle;
	}

	//-----------.
	//--停止--.
	//-----------.
	protected void MoveStop()
    {
		// Blocking Update keeps wandering from fighting the tweens that follow; iTween.Stop
		// cancels the tweens already running on this object.
		isProcessBlock = true;
		iTween.Stop(gameObject);
    }

	//-----------.
	//--指定位置に移動(指定座標.
	//-----------.
	public void MoveOriginalPos(Vector3 pos)
	{
		MoveStop();

		iTween.RotateTo(gameObject, iTween.Hash(
			"name"           , "Rotate" + GetInstanceID(),
			"rotation"		 , orgAngle,
			"time"           , 0.5f,
			"easetype"       , iTween.EaseType.easeInOutExpo));

		// Rotation takes 0.5 s and position 1 s; only the move's completion calls MoveEnd.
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
		MoveStop();
		
		iTween.RotateTo(gameObject, iTween.Hash(
			"name"           , "Rotate" + GetInstanceID(),
			"rotation"		 , orgAngle,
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
		// Hides the child the controller showed on release; an object with no children is left
		// alone.
		if(transform.childCount > 0)
		{
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
