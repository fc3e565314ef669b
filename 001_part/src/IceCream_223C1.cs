using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Holds the ice cream demo scoops for levels 2 and 3. The demo arrays are indexed by the shuffled
/// values 0..2, so each needs at least three entries.
/// </summary>
[Serializable]
public class IceCream_223C1 : MonoBehaviour
{
	public GameObject corn;

	public GameObject[] demo01;

	public GameObject[] demo02;

	public GameObject[] demo03;

	public Transform[] position;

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

	/// <summary>
	/// Level 2 shows two demo layers and level 3 shows three. Any other level shows no demo, but
	/// the cone is still activated.
	/// </summary>
	public virtual void CreateQuestion(int level)
	{
		// Each call replaces the expected order, so GetGoodQuestion must be read after this call.
		goodQuestion = Shuffle(3);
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
		return position[i].transform.position;
	}

	public virtual int GetGoodQuestion(int i)
	{
		return goodQuestion[i];
	}

	/// <summary>
	/// Destroys every child of the cone, then hides every demo scoop, so the next question starts
	/// empty.
	/// </summary>
	public virtual void ReSetDemoIceCream()
	{
		bool flag = true;
		if (corn.transform.childCount > 0)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(corn.transform);
			while (enumerator.MoveNext())
			{
				object obj = enumerator.Current;
				if (!(obj is Transform))
				{
					obj = RuntimeServices.Coerce(obj, typeof(Transform));
				}
				Transform transform = (Transform)obj;
				UnityEngine.Object.Destroy(transform.gameObject);
				UnityRuntimeServices.Update(enumerator, transform);
			}
		}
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
	/// Returns 0..size-1 in random order. The integer Random.Range excludes its upper bound, so the
	/// bound is one past the current index, and the swap index may equal the current index.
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
