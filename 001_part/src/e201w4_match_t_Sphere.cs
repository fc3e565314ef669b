/*
 * Component with no behaviour that only carries a number, myNumber, set in the Inspector.
 */
#pragma warning disable 108, 114, 219, 618
using System;
using UnityEngine;
using Boo.Lang.Runtime;



[Serializable]
public class e201w4_match_t_Sphere : MonoBehaviour
{
	public int myNumber = 0;

	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
