/*
 * Reports collisions of a rock's core to GameController_227C2 under its own object name, which the
 * controller matches against rockCore. A carpet hit counts as a failure and bursts the parent
 * MoveRock_227C2. Reaching the success collider counts as a pass. Both cases disable the
 * SphereCollider so it reports once, and turn off soundCreate.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class RockCore_227C3 : MonoBehaviour
{
	public GameController_227C2 GameController;
	public float speed;
	public GameObject parentObject;
	public GameObject rockCube;
	public GameObject rockBoom;
	public GameObject soundCreate;
	private bool moveSwitch;
	private float jumpHeight = 1.85f;
	private float jumpTime = 3f;
	public RockCore_227C3()
	{
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
	}
	public virtual void  OnTriggerEnter(Collider other)
	{
		string hitName = other.gameObject.name.ToString();
		if (hitName == "npc_carpet")
		{
			GameController.ColliderFailAction(transform.gameObject.name.ToString());
			transform.gameObject.GetComponent<SphereCollider>().enabled = false;
			parentObject.gameObject.GetComponent<MoveRock_227C2>().Boom();
			soundCreate.SetActive(false);
		}
		else if (hitName == "isSuccessCollider")
		{
			GameController.ColliderSuccessAction(transform.gameObject.name.ToString());
			transform.gameObject.GetComponent<SphereCollider>().enabled = false;
			soundCreate.SetActive(false);
		}
	}
	public virtual void Main()
	{
	}
}
