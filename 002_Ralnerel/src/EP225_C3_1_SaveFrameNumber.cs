using System.Collections.Generic;
using UnityEngine;
using Facebook;

public class EP225_C3_1_SaveFrameNumber : MonoBehaviour
{
	List<int> nFrameNum_Array = new List<int>();
	List<int> nPotoNum_Array = new List<int>();
	
	void Awake()
	{
		// Keeps the picks alive across scene loads so later scenes can read them.
		DontDestroyOnLoad(this.gameObject);
	}
	
	public void SaveFrameNumArray(List<int> list)
	{
		// Appends rather than replaces, so saving twice doubles the entries and the index
		// positions then read stale data.
		nFrameNum_Array.AddRange(list);
	}
	
	public List<int> GetFrameNumArray()
	{
		// Returns the live list, not a copy, so callers' changes affect what is stored.
		return nFrameNum_Array;
	}
	
	public void SavePotoNumArray(List<int> list)
	{
		nPotoNum_Array.AddRange(list);
	}
	
	public List<int> GetPotoNumArray()
	{
		return nPotoNum_Array;
	}
}
