/*
 * Drives one draggable mole in the drag minigame. DragCon_118_c1 sends Catch when the mole is
 * pressed, SetPosition each frame while it is dragged, and MoveSuccess or MoveFail when it is
 * released. The trigger callbacks keep bTriggerEnter in step with whether the mole overlaps a
 * "CollisionBox", and DragCon reads that flag to choose between success and fail. On success the
 * overlapped object receives ActivateAnimation with this mole; on fail the mole goes back to the
 * position recorded at Catch.
 */
using UnityEngine;

public class AnimalCon_118_c1 : AnimalBehavior 
{
	public bool bSuccess = false;
	public bool bTriggerEnter = false;

	/// <summary>
	/// Holds the Animator on this object, and its transform is used for positioning too, so Init
	/// must run before Catch or SetPosition.
	/// </summary>
	private Animator target;
	private Vector3 originPos;
	
	public GameObject catchSound;
	public GameObject failSound;
	public GameObject sound_position;
	public GameObject successSound;
	
	public GameObject plane_Mole;
	
	// Use this for initialization
	private void Start ()
	{
		Init();
	}

	private void Init()
	{
		target = gameObject.GetComponent<Animator>();
		plane_Mole.SetActive(false);
		BehaviorStart();
	}

	private void MoleMove()
	{

		BehaviorStart();
	}

	protected override void OnMoveUpdate()
	{
		Animator animator = gameObject.GetComponent<Animator>();
	
		animator.SetBool("NextLoopAction", false);
		animator.SetBool("LoopAction", true);
		animator.SetBool("Action", false);
		animator.SetFloat("LoopActionType", 3);
	}
	
	public void Catch()
	{
		catchSound.SendMessage("ActionStart");
		
		BehaviorStop();
		// This is recorded before the drag moves the mole, so MoveFail can put the mole back here.
		originPos = target.transform.position;
		LoopAction(0);
		
		plane_Mole.SetActive(true);
		if(plane_Mole != null)
		{
			plane_Mole.SendMessage("StartEffect");
		}
		
	}

	private GameObject colObj;
	
	private void LoopAction(float index)
	{
		target.SetBool("Action", false);
		target.SetBool("LoopAction", true);
		target.SetFloat("LoopActionType", index);
	}

	private void SetPosition(Vector3 pos)
	{
		target.transform.position = pos;
	}

	private void OnTriggerEnter(Collider col)
	{
		if(col != null && col.name != "npc_mole" && col.name != "collider")
		{
			Debug.Log( "col : " + col.name);
		}
		// Only an object named npc_mole counts a CollisionBox overlap, and colObj becomes the
		// object that MoveSuccess later reports to.
		if(gameObject.name == "npc_mole" && col.gameObject.tag == "CollisionBox")
		{
			bTriggerEnter = true;
			colObj = col.gameObject;
			
			plane_Mole.SetActive(true);
			if(plane_Mole != null)
			{
				plane_Mole.SendMessage("StopEffect");
				sound_position.SendMessage("ActionStart");
			}
		}
	}

	private void OnTriggerExit(Collider col)
	{
		// Once MoveSuccess has set bSuccess, leaving the box no longer clears bTriggerEnter.
		if(bSuccess == true)
			return;
			
		if(col.gameObject.tag == "CollisionBox" || col.gameObject.tag == "MiniGameItem" || col.gameObject.tag == "IncludeActor")
		{
			bTriggerEnter = false;
			plane_Mole.SetActive(true);
			if(plane_Mole != null)
			{
				plane_Mole.SendMessage("StartEffect");
			}
		}
	}
	
	private void MoveSuccess()
	{
		Debug.Log(gameObject.name  + " : MoveSuccess :: " + colObj.name);
		bSuccess = true;

		if(colObj.tag == "CollisionBox")
		{
			gameObject.tag = "Untagged";
			
			successSound.SendMessage("ActionStart");
			
			colObj.gameObject.SendMessage("ActivateAnimation", gameObject);

		}
		
		plane_Mole.SetActive(false);
	}
	
	private void MoveFail()
	{
		Debug.Log("fail");

		failSound.SendMessage("ActionStart");
		
		SetPosition(originPos);
		BehaviorStart();
		OnMoveUpdate();
		
		plane_Mole.SetActive(false);
	}
}
