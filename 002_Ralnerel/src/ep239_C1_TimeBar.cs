/*
 * Holds a line renderer whose material color SetColor replaces with changeColor.
 */
using UnityEngine;

public class ep239_C1_TimeBar : MonoBehaviour 
{
	public LineRenderer timebar;
	
	public Color changeColor;
	
	public AudioSource audioAlarm;

	void Start () 
	{
		
	}
	
	void Update () 
	{
	
	}
	
	void SetColor()
	{
		timebar.material.color = changeColor;
	}
	
	void ActionStop()
	{
	}
}
