/*
 * Sets up an ice-cream question and clears it again. CreateQuestion draws a random order of 0..2
 * with Shuffle and stores it in goodQuestion. For level 2 or 3 it activates one demo scoop per
 * layer, chosen by that order, then shows the corn. GetGoodQuestion and GetPosition let other code
 * read the chosen variant for each layer and the placement points. ReSetDemoIceCream destroys
 * everything parented to the corn and hides every demo scoop.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class IceCream_223C1 : MonoBehaviour
{
	public GameObject corn;

	public GameObject[] demo01;

	public GameObject[] demo02;

	public GameObject[] demo03;

	public Transform[] position;

	/// <summary>
	/// Index k holds the chosen variant for layer k+1; the array reads as all zeros until
	/// CreateQuestion runs.
	/// </summary>
	private int[] goodQuestion;

	public IceCream_223C1()
	{
		goodQuestion = new int[3];
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void CreateQuestion(int level)
	{
		// Because Shuffle returns a permutation, the layers get different variant indices, e.g.
		// {2,0,1} shows demo01[2], demo02[0] and demo03[1].
		goodQuestion = Shuffle(3);
		// Level 3 shows three scoops and level 2 shows two; any other level shows no scoop but
		// still shows the corn.
		switch (level)
		{
		case 2:
		case 3:
			if (level == 3)
			{
				demo03[goodQuestion[2]].SetActive(true);
			}
			demo02[goodQuestion[1]].SetActive(true);
			demo01[goodQuestion[0]].SetActive(true);
			break;
		}
		corn.SetActive(true);
	}

	public virtual Vector3 GetPosition(int i)
	{
		// i must be a valid index into position.
		return position[i].transform.position;
	}

	public virtual int GetGoodQuestion(int i)
	{
		return goodQuestion[i];
	}

	public virtual void ReSetDemoIceCream()
	{
		// Each child of the corn is destroyed; Destroy takes effect after the current frame, so
		// removing children does not disturb this enumeration.
		if (corn.transform.childCount > 0)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(corn.transform);
			while (enumerator.MoveNext())
			{
				object child = enumerator.Current;
				// The enumerator yields plain objects, so any item that is not a Transform is
				// coerced before the cast below.
				if (!(child is Transform))
				{
					child = RuntimeServices.Coerce(child, typeof(Transform));
				}
				Transform childTransform = (Transform)child;
				UnityEngine.Object.Destroy(childTransform.gameObject);
				UnityRuntimeServices.Update(enumerator, childTransform);
			}
		}
		// Only active scoops are switched off; each demo array is walked in full.
		GameObject[] scoops1 = demo01;
		int length = scoops1.Length;
		int i = default(int);
		for (i = 0; i < length; i++)
		{
			GameObject scoop1 = scoops1[i];
			if (scoop1.gameObject.activeSelf)
			{
				scoop1.gameObject.SetActive(false);
			}
		}
		GameObject[] scoops2 = demo02;
		int length2 = scoops2.Length;
		int i2 = default(int);
		for (i2 = 0; i2 < length2; i2++)
		{
			GameObject scoop2 = scoops2[i2];
			if (scoop2.gameObject.activeSelf)
			{
				scoop2.gameObject.SetActive(false);
			}
		}
		GameObject[] scoops3 = demo03;
		int length3 = scoops3.Length;
		int i3 = default(int);
		for (i3 = 0; i3 < length3; i3++)
		{
			GameObject scoop3 = scoops3[i3];
			if (scoop3.gameObject.activeSelf)
			{
				scoop3.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Returns 0..size-1 in random order. The integer Random.Range excludes its upper bound, so the
	/// bound is one past the current index, and the swap index may equal the current index.
	/// </summary>
	public virtual int[] Shuffle(int size)
	{
		int[] order = new int[size];
		int swapIndex = default(int);
		swapIndex = default(int);
		int temp = default(int);
		temp = default(int);
		int i = default(int);
		i = default(int);
		i = 0;
		while (i < size)
		{
			// The identity order is filled first, so each value from 0 to size-1 appears exactly
			// once before swapping.
			order[i] = i;
			i++;
		}
		i = 0;
		while (i < order.Length)
		{
			// Example for size 3 with draws 0, 0, 1: {0,1,2} stays {0,1,2}, becomes {1,0,2}, then
			// {1,2,0}.
			swapIndex = UnityEngine.Random.Range(0, i + 1);
			temp = order[swapIndex];
			order[swapIndex] = order[i];
			order[i] = temp;
			i++;
		}
		return order;
	}

	public virtual void Main()
	{
	}
}
