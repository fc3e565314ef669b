/*
 * Moves a rock obstacle left along x once moveOn is called and destroys it past x -2.5, while its
 * core rises and falls in a single arc. Boom swaps the intact cube for the burst object;
 * RockCore_227C3 calls Boom on a carpet hit.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MoveRock_227C2 : MonoBehaviour
{
	public float speed;
	public GameObject core;
	public GameObject rockCube;
	public GameObject rockBoom;
	private bool moveSwitch;
	private float jumpHeight = 3f;
	private float jumpTime = 3.1f;
	public MoveRock_227C2()
	{
	}
	public virtual void  Start()
	{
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
	}
	public virtual void  moveOn()
	{
		moveSwitch = true;
		// Two chained tweens: up 3 units over 1.55 s easing out, then down 3 units starting 1.55 s
		// later easing in, so the core ends at its starting height.
		iTween.MoveBy(core, iTween.Hash("z", jumpHeight, "time", jumpTime / 2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(core, iTween.Hash("z", -jumpHeight, "time", jumpTime / 2, "delay", jumpTime / 2, "easeType", iTween.EaseType.easeInCubic));
	}
	public virtual void  moveOff()
	{
		moveSwitch = false;
	}
	public virtual void  Boom()
	{
		rockCube.SetActive(false);
		rockBoom.SetActive(true);
	}
	public virtual void Main()
	{
	}
}
