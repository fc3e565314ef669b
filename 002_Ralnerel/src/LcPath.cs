/*
 * Only stores path transforms and a loop flag; Start and Update are empty.
 */
using UnityEngine;

public class LcPath : MonoBehaviour
{
	public Transform[] forms;
	public bool loop = false;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
}
