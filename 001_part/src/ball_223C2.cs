/*
 * Throws the ball toward the target and reports the outcome. throwBall pushes the ball along the
 * direction to targetObject with force power. Entering the isSuccessGoal trigger counts a success,
 * and touching floorCollider before that counts a fail.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ball_223C2 : MonoBehaviour
{
	public WaitingMessage waitingMessageObject;

	public int power;

	public Transform targetObject;

	public UI_223C2 ui;

	public GameObject ballPlySound;

	private bool isSuccessThrow;

	private bool isThrowMode;

	private bool tutorialMode;

	public ball_223C2()
	{
		power = 300;
		// The first goal only clears tutorialMode and is not reported to the UI.
		tutorialMode = true;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void throwBall()
	{
		waitingMessageObject.WaitingStop();
		ballPlySound.SetActive(true);
		Vector3 direction = (targetObject.position - transform.position).normalized;
		// The direction is normalized, so the force always has magnitude power (300 by default),
		// however far away the target is.
		transform.rigidbody.AddForce(direction * power);
		isSuccessThrow = false;
		isThrowMode = true;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "isSuccessGoal")
		{
			isSuccessThrow = true;
			if (!tutorialMode)
			{
				ui.SuccessShot();
			}
			else
			{
				tutorialMode = false;
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// A fail is reported at most once per throw because isThrowMode is cleared; a floor hit
		// after a goal is not a fail.
		if (collision.gameObject.name == "floorCollider" && isThrowMode && !isSuccessThrow)
		{
			ui.FailShot();
			isSuccessThrow = false;
			isThrowMode = false;
		}
	}

	public virtual void Main()
	{
	}
}
