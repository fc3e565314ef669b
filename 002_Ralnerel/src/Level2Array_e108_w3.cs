/*
 * Serializable wrapper around one GameObject array, so Unity can serialize it.
 */
using UnityEngine;

[System.Serializable]
public class Level2Array_e108_w3
{
	public GameObject[] level2_Obj;
}
