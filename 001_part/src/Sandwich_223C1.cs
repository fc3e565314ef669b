using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// This is the sandwich version of the ice cream question, but it has no top layer to activate.
/// </summary>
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

	/// <summary>
	/// Levels other than 2 and 3 return early and show nothing.
	/// </summary>
	public virtual void CreateQuestion(int level)
	{
		goodQuestion = Shuffle(3);
		switch (level)
		{
		case 2:
			break;
		case 3:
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

	public virtual int GetGoodQuestion(int i)
	{
		return goodQuestion[i];
	}

	public virtual void ReSetDemoSandwith()
	{
		bool flag = true;
		GameObject[] array = demo01;
		int length = array.Length;
		int i = default(int);
		for (i = 0; i < length; i++)
		{
			GameObject gameObject = array[i];
			if (gameObject.gameObject.activeSelf == flag)
			{
				gameObject.gameObject.SetActive(false);
			}
		}
		GameObject[] array2 = demo02;
		int length2 = array2.Length;
		int i2 = default(int);
		for (i2 = 0; i2 < length2; i2++)
		{
			GameObject gameObject2 = array2[i2];
			if (gameObject2.gameObject.activeSelf == flag)
			{
				gameObject2.gameObject.SetActive(false);
			}
		}
		GameObject[] array3 = demo03;
		int length3 = array3.Length;
		int i3 = default(int);
		for (i3 = 0; i3 < length3; i3++)
		{
			GameObject gameObject3 = array3[i3];
			if (gameObject3.gameObject.activeSelf == flag)
			{
				gameObject3.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Same ordering logic as IceCream_223C1.Shuffle. A value drawn for index i is at most i.
	/// </summary>
	public virtual int[] Shuffle(int size)
	{
		int[] array = new int[size];
		int num = default(int);
		num = default(int);
		int num2 = default(int);
		num2 = default(int);
		int num3 = default(int);
		num3 = default(int);
		num3 = 0;
		while (num3 < size)
		{
			array[num3] = num3;
			num3++;
		}
		num3 = 0;
		while (num3 < array.Length)
		{
			num = UnityEngine.Random.Range(0, num3 + 1);
			num2 = array[num];
			array[num] = array[num3];
			array[num3] = num2;
			num3++;
		}
		return array;
	}

	public virtual void Main()
	{
	}
}
