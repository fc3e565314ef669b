/*
 * Runs an intro animation and some character tweens. Action scales the blackboard to 0.4 over 0.75
 * s. When that finishes, PositionSet activates every ball and movement object, sends each a Go
 * message and shows the count-action scene. nextMoveRing moves the ring effect to the next
 * ringMovePoint on each call. The Up and Down pairs raise or lower two character objects.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UiController_223C2 : MonoBehaviour
{
	public GameObject[] ball;

	public GameObject[] uiMovementObject;

	public GameObject blackBoard;

	public GameObject countActionScene;

	public GameObject ringEffect;

	public Transform[] ringMovePoint;

	public GameObject daisy;

	public GameObject benny;

	private int iter;

	public UiController_223C2()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Action()
	{
		// iTween calls PositionSet by name on this object when the scale tween ends.
		iTween.ScaleTo(blackBoard, iTween.Hash("scale", new Vector3(0.4f, 0.4f, 0.4f), "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.75f, "oncomplete", "PositionSet", "oncompletetarget", gameObject));
	}

	public virtual void PositionSet()
	{
		GameObject[] balls = ball;
		int ballCount = balls.Length;
		int i = default(int);
		for (i = 0; i < ballCount; i++)
		{
			GameObject ballObject = balls[i];
			// Each object is activated before the message, because SendMessage is not sent to
			// inactive objects.
			if (ballObject.activeSelf != true)
			{
				ballObject.SetActive(true);
			}
			ballObject.SendMessage("Go");
		}
		GameObject[] movers = uiMovementObject;
		int moverCount = movers.Length;
		int j = default(int);
		for (j = 0; j < moverCount; j++)
		{
			GameObject mover = movers[j];
			if (mover.activeSelf != true)
			{
				mover.SetActive(true);
			}
			mover.SendMessage("Go");
		}
		countActionScene.SetActive(true);
	}

	public virtual void nextMoveRing()
	{
		// iter advances by one on each call and is not reset here, so the ring visits the points
		// in order and ringMovePoint needs one entry per call.
		iTween.MoveTo(ringEffect, iTween.Hash("position", ringMovePoint[iter++].position, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.5f));
	}

	public virtual void UpDaisy()
	{
		// The moves are relative, so a matching Up and Down pair returns to the start: daisy by 1,
		// benny by 0.7.
		iTween.MoveBy(daisy, iTween.Hash("y", 1, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.5f, "local", true));
	}

	public virtual void DownDaisy()
	{
		iTween.MoveBy(daisy, iTween.Hash("y", -1, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.5f, "local", true));
	}

	public virtual void UpBenny()
	{
		iTween.MoveBy(benny, iTween.Hash("y", 0.7f, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.5f, "local", true));
	}

	public virtual void DownBenny()
	{
		iTween.MoveBy(benny, iTween.Hash("y", -0.7f, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.5f, "local", true));
	}

	public virtual void Main()
	{
	}
}
