/*
 * Keeps the frame picks and photo picks on an object that survives scene loads, so later scenes
 * can find it by name and read them.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook;

public class EP225_C3_1_SaveFrameNumber : MonoBehaviour
{
	List<int> nFrameNum_Array = new List<int>();
	List<int> nPotoNum_Array = new List<int>();
	
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}
	
	public void SaveFrameNumArray(List<int> list)
	{
		// Replaces the stored picks with a copy of the given list.
		nFrameNum_Array = new List<int>(list);
	}
	
	public List<int> GetFrameNumArray()
	{
		return nFrameNum_Array;
	}
	
	public void SavePotoNumArray(List<int> list)
	{
		// Appends rather than replaces, so each save adds to earlier photo picks.
		nPotoNum_Array.AddRange(list);
	}
	
	public List<int> GetPotoNumArray()
	{
		return nPotoNum_Array;
	}
}
