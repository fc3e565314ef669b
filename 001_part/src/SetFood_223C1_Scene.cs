using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Places copies of the saved sandwich on the dishes and moves the original to dish 0 under the
/// hand.
/// </summary>
[Serializable]
public class SetFood_223C1_Scene : MonoBehaviour
{
	public Transform[] dishPoint;

	public Transform bennyHandParent;

	private GameObject baseSandwich;

	private GameObject sandwich;

	private GameObject[] tmpSandwich;

	public SetFood_223C1_Scene()
	{
		// Slot 0 stays empty because dishPoint[0] is used by the original sandwich. dishPoint
		// needs at least six entries.
		tmpSandwich = new GameObject[6];
	}

	public virtual void Start()
	{
		sandwich = GameObject.Find("MakeSandwichWithSave");
		sandwich.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		GameObject gameObject = GameObject.Find("BreadUP");
		GameObject gameObject2 = GameObject.Find("BreadUPdemo");
		if (gameObject2 != null)
		{
			gameObject2.SetActive(false);
		}
		Setting();
	}

	public virtual void Update()
	{
	}

	public virtual void Setting()
	{
		int num = 1;
		num = 1;
		while (num < tmpSandwich.Length)
		{
			tmpSandwich[num] = UnityEngine.Object.Instantiate(sandwich, dishPoint[num].transform.position, sandwich.transform.rotation) as GameObject;
			// The integer overload gives 0..364 degrees, and values above 359 wrap to the same
			// angles.
			int num2 = UnityEngine.Random.Range(0, 365);
			Quaternion rotation = tmpSandwich[num].transform.rotation;
			Vector3 eulerAngles = rotation.eulerAngles;
			eulerAngles.y = num2;
			rotation.eulerAngles = eulerAngles;
			tmpSandwich[num].transform.rotation = rotation;
			tmpSandwich[num].SetActive(false);
			num++;
		}
		// The copies are made before reparenting, so they keep the world scale of 0.4 set in
		// Start.
		sandwich.transform.parent = bennyHandParent;
		Vector3 vector2 = new Vector3(0, 0, 0);
		Quaternion localRotation = sandwich.transform.localRotation;
		localRotation.eulerAngles = vector2;
		sandwich.transform.localRotation = localRotation;
		sandwich.transform.position = dishPoint[0].position;
	}

	/// <summary>
	/// This skips slot 0 and any slots never filled, which are null.
	/// </summary>
	public virtual void DestroyFood()
	{
		UnityEngine.Object.Destroy(sandwich.gameObject);
		GameObject[] array = tmpSandwich;
		int length = array.Length;
		int i = default(int);
		for (i = 0; i < length; i++)
		{
			GameObject gameObject = array[i];
			if (gameObject != null)
			{
				UnityEngine.Object.Destroy(gameObject.gameObject);
			}
		}
	}

	public virtual void ShowSandwach()
	{
		int num = 1;
		num = 1;
		while (num < tmpSandwich.Length)
		{
			tmpSandwich[num].SetActive(true);
			num++;
		}
	}

	public virtual void Main()
	{
	}
}
