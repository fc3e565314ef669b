using UnityEngine;

/// <summary>
/// Holds the group number for an item checked by Ep103C3_GameMultiCheckItem.
/// </summary>
public class Ep103C3_SubCheckItemIndex : MonoBehaviour 
{
	public int index;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
