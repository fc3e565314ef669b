/*
 * Static toy clear flags indexed by ToyType, shared by all scenes; ClearData resets them.
 */
using UnityEngine;

public class SaveData {
	
	public enum ToyType : byte
	{
		ball,
		car,
		teddybear
	}
	
	public static bool[] isClearToys = new bool[3];
	
	public static void ClearData()
	{
		for(int i=0; i<isClearToys.Length; i++){
			isClearToys[i] = false;
		}
	}
}
