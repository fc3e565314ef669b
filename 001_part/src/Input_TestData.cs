/*
 * When enabled, and only if a PlayerPrefs entry named episodeName already exists, overwrites it
 * with a packed integer: chapter1 in thousands, chapter2 in hundreds and chapter3 in tens. For
 * example, 2, 1 and 3 give 2130, and values that are not positive add nothing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Input_TestData : MonoBehaviour
{
	public string episodeName;

	public int chapter1;

	public int chapter2;

	public int chapter3;

	public Input_TestData()
	{
	}

	public virtual void OnEnable()
	{
		if (PlayerPrefs.HasKey(episodeName))
		{
			int total = 0;
			if (chapter1 > 0)
			{
				chapter1 *= 1000;
				total += chapter1;
			}
			if (chapter2 > 0)
			{
				chapter2 *= 100;
				total += chapter2;
			}
			if (chapter3 > 0)
			{
				chapter3 *= 10;
				total += chapter3;
			}
			PlayerPrefs.SetInt(episodeName, total);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
