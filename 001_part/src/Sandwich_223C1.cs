/*
 * Sets up a sandwich question in the same way as the ice-cream one. CreateQuestion shuffles 0..2
 * into goodQuestion and activates one demo item per layer, chosen by that order. GetGoodQuestion
 * and GetPosition expose the chosen variants and the placement points. ReSetDemoSandwith hides
 * every demo item again.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Sandwich_223C1 : MonoBehaviour
{
	public GameObject bread;

	public GameObject[] demo01;

	public GameObject[] demo02;

	public GameObject[] demo03;

	public Transform[] position;

	public GameObject makeSandwich;

	public GameObject[] saveSandwich;

	private int step;

	private int[] goodQuestion;

	public Sandwich_223C1()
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
		goodQuestion = Shuffle(3);
		// Level 3 shows the third layer and then the shared two; level 2 shows only the two; any
		// other level returns with the order stored but nothing shown.
		switch (level)
		{
		case 2:
			break;
		case 3:
			// goodQuestion[2] picks the demo03 variant.
			demo03[goodQuestion[2]].SetActive(true);
			break;
		default:
			return;
		}
		demo02[goodQuestion[1]].SetActive(true);
		demo01[goodQuestion[0]].SetActive(true);
	}

	public virtual Vector3 GetPosition(int i)
	{
		return position[i].transform.position;
	}

	/// <summary>
	/// Returns 0 for every layer until CreateQuestion has run, because goodQuestion starts
	/// zero-filled.
	/// </summary>
	public virtual int GetGoodQuestion(int i)
	{
		return goodQuestion[i];
	}

	public virtual void ReSetDemoSandwith()
	{
		GameObject[] demos = demo01;
		int length = demos.Length;
		int i = default(int);
		for (i = 0; i < length; i++)
		{
			GameObject demo = demos[i];
			// Only active demo items are switched off.
			if (demo.gameObject.activeSelf)
			{
				demo.gameObject.SetActive(false);
			}
		}
		GameObject[] demos2 = demo02;
		int length2 = demos2.Length;
		int i2 = default(int);
		for (i2 = 0; i2 < length2; i2++)
		{
			GameObject demo2 = demos2[i2];
			if (demo2.gameObject.activeSelf)
			{
				demo2.gameObject.SetActive(false);
			}
		}
		GameObject[] demos3 = demo03;
		int length3 = demos3.Length;
		int i3 = default(int);
		for (i3 = 0; i3 < length3; i3++)
		{
			GameObject demo3 = demos3[i3];
			if (demo3.gameObject.activeSelf)
			{
				demo3.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same ordering logic as IceCream_223C1.Shuffle. A value drawn for index i is at most i.
	/// </summary>
	public virtual int[] Shuffle(int size)
	{
		int[] order = new int[size];
		int j = default(int);
		j = default(int);
		int temp = default(int);
		temp = default(int);
		int i = default(int);
		i = default(int);
		i = 0;
		while (i < size)
		{
			order[i] = i;
			i++;
		}
		i = 0;
		while (i < order.Length)
		{
			// Example for size 3 with draws 0, 1, 0: the first two swaps leave {0,1,2} unchanged,
			// and the last one gives {2,1,0}.
			j = UnityEngine.Random.Range(0, i + 1);
			temp = order[j];
			order[j] = order[i];
			order[i] = temp;
			i++;
		}
		return order;
	}

	public virtual void Main()
	{
	}
}
