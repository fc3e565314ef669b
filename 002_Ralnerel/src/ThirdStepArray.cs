/*
 * Nested serializable arrays give the Inspector a grid of GameObjects.
 */
using UnityEngine;

[System.Serializable]
public class SecondStepArray 
{
	public GameObject[] Obj;
}

[System.Serializable]
public class ThirdStepArray
{
	public SecondStepArray[] SecondStep_Obj;
}
