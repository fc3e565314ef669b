/*
 * Catches an object tagged CollisionBox when it enters the glove trigger. It spawns a success
 * effect, switches the actor to loop action 1, parents the ball to the catch point, and reports a
 * success step to the controller. Half a second later it returns the actor to loop action 0 and
 * destroys the ball.
 */
using UnityEngine;

public class e208w201_Gloves : MonoBehaviour
{
	public Transform	catchTransform;
	public GameObject	successEffect;
	public GameObject	controller;

	GameObject	ball;

	void Start ()
	{
		
	}
	
	void Update ()
	{
	}

	void OnTriggerEnter( Collider col )
	{
		if( col.gameObject.tag == "CollisionBox" )
		{
			ball = col.gameObject;
			
			CreateSuccessEffect();
			SetCatchBall();

			controller.SendMessage( "SuccessStep", SendMessageOptions.DontRequireReceiver );
		}
	}

	void SetCatchBall()
	{
		base.gameObject.GetComponent<ActorChar>().LoopAction( 1 );

		ball.transform.parent.SendMessage( "Catch", SendMessageOptions.DontRequireReceiver );
		ball.transform.position = catchTransform.position;
		ball.transform.parent = catchTransform;

		Invoke( "ResetState", 0.5f );
	}

	void ResetState()
	{
		base.gameObject.GetComponent<ActorChar>().LoopAction( 0);
		
		Destroy( ball );
	}

	void CreateSuccessEffect()
	{
		// The effect template is cloned at its own pose and then activated, so the template itself
		// can stay inactive.
		GameObject effect = Instantiate( successEffect, successEffect.transform.position, successEffect.transform.rotation ) as GameObject;
		effect.SetActive( true );
	}
}
