/*
 * Moves the camera back and forth along movePoint, reversing at either end, and resets the ball at
 * each stop. MovingCamera picks the next index, and Moving tweens the position and the Y rotation
 * over 0.7 s. When the position tween ends, PositionReset puts the ball at the matching ballPoint,
 * re-enables game input, plays the reset sound and restarts the waiting message. StopMove sets
 * isMove to false, and nothing here sets it back.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MovementCamera_223C2 : MonoBehaviour
{
	public WaitingMessage waitingMessageObject;

	public Transform[] movePoint;

	public Transform[] ballPoint;

	public GameObject ball;

	public GameController_223C2 GameController;

	public GameObject ReSetSound;

	public GameObject guideAction;

	private int guideActionCount;

	private int nowPointCount;

	private bool directionRight;

	private bool isMove;

	public MovementCamera_223C2()
	{
		// Starts at -1, so the first MovingCamera step lands on point 0.
		nowPointCount = -1;
		directionRight = true;
		isMove = true;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void MovingCamera()
	{
		if (isMove && directionRight == true)
		{
			// At the last point the direction reverses and the index steps back one; with 3 points
			// the stops run 0,1,2,1,0,1,...
			if (nowPointCount + 1 >= movePoint.Length)
			{
				directionRight = false;
				nowPointCount--;
			}
			else
			{
				nowPointCount++;
			}
			Moving(nowPointCount);
		}
		else if (isMove && !directionRight)
		{
			if (nowPointCount - 1 < 0)
			{
				directionRight = true;
				nowPointCount++;
			}
			else
			{
				nowPointCount--;
			}
			Moving(nowPointCount);
		}
	}

	public virtual void Moving(int target)
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", movePoint[target].transform.position, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.7f, "oncomplete", "PositionReset", "oncompletetarget", gameObject));
		// The rotation tween has no oncomplete, so only the position tween triggers PositionReset.
		iTween.RotateTo(gameObject, iTween.Hash("y", movePoint[target].transform.eulerAngles.y, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.7f));
	}

	public virtual void PositionReset()
	{
		// The velocities are cleared before the move, so the ball does not carry motion from the
		// last throw.
		ball.transform.rigidbody.velocity = Vector3.zero;
		ball.transform.rigidbody.angularVelocity = Vector3.zero;
		// ballPoint uses the same index as movePoint, so it needs at least as many entries.
		ball.transform.position = ballPoint[nowPointCount].transform.position;
		EnableInput();
		ReSetSound.SetActive(true);
		waitingMessageObject.WaitingStart();
		// The guide is shown only at the first two stops.
		if (guideActionCount < 2)
		{
			guideAction.SetActive(true);
			guideActionCount++;
		}
	}

	public virtual void EnableInput()
	{
		GameController.EnableInput();
	}

	public virtual void StopMove()
	{
		isMove = false;
	}

	public virtual void Main()
	{
	}
}
