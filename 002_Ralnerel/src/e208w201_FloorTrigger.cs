/*
 * Tells the parent of any object that collides with this floor that it fell down, by message.
 */
using UnityEngine;

public class e208w201_FloorTrigger : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
	}

	void OnCollisionEnter( Collision col )
	{
		col.transform.parent.SendMessage( "FellDownFloor", SendMessageOptions.DontRequireReceiver );
	}
}
