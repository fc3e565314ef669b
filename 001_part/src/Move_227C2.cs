/*
 * Drives an obstacle that drifts left once moveOn is called and is destroyed past x -2.5, with
 * optional vertical bobbing. On trigger contact with npc_carpet or isSuccessCollider, it reports
 * its own object name to GameController_227C2, whose handlers match names such as upstream(Clone).
 * It then disables its SphereCollider so later contacts are not reported again.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Move_227C2 : MonoBehaviour
{
	public GameController_227C2 GameController;
	public float speed;
	public float aniSpeed;
	public bool setUpDownAnimation;
	private bool moveSwitch;
	private float oldYpos;
	private bool upDirection;
	public Move_227C2()
	{
		aniSpeed = 0.75f;
	}
	public virtual void  Start()
	{
		// The top of the bob range is the height the object starts at.
		oldYpos = transform.position.y;
	}
	public virtual void  Update()
	{
		if (moveSwitch)
		{
			float newX = transform.position.x - speed * Time.deltaTime;
			Vector3 pos = transform.position;
			pos.x = newX;
			transform.position = pos;
			if (transform.position.x <= -2.5f)
			{
				Destroy(transform.gameObject);
			}
		}
		if (setUpDownAnimation)
		{
			SetUpDownAnimation();
		}
	}
	public virtual void  moveOn()
	{
		moveSwitch = true;
	}
	public virtual void  moveOff()
	{
		moveSwitch = false;
	}
	public virtual void  OnTriggerEnter(Collider other)
	{
		string otherName = other.gameObject.name.ToString();
		if (otherName == "npc_carpet")
		{
			GameController.ColliderFailAction(transform.gameObject.name.ToString());
			transform.gameObject.GetComponent<SphereCollider>().enabled = false;
		}
		else if (otherName == "isSuccessCollider")
		{
			GameController.ColliderSuccessAction(transform.gameObject.name.ToString());
			transform.gameObject.GetComponent<SphereCollider>().enabled = false;
		}
	}
	public virtual void  SetUpDownAnimation()
	{
		float loweredY;
		Vector3 downPos;
		float raisedY;
		Vector3 upPos;
		// Bobs between the start height and y -1 at aniSpeed units per second. Starting at 0.5
		// with the default 0.75, the descent and the climb each take 2 s.
		if (!upDirection)
		{
			loweredY = transform.position.y - aniSpeed * Time.deltaTime;
			downPos = transform.position;
			downPos.y = loweredY;
			transform.position = downPos;
			if (transform.position.y <= -1f)
			{
				upDirection = true;
			}
		}
		else
		{
			raisedY = transform.position.y + aniSpeed * Time.deltaTime;
			upPos = transform.position;
			upPos.y = raisedY;
			transform.position = upPos;
			if (transform.position.y >= oldYpos)
			{
				upDirection = false;
			}
		}
	}
	public virtual void Main()
	{
	}
}
