/*
 * Turns an actor to a fixed yaw at start and, once triggered, moves or jumps it to one target
 * after delayTime. Triggers arm bActionStart and restart TimeCheck, which runs ActionPlay once per
 * arming.
 */
using UnityEngine;
using System.Collections;

public class ActorMoveRotationJump : MonoBehaviour
{
	public  ActorBase	actor;

	public	GameObject	movePosition;
	public	bool		bJumpMode;
	public	float		movespeed = 4f;

	public	float		delayTime;

	public	bool		bSuccessAction = true;

	private	bool		bActionStart;

	public	Vector3		rotate;
	public	int			num;

	void Start()
	{
		// Keeps the current x and z angles and replaces only the yaw with num degrees; rotate is
		// stored so ResetData can reapply the same facing.
		rotate = actor.transform.rotation.eulerAngles;
		rotate.y = num;

		actor.Rotate(rotate);
	}

	void ResetData()
	{
		actor.Rotate(rotate);
	}

	IEnumerator TimeCheck()
	{
		while (true)
		{
			if (bActionStart == true)
			{
				yield return new WaitForSeconds(delayTime);

				ActionPlay();

				bActionStart = false;
			}

			yield return null;
		}
	}

	public void StartSuccessAction()
	{
		if (bSuccessAction == true)
		{
			bActionStart = true;
		}

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	public void StartFailAction()
	{
		if (bSuccessAction == false)
		{
			bActionStart = true;
		}

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}


	void ActionStart()
	{
		Debug.Log("CbActionItem_ActorMove ActionStart");
		bActionStart = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void ActionPlay()
	{
		Debug.Log("CbActionItem_ActorMove ActionPlay");

		// bJumpMode chooses a jump over a plain move to the same point at movespeed.
		if (bJumpMode)
		{
			Debug.Log("jump");
			actor.JumpTo(movePosition.transform.position, movespeed);
		}
		else
		{
			actor.MoveTo(movePosition.transform.position, movespeed, null);
		}
	}
}
