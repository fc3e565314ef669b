/*
 * Spawns a copy of the meteorite object at a random height with a random rotation and a random
 * uniform size; nothing in this class calls CreateMeteorite, so spawning happens only when
 * something else invokes it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CreateMeteorite_223C3 : MonoBehaviour
{
	public GameObject meteorite;

	public float minY;

	public float maxY;

	public CreateMeteorite_223C3()
	{
		minY = -25f;
		maxY = 8f;
	}

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void CreateMeteorite()
	{
		// x is fixed at 30 and z at 0, while y is drawn from minY to maxY (-25 to 8 by default);
		// each Euler angle uses the integer Random.Range, which excludes its upper bound, so
		// angles run 0 to 358.
		GameObject meteor = UnityEngine.Object.Instantiate(meteorite, new Vector3(30, UnityEngine.Random.Range(minY, maxY), 0), Quaternion.Euler(new Vector3(UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359), UnityEngine.Random.Range(0, 359)))) as GameObject;
		meteor.SetActive(true);
		// One factor for all three axes keeps the meteorite's proportions.
		float scale = UnityEngine.Random.Range(4f, 6f);
		meteor.transform.localScale = new Vector3(scale, scale, scale);
	}

	public virtual void Main()
	{
	}
}
