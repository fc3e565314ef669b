/*
 * Slides an object back and forth along its local X axis once isProcessBlock is cleared. It steps
 * one way for MOVE_COUNT_MAX frames and the other way for as many frames, then the frame counter
 * wraps. The step scales with smoothed frame time, so the swing is counted in frames and its
 * distance follows speed and frame rate. MoveOriginalPos blocks movement and tweens the object to
 * a given point or to its starting world position.
 */
using UnityEngine;

public class LineCycleMove_008 : MonoBehaviour
{
	public enum DotAxis
	{
		x,
		y,
		z
	}
	
	public DotAxis dotAxis = DotAxis.y;
	
	
	public float speed = 5f;

	public float MOVE_GAP_MAX   = 3f;		//移動は3mを往復MAX
	public int   MOVE_COUNT_MAX = 50;		//往復する時間を50として

	public int moveCount = 0;				//移動回数
	private float moveGap;					//移動間隔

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
	
	//-----------.
	//--初期化--.
	//-----------.
	void Start ()
	{
		orgPos = transform.position;
		// movePos is local while orgPos is world, so the swing is relative to the parent but the
		// return target is not.
		movePos = transform.localPosition;
		orgAngle = transform.rotation.eulerAngles;
		moveAngle = transform.rotation.eulerAngles;

		moveCount = 0;
	}
	
	//-----------.
	//--更新--.
	//-----------.
	void Update()
	{		
		if(isProcessBlock)
			return;
		
		Move();
    }

	//-----------.
	//--移動--.
	//-----------.
	void Move()
	{
		// Example with defaults: 3 × 5 × 0.02 s = 0.3 units per frame, so 50 frames cover about 15
		// units each way.
		moveGap = MOVE_GAP_MAX * speed * Time.smoothDeltaTime;

		if(moveCount < MOVE_COUNT_MAX)
		{
			movePos.x += moveGap;
		}
		else if(moveCount >= MOVE_COUNT_MAX && moveCount < MOVE_COUNT_MAX * 2)
		{
			movePos.x -= moveGap;
		}
		
		transform.localPosition = movePos;

		// With defaults the counter runs 0 to 99; reaching 100 wraps it to 0, and the next call
		// moves forward again.
		if((moveCount += 1) == MOVE_COUNT_MAX * 2)
		{
			moveCount = 0;
		}
	}

	//-----------.
	//--停止--.
	//-----------.
	protected void MoveStop()
    {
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
		// Hides the first child when the return tween completes, if the object has one.
		if(transform.childCount > 0)
		{
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
