/*
 * Places the finished sandwich on the dishes. Start finds the sandwich by name, shrinks it to 0.4,
 * hides the demo top bread if present and calls Setting. Setting makes five hidden copies at
 * dishPoint[1] to dishPoint[5], each with a random Y rotation, then parents the original under
 * bennyHandParent at dishPoint[0]. ShowSandwach reveals the copies, and DestroyFood removes the
 * original and the copies.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SetFood_223C1_Scene : MonoBehaviour
{
	public Transform[] dishPoint;

	public Transform bennyHandParent;

	private GameObject baseSandwich;

	private GameObject sandwich;

	/// <summary>
	/// Slot 0 stays empty and the copies fill 1 to 5 to match the dishPoint indices, so dishPoint
	/// needs at least six entries.
	/// </summary>
	private GameObject[] tmpSandwich;

	public SetFood_223C1_Scene()
	{
		tmpSandwich = new GameObject[6];
	}

	public virtual void Start()
	{
		// A scene object named MakeSandwichWithSave must exist, because the result is used
		// directly on the next line.
		sandwich = GameObject.Find("MakeSandwichWithSave");
		sandwich.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		GameObject breadUp = GameObject.Find("BreadUP");
		GameObject breadUpDemo = GameObject.Find("BreadUPdemo");
		if (breadUpDemo != null)
		{
			breadUpDemo.SetActive(false);
		}
		Setting();
	}

	public virtual void Update()
	{
	}

	public virtual void Setting()
	{
		int i = 1;
		i = 1;
		while (i < tmpSandwich.Length)
		{
			// The copies are made after the 0.4 scale is applied, so they share it, and before the
			// original is reparented.
			tmpSandwich[i] = UnityEngine.Object.Instantiate(sandwich, dishPoint[i].transform.position, sandwich.transform.rotation) as GameObject;
			// The integer range gives 0 to 364, and only the Y Euler angle is replaced.
			int angleY = UnityEngine.Random.Range(0, 365);
			Quaternion rotation = tmpSandwich[i].transform.rotation;
			Vector3 eulerAngles = rotation.eulerAngles;
			eulerAngles.y = angleY;
			rotation.eulerAngles = eulerAngles;
			tmpSandwich[i].transform.rotation = rotation;
			tmpSandwich[i].SetActive(false);
			i++;
		}
		sandwich.transform.parent = bennyHandParent;
		// The local rotation is zeroed after parenting so the sandwich lines up with its parent;
		// its world position is then set to dish 0.
		Vector3 noRotation = new Vector3(0, 0, 0);
		Quaternion localRotation = sandwich.transform.localRotation;
		localRotation.eulerAngles = noRotation;
		sandwich.transform.localRotation = localRotation;
		sandwich.transform.position = dishPoint[0].position;
	}

	public virtual void DestroyFood()
	{
		UnityEngine.Object.Destroy(sandwich.gameObject);
		GameObject[] copies = tmpSandwich;
		int length = copies.Length;
		int i = default(int);
		for (i = 0; i < length; i++)
		{
			GameObject copy = copies[i];
			// Slot 0 is never filled and stays null, so it is skipped.
			if (copy != null)
			{
				UnityEngine.Object.Destroy(copy.gameObject);
			}
		}
	}

	public virtual void ShowSandwach()
	{
		int i = 1;
		i = 1;
		while (i < tmpSandwich.Length)
		{
			// Setting must have run first, since it fills slots 1 to 5.
			tmpSandwich[i].SetActive(true);
			i++;
		}
	}

	public virtual void Main()
	{
	}
}
