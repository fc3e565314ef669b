/*
 * Throws the ball by physics toward targetPosition, offset sideways by a two-digit direction code,
 * and settles the outcome on its first collision only. A correct glove catches and holds the ball.
 * A wrong glove is told to drop and the ball is pushed toward failPosition. Hitting anything else
 * reports a fail step.
 */
using UnityEngine;

public class e208w203_Ball : MonoBehaviour
{
	public Transform	targetPosition;
	public Transform	failPosition;
	public float		throwPower;
	public float		xInterval = 0.5f;

	public GameObject	controller;

	bool	bTriggerEnter;

	int	directionX;
	int	directionZ;

	void Start ()
	{
		
	}
	
	void Update ()
	{
	}

	void Throw( int direction )
	{
		// The tens digit is the lane and the units digit is the glove value. For example, 23 gives
		// directionX 2, directionZ 3 and a power of throwPower * 1.36.
		directionX = direction / 10;
		directionZ = direction % 10;

		float addPower = throwPower * ( 1 + 0.12f * (float)directionZ );

		rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
		rigidbody.AddForce( GetDirectionVector() * addPower );
	}

	Vector3 GetDirectionVector()
	{
		Vector3 vec = targetPosition.position - transform.position;
		// For directionX 2, every lane-dependent term becomes zero and only 0.01 along
		// targetPosition.right remains.
		vec += ( xInterval * ( 2 - directionX) + ( 1 - directionZ ) * 0.14f * ( 2 - directionX ) + 0.01f ) * targetPosition.right;

		vec += ( 2 - directionX ) * directionZ * 0.025f * targetPosition.right;

		return vec;
	}

	void OnCollisionEnter( Collision col )
	{
		if( bTriggerEnter )
			return;

		bTriggerEnter = true;

		if( col.gameObject.tag == "CollisionBox" )
		{
			if( col.gameObject.GetComponent< e208w203_Gloves >().GetGloveCorrectInfo() )
			{
				transform.parent = col.transform;
				Catch();

				col.gameObject.SendMessage( "PlaySuccessMode", SendMessageOptions.DontRequireReceiver );
			}
			else
			{
				col.gameObject.SendMessage( "MoveDown", SendMessageOptions.DontRequireReceiver );
				col.gameObject.SendMessage( "PlayFailMode", SendMessageOptions.DontRequireReceiver );

				rigidbody.AddForce( (failPosition.position - transform.position ) * throwPower );
			}
		}
		else
		{
			controller.SendMessage( "SetFailStep", SendMessageOptions.DontRequireReceiver );
		}
	}

	void Catch()
	{
		rigidbody.velocity = Vector3.zero;
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
	}
}
