using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// An obstacle that slides left, optionally bobbing, and reports its first contact to the
/// controller.
/// </summary>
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
		oldYpos = (transform as Transform).position.y;
	}
	public virtual void  Update()
	{
		if (moveSwitch)
		{
			float a = (transform as Transform).position.x - speed * Time.deltaTime;
			Vector3 b = (transform as Transform).position;
			float f;
			b.x = f = a;
			Vector3 g;
			(transform as Transform).position = g = b;
			if ((transform as Transform).position.x <= -2.5f)
			{
				Destroy((transform as Transform).gameObject);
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
		string a = other.gameObject.name.ToString();
		if (a == "npc_carpet")
		{
			// The controller matches on this object's own name, and the collider is disabled so
			// each obstacle reports only once.
			GameController.ColliderFailAction((transform as Transform).gameObject.name.ToString());
			(transform as Transform).gameObject.GetComponent<SphereCollider>().enabled = false;
		}
		else if (a == "isSuccessCollider")
		{
			GameController.ColliderSuccessAction((transform as Transform).gameObject.name.ToString());
			(transform as Transform).gameObject.GetComponent<SphereCollider>().enabled = false;
		}
	}
	/// <summary>
	/// Bobs between y -1 and the starting y taken in Start at aniSpeed units per second; starting
	/// below -1 it flips to rising at once.
	/// </summary>
	public virtual void  SetUpDownAnimation()
	{
		float a;
		Vector3 b;
		float c;
		Vector3 f;
		if (!upDirection)
		{
			a = (transform as Transform).position.y - aniSpeed * Time.deltaTime;
			b = (transform as Transform).position;
			float i;
			b.y = i = a;
			Vector3 l;
			(transform as Transform).position = l = b;
			if ((transform as Transform).position.y <= -1f)
			{
				upDirection = true;
			}
		}
		else
		{
			c = (transform as Transform).position.y + aniSpeed * Time.deltaTime;
			f = (transform as Transform).position;
			float p;
			f.y = p = c;
			Vector3 r;
			(transform as Transform).position = r = f;
			if ((transform as Transform).position.y >= oldYpos)
			{
				upDirection = false;
			}
		}
	}
	public virtual void Main()
	{
	}
}
