/*
 * Shakes this object briefly when an object named basketball_223 collides with it. Start stores
 * the starting position, and Shake queues two small random nudges, each followed by a tween back
 * to that position.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ShakeFeedback_223C2 : MonoBehaviour
{
	private Vector3 basePosition;

	public ShakeFeedback_223C2()
	{
	}

	public virtual void Start()
	{
		basePosition = transform.position;
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "basketball_223")
		{
			Shake();
		}
	}

	public virtual void Shake()
	{
		// Four tweens are chained by delays of 0, 0.1, 0.2 and 0.3 s, each lasting 0.1 s, so a
		// shake takes 0.4 s; each nudge moves up to 0.01 on x and y.
		iTween.MoveBy(gameObject, iTween.Hash("x", UnityEngine.Random.Range(-0.01f, 0.01f), "y", UnityEngine.Random.Range(-0.01f, 0.01f), "easeType", iTween.EaseType.linear, "delay", 0f, "time", 0.1f, "local", true));
		iTween.MoveTo(gameObject, iTween.Hash("position", basePosition, "easeType", iTween.EaseType.linear, "delay", 0.1f, "time", 0.1f, "local", true));
		iTween.MoveBy(gameObject, iTween.Hash("x", UnityEngine.Random.Range(-0.01f, 0.01f), "y", UnityEngine.Random.Range(-0.01f, 0.01f), "easeType", iTween.EaseType.linear, "delay", 0.2f, "time", 0.1f, "local", true));
		iTween.MoveTo(gameObject, iTween.Hash("position", basePosition, "easeType", iTween.EaseType.linear, "delay", 0.3f, "time", 0.1f, "local", true));
	}

	public virtual void Main()
	{
	}
}
