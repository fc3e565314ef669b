/*
 * Empty behaviour whose Start and Update callbacks do nothing.
 */
using UnityEngine;


public class UiControllor_e108_w2_2 : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
