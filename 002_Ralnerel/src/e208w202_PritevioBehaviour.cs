/*
 * Adds no behaviour, since both Unity callbacks are empty.
 */
using UnityEngine;

public class e208w202_PritevioBehaviour : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
	}
}
