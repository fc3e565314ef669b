/*
 * Holds per-treasure data for other components: a camera number, a letter set in the Inspector,
 * and a success flag that Set_Success turns on and nothing here turns off.
 */
#pragma warning disable 108, 114, 219, 618
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class e201w4_match_Treasure : MonoBehaviour
{
	private bool onSuccess;

	public int myCamera_Number;

	public string myAlphabet;

	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual bool Get_Success()
	{
		return onSuccess;
	}
	public virtual void Set_Success()
	{
		onSuccess = true;
	}
	public virtual void Set_myCamera_Number(int i)
	{
		myCamera_Number = i;
	}
	public virtual int Get_myCamera_Number()
	{
		return myCamera_Number;
	}
	public virtual void Main()
	{
	}
}
