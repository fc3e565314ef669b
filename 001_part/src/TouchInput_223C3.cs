/*
 * Lets the player drag moveTargetObject vertically while input is enabled. On press it records the
 * object's screen depth and the offset between the object and the pointer's world point at that
 * depth, so the object keeps its grab point instead of snapping to the pointer. Each drag frame
 * places it at x = -46, z = 0 and the pointer's y plus that offset, clamped to -26..8. Press stops
 * the waiting message and release starts it.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchInput_223C3 : MonoBehaviour
{
	public WaitingMessage waitingMessageObject;

	public GameObject moveTargetObject;

	public float speed = 30;

	public Camera targetCamera;

	public Ray ray;

	private float targetYpos = -8f;
	private bool gotoYposComplete;

	private bool enableInput;

	private bool onMouseDrag;
	private Vector3 targetScreenPos;

	private Vector3 targetOffset;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if ( enableInput )	InputListener();
	}

	public virtual void InputListener ()
	{
		if (Input.GetMouseButtonDown(0))	{
			onMouseDrag = true;

			waitingMessageObject.WaitingStop();

			ray = targetCamera.ScreenPointToRay(Input.mousePosition);

			targetScreenPos = targetCamera.WorldToScreenPoint(moveTargetObject.gameObject.transform.position);
			targetOffset = moveTargetObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
		}

		if (Input.GetMouseButtonUp(0))	{
			onMouseDrag = false;

			gotoYposComplete = false;

			waitingMessageObject.WaitingStart();
		}

		if ( onMouseDrag )	{
			var curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z); 
			var curPos = targetCamera.ScreenToWorldPoint(curScreenPos) + targetOffset;

			moveTargetObject.gameObject.transform.position = new Vector3(-46, curPos.y, 0);

			if ( moveTargetObject.gameObject.transform.position.y > 8 )	moveTargetObject.gameObject.transform.position = new Vector3(moveTargetObject.gameObject.transform.position.x, 8, moveTargetObject.gameObject.transform.position.z);
			if ( moveTargetObject.gameObject.transform.position.y < -26 )	moveTargetObject.gameObject.transform.position = new Vector3(moveTargetObject.gameObject.transform.position.x, -26, moveTargetObject.gameObject.transform.position.z);
		}
	}

	public virtual void EnableInput ()
	{
		enableInput = true;
	}

	public virtual void ReEnableInput ()
	{
		// Resumes a drag without a new press, re-measuring the offset from the current pointer so
		// the object does not jump after a knockback moved it.
		onMouseDrag = true;

		enableInput = true;
		
		ray = targetCamera.ScreenPointToRay(Input.mousePosition);
		
		targetScreenPos = targetCamera.WorldToScreenPoint(moveTargetObject.gameObject.transform.position);
		targetOffset = moveTargetObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
	}

	public virtual void DisableInput ()
	{
		// Clearing onMouseDrag ends any drag in progress, so dragging resumes only on a new press
		// or ReEnableInput.
		onMouseDrag = false;

		enableInput = false;
	}
}
