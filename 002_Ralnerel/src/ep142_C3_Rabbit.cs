/*
 * Drives one rabbit on top of ep142_C3_RabbitBehavior's roaming. AutoMoveStart and MoveFail
 * restart roaming with the walk animation, and AutoStop halts it. MoveSuccess tells
 * triggerBoundary to Hide and then makes it the roaming area.
 */
using UnityEngine;

public class ep142_C3_Rabbit : ep142_C3_RabbitBehavior 
{
	public float catchActionIndex;
	
	public GameObject triggerBoundary;
	Animator target;
	Vector3 originPos;
	
	public bool bSuccess;
	
	[SerializeField] bool startDelayBool;
	
	protected RaycastHit hit;
	
	protected override void Start ()
	{ 
		base.Start (); 
		
		target = GetComponent<Animator>();
		// The spawn position is recorded here, and MoveSuccess reuses its height.
		originPos = transform.position;
	}
	
	// 시작.
	public void AutoMoveStart()
	{
		SetSpeed(speed);
		SetPosition(originPos);
		
		// 토끼 이동 시작.
		BehaviorStart();
	}
	
	public void AutoStop()
	{
		// LoopActionStop runs after SetSpeed(0), so the animator ends with Action true and
		// LoopAction false, and every iTween on the rabbit stops.
		BehaviorStop();
		SetSpeed(0);
		LoopActionStop();
	}
	
	// 잡기 전의 애니메이션.	
	void LoopJumpAction()
	{
		target.SetBool("Action", true);
		target.SetBool("LoopAction", false);
		target.SetFloat("ActionType", 11);
	}
	
	void LoopActionStop()
	{
		iTween.Stop(gameObject);
		
		target.SetBool("LoopAction", false);
		target.SetBool("Action", true);
		target.SetFloat("ActionType", 0);
	}
	
	void SetSpeed(float speed)
	{
		target.SetBool("Action", false);
		target.SetBool("LoopAction", true);
		target.SetFloat("LoopActionType", 2);
		target.SetFloat("Speed", speed);
	}
	
	void HidePosition()
	{
	}
	
	void SetPosition(Vector3 pos)
	{

	}
	
	// 잡았을 때.
	void MoveSuccess()
	{
		bSuccess = true;
		
		// 토끼가 땅 밑으로 들어가기 위한 범위로 변경.
		triggerBoundary.SendMessage("Hide", SendMessageOptions.DontRequireReceiver);
		
		// From here the base Update keeps the rabbit inside triggerBoundary's renderer bounds.
		boundary = triggerBoundary;
		
		Vector3 pos = transform.position;
		pos.y = originPos.y;
		transform.position = pos;
		
		SetSpeed(speed);
		BehaviorStart();
	}
	
	// 못 잡았을 때.
	void MoveFail()
	{
		SetSpeed(speed);
		SetPosition(originPos);
		
		// 토끼 이동 시작.
		BehaviorStart();
	}
	
}
