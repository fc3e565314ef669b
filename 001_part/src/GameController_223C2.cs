/*
 * Turns a mouse swipe into a ball throw. Update records the press position and time, and on
 * release it turns input off, measures the drag and calls ProcessThrow. ProcessThrow scales the
 * swipe by screen size, shifts the target object by it, fires the ball and activates the
 * next-stage object. Input stays off until EnableInput is called from outside; End turns it off
 * and stops the camera.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameController_223C2 : MonoBehaviour
{
	public UI_223C2 ui;

	public ball_223C2 ball;

	public MovementCamera_223C2 moveCamera;

	public TargetObject_223C2 targetObject;

	public GameObject naxtStage;

	private GameObject hitObject;

	private float startDragTime;

	private float totalDragTime;

	private Vector3 startPoint;

	private Vector3 endPoint;

	private bool enableInput;

	public GameController_223C2()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (enableInput && Input.GetMouseButtonDown(0))
		{
			startDragTime = Time.time;
			// z is fixed at 1, and only x and y feed the swipe.
			startPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1f);
		}
		if (enableInput && Input.GetMouseButtonUp(0))
		{
			// Input is switched off before the throw, so later releases are ignored until
			// EnableInput runs again.
			DisableInput();
			endPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1f);
			totalDragTime = Time.time - startDragTime;
			startDragTime = 0f;
			ProcessThrow();
		}
	}

	public virtual void ProcessThrow()
	{
		// The swipe becomes a fraction of the screen, e.g. a 200-pixel upward drag on a
		// 1000-pixel-tall screen gives swipeY 0.2.
		float swipeX = (endPoint.x - startPoint.x) / (float)Screen.width;
		float swipeY = (endPoint.y - startPoint.y) / (float)Screen.height;
		// Faster drags give a larger vertical value, and the three checks stack: a drag under 0.1
		// s multiplies swipeY by 1.1 three times, about 1.331.
		if (totalDragTime < 0.3f)
		{
			swipeY *= 1.1f;
		}
		if (totalDragTime < 0.2f)
		{
			swipeY *= 1.1f;
		}
		if (totalDragTime < 0.1f)
		{
			swipeY *= 1.1f;
		}
		// A downward or purely sideways swipe, or a drag longer than one second, is replaced by a
		// fixed -3.
		if (swipeY <= 0f || totalDragTime > 1f)
		{
			swipeY = -3f;
		}
		// TargetObject_223C2 applies y to height and x to depth.
		targetObject.SetPosition(new Vector3(swipeX, swipeY, 1));
		ball.throwBall();
		naxtStage.SetActive(true);
		totalDragTime = 0f;
	}

	public virtual void EnableInput()
	{
		enableInput = true;
	}

	public virtual void DisableInput()
	{
		enableInput = false;
	}

	public virtual void End()
	{
		enableInput = false;
		moveCamera.StopMove();
	}

	public virtual void Main()
	{
	}
}
