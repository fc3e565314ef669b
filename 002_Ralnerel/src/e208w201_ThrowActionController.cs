/*
 * Runs a repeating throw cycle. ActionStart schedules Throw after a random 0.5 to 1 s. Throw plays
 * the throw action, asks ballCreator for a ball 1 s later and returns to the hold loop at 1.5 s.
 * Hold then schedules the next throw. ActionStop cancels all three pending calls, which ends the
 * cycle.
 */
using UnityEngine;

public class e208w201_ThrowActionController : MonoBehaviour
{
	public ActorChar	throwActor;
	public int			throwActionIndex;
	public int			holdActionIndex;
	public GameObject	ballCreator;

	void Start ()
	{
		
	}
	
	void Update ()
	{
	}

	void ActionStart()
	{
		Invoke( "Throw", Random.Range( 0.5f, 1.0f ) );
	}

	void ActionStop()
	{
		CancelInvoke( "Throw" );
		CancelInvoke( "CreateBall" );
		CancelInvoke( "Hold" );
	}

	void Throw()
	{
		throwActor.Action( throwActionIndex );
		throwActor.NextLoopAction( true );

		Invoke( "CreateBall", 1.0f );
		Invoke( "Hold", 1.5f );
	}

	void CreateBall()
	{
		ballCreator.SendMessage( "Create", SendMessageOptions.DontRequireReceiver );
	}

	void Hold()
	{
		throwActor.LoopAction( holdActionIndex );
		throwActor.NextLoopAction( false );

		ActionStart();
	}
}
